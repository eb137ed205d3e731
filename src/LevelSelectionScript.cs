/*
 * Runs the level-selection screen. On Awake it preloads rewarded ad slot 4 and locks or unlocks
 * the level cards against the stored LevelsUnlocked value. A card click starts a level if it is
 * unlocked, or if it lies above TotalLevels. A rewarded video can instead start a locked level:
 * watchVideoToPlay remembers the level number, and startWatchVideoLevel uses it once the reward
 * arrives. The unlock-all purchase sets LevelsUnlocked to TotalLevels and refreshes the cards.
 * Every start path sets GameConstants.currentLevel, then shows robot selection and hides this
 * screen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelSelectionScript : MonoBehaviour, IGSSInAppPurchases
{
    public Transform levelCards;
    public GameObject unlockAllButton;

    string unlockAllLevels = "com.telrozo.flying.police.robotbike.futuristic.city.wars.unlock_all_levels";
    public GameObject realLoading;

    int levelNo;
    public GameObject simpleLevels;
    public GameObject robotSelection;

    public GameObject dummyEnv;
    void OnEnable()
    {
        // Registers this screen with the ad manager each time it is shown.
        ConsoliAds.Instance.levelSelectionScript = this;
    }

    void Awake()
    {
        // Slot 4 is the same slot that watchVideoToPlay checks for availability.
        ConsoliAds.Instance.LoadRewarded(4);
        unlockLevels();
    }

    void unlockLevels()
    {
        for (int i = 0; i < levelCards.childCount; i++)
        {
            // A card is open when its index is at most the stored value. With a stored value of 2
            // and five cards, cards 0 to 2 hide their first two children, which are the lock
            // overlay, and cards 3 and 4 show them.
            if (i <= PlayerPrefs.GetInt(MyPlayerPrefs.LevelsUnlocked, 0))
            {
                levelCards.GetChild(i).GetChild(0).gameObject.SetActive(false);
                levelCards.GetChild(i).GetChild(1).gameObject.SetActive(false);

                // Once the last card's index is unlocked, there is nothing left to buy, so the
                // unlock-all button is hidden.
                if (i >= levelCards.childCount - 1)
                {
                    unlockAllButton.SetActive(false);
                }
            }
            else
            {
                levelCards.GetChild(i).GetChild(0).gameObject.SetActive(true);
                levelCards.GetChild(i).GetChild(1).gameObject.SetActive(true);              
            }
        }
    }

    public void backButtonPressed()
    {
        SoundManager.instance.PlayButtonClickSound();
        GameAnalyticsSDK.GameAnalytics.NewDesignEvent("UI_Navigation:Level_Selection_Screen:Back_Button", 0f);


        // LoadScene finishes on a later frame, so the SetActive call after it still runs.
        SceneManager.LoadScene("GamePlay");
        gameObject.SetActive(false);
    }

   
    /// <summary>
    /// The level starts from the ad's reward, startWatchVideoLevel, once the video is watched to
    /// its end.
    /// </summary>
    public void watchVideoToPlay(int value)
    {
        SoundManager.instance.PlayButtonClickSound();
        // Held here so startWatchVideoLevel, which the reward invokes without arguments, knows
        // which level to start.
        levelNo = value;

        ConsoliGSSUtills.showRewardedVideo();

        Debug.Log("InVideo btn press");

        // The check only logs; the video is shown whatever the result.
        if (ConsoliAds.Instance.IsRewardedVideoAvailable(4))
        {
            Debug.Log("InVideo Loaded");
        }

    }

    public void startWatchVideoLevel()
    {
        // Marks the level as video-entered, so NextClicked on the end panel sends the player to
        // the menu rather than on to the next level.
        GameConstants.isWatchVideoLevel = true;
        GameConstants.currentLevel = levelNo;

        GameAnalyticsSDK.GameAnalytics.NewDesignEvent("UI_Navigation:Level_Selection_Screen:Rewarded_Level_" + levelNo, 0f);
        GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Progression_Normal:Level_" + levelNo + ":Level_" + levelNo + "_Started", 0f);

        robotSelection.SetActive(true);
        gameObject.SetActive(false);
    }
    public void unloackAllButtonClicked()
    {
        SoundManager.instance.PlayButtonClickSound();

        Debug.Log("Going to Purchase " + unlockAllLevels);
        // Buys SKUS entry 1, the same entry that PurchaseSuccessful compares the returned id
        // against.
        GSSInAppPurchases.PurchaseItem(GSSInAppPurchases.instance.SKUS[1].ID, this);
    }
    public void PurchaseSuccessful(string id)
    {
        if (id.Equals(GSSInAppPurchases.instance.SKUS[1].ID))
        {
            // Storing TotalLevels opens every card with an index up to TotalLevels when
            // unlockLevels runs next.
            PlayerPrefs.SetInt(MyPlayerPrefs.LevelsUnlocked, GameConstants.TotalLevels);
            unlockAllButton.SetActive(false);
            unlockLevels();
            GameAnalyticsSDK.GameAnalytics.NewDesignEvent("UI_Navigation:Level_Selection_Screen:unlockAll", 0f);
            ConsoliGSSUtills.logScreen(ConsoliAds.Instance.productName + " => Store => Unlock All Levels Purchased");
            Debug.Log("Unlock All Levels Purchased");
        }
    }

    public void PurchaseFailed(string id)
    {
        
    }

    public void LockClicked()
    {
        SoundManager.instance.PlayButtonClickSound();
    }

   
    public void LevelCardClicked(int levelNumber)
    {
        // The analytics events and the interstitial ad fire before the lock check, so a click on a
        // locked card also sends them.
        GameAnalyticsSDK.GameAnalytics.NewDesignEvent("UI_Navigation:Level_Selection_Screen:Level_" + levelNumber, 0f);
        GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Progression_Normal:Level_" + levelNumber + ":Level_" + levelNumber + "_Started", 0f);

        levelNo = levelNumber;
        SoundManager.instance.PlayButtonClickSound();

        ConsoliGSSUtills.showAd(5);

        // Cards numbered above TotalLevels always start, whatever the stored progress.
        if (PlayerPrefs.GetInt(MyPlayerPrefs.LevelsUnlocked, 0) >= levelNo || levelNumber > GameConstants.TotalLevels)
        {
            GameConstants.isWatchVideoLevel = false;
            GameConstants.currentLevel = levelNo;
            Debug.Log("current " + GameConstants.currentLevel);

            
            robotSelection.SetActive(true);
            gameObject.SetActive(false);
        }
    }


    public void ContractsButtonUp()
    {
        SoundManager.instance.PlayButtonClickSound();
        ConsoliGSSUtills.logScreen(ConsoliAds.Instance.productName + " => Contracts button pressed.");
        simpleLevels.SetActive(false);
    }

    public void ContractsButtonDown()
    {
       
    }

    public void BackToSimpleLevelsPressed()
    {
        SoundManager.instance.PlayButtonClickSound();
        simpleLevels.SetActive(true);
    }
}
