/*
 * Drives the robot selection screen. Arrows step through five robots, showing each one's sprite,
 * stat bars and cost, plus Select or Buy depending on whether its ownership key in PlayerPrefs is
 * 1. Buying spends stored coins after a confirmation dialog, an in-app purchase unlocks every
 * robot, and a rewarded video adds coins. On the first visit a tutorial locks most buttons and
 * leads the player through Buy, Yes and OK with pulsing animations, without spending coins.
 * Selecting stores the robot in GameConstants and loads the GamePlay scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class RobotSelectionHandler : MonoBehaviour, IGSSInAppPurchases
{
    public delegate void BackPressed();

    public GameObject loadScreen;

    /// <summary>
    /// Index of the robot on show, 0 to 4; the arrow buttons keep it in that range.
    /// </summary>
    private int currentRobot;

    private int totalCoins;
    public Image stamina;
    public Image health;
    public Image energy;
    public Image power;
    public Text cost;
    public float[] staminaDetails;
    public float[] healthDetails;
    public float[] energyDetails;
    public float[] powerDetails;
    public int[] costDetails;
    public Text totalCoinsText;
    public GameObject selectButton;
    public GameObject buyButton;
    public GameObject unloackAllButton;
    public GameObject rightArrow;
    public GameObject leftArrow;
    public GameObject backButton;
    public GameObject yesButton;
    public GameObject noButton;
    public GameObject okButton;
    public GameObject watchVideoButton;
    public GameObject[] robotSprites;
    public GameObject confirmationDialogue;
    public GameObject purchaseSuccessfulDialogue;
    public GameObject notEnoughCoinsDialogue;
    public GameObject purchaseCoinsDialogue;
    public GameObject levelSelection;
    private bool isShowingTutorial;

    public GameObject selectedImage;
    private string unlockAllLRobots = "com.telrozo.flying.police.robotbike.futuristic.city.wars.unlock_all_robots";

    public static event BackPressed OnBackPressed;

    private void OnEnable()
    {
        // Registers this screen so the ad code can call back into it, and preloads the rewarded
        // video in slot 4.
        ConsoliAds.Instance.robotSelectionHandler = this;
        ConsoliAds.Instance.LoadRewarded(4);
        // Each time the screen opens it resets to the first robot.
        currentRobot = 0;
        HideAllRobots();
        SetTotalCoins();
        ShowDetailsofGun(currentRobot);
        SwitchButtons(currentRobot);
        HideUnlockAllButton();
        ManageArrowButtons();

        if (PlayerPrefs.GetInt(MyPlayerPrefs.RobotSelectionFirstTime, 0) == 0)
        {
            // The flag is written before the tutorial runs, so the tutorial shows only once even
            // if the player leaves partway through.
            PlayerPrefs.SetInt(MyPlayerPrefs.RobotSelectionFirstTime, 1);
            isShowingTutorial = true;
            SetButtonInteractAbles(false);
            selectedImage.SetActive(false);
            selectButton.SetActive(false);
            selectedImage.SetActive(false);
            buyButton.SetActive(true);
            // The tutorial's first step pulses Buy. Buy is not in SetButtonInteractAbles, so it
            // stays usable.
            buyButton.GetComponent<Animation>().Play();
        }
    }

    private void Start()
    {
    }

    /// <summary>
    /// Buy, Yes and OK are left untouched because the tutorial needs them.
    /// </summary>
    private void SetButtonInteractAbles(bool val)
    {
        selectButton.GetComponent<Button>().interactable = val;
        backButton.GetComponent<Button>().interactable = val;
        unloackAllButton.GetComponent<Button>().interactable = val;
        rightArrow.GetComponent<Button>().interactable = val;
        leftArrow.GetComponent<Button>().interactable = val;
        noButton.GetComponent<Button>().interactable = val;
        watchVideoButton.GetComponent<Button>().interactable = val;
    }

    private void ShowDetailsofGun(int index)
    {
        robotSprites[index].SetActive(true);
        // Stat values come from parallel arrays indexed by robot. Image.fillAmount takes a 0 to 1
        // fraction, so an entry of 0.75 fills three quarters of a bar.
        stamina.fillAmount = staminaDetails[index];
        health.fillAmount = healthDetails[index];
        energy.fillAmount = energyDetails[index];
        power.fillAmount = powerDetails[index];
        cost.text = costDetails[index].ToString();
    }

    public void SetTotalCoins()
    {
        // Coins are re-read from PlayerPrefs on every call, with 0 when no total is stored.
        totalCoins = PlayerPrefs.GetInt(MyPlayerPrefs.coins, 0);
        totalCoinsText.text = totalCoins.ToString();
    }

    private void SwitchButtons(int index)
    {
        // && binds tighter than ||, so each index is paired with its own key. Robot 0 is always
        // owned; 1 uses robot1, 2 uses robot2, 3 uses robot4 and 4 uses robot5.
        if (index == 0 || index == 1 && PlayerPrefs.GetInt(MyPlayerPrefs.robot1, 0) == 1 ||
            index == 2 && PlayerPrefs.GetInt(MyPlayerPrefs.robot2, 0) == 1 ||
            index == 3 && PlayerPrefs.GetInt(MyPlayerPrefs.robot4, 0) == 1 ||
            index == 4 && PlayerPrefs.GetInt(MyPlayerPrefs.robot5, 0) == 1)
        {
            selectButton.SetActive(true);
            selectedImage.SetActive(true);
            buyButton.SetActive(false);
            Debug.Log("index" + index);
        }
        else
        {
            selectButton.SetActive(false);
            selectedImage.SetActive(false);
            buyButton.SetActive(true);
        }
    }

    public void SelectClicked()
    {
        SoundManager.instance.PlayButtonClickSound();
        SoundManager.instance.SetSelectionScreenMusic(false);
        GameAnalyticsSDK.GameAnalytics.NewDesignEvent("UI_Navigation:Robot_Selection_Screen:Selected_Robot" +
                                                      currentRobot);
        // The chosen robot and the PlayLevel flag reach the GamePlay scene through these static
        // fields.
        GameConstants.currentRobot = currentRobot;
        GameConstants.PlayLevel = true;
        loadScreen.SetActive(true);
        gameObject.SetActive(false);
        // The scene loads asynchronously behind the load screen that was just shown.
        SceneManager.LoadSceneAsync("GamePlay");
    }

    public void BackClicked()
    {
        SoundManager.instance.PlayButtonClickSound();
        // Both flags are cleared before level selection is shown again.
        GameConstants.isWatchVideoLevel = false;
        GameConstants.PlayLevel = false;
        levelSelection.SetActive(true);
        GameAnalyticsSDK.GameAnalytics.NewDesignEvent("UI_Navigation:Robot_Selection_Screen:Back_Button");
        gameObject.SetActive(false);
    }

    private void HideUnlockAllButton()
    {
        // The button hides when the four keys that buying writes are 1.
        if (PlayerPrefs.GetInt(MyPlayerPrefs.robot1, 0) == 1 && PlayerPrefs.GetInt(MyPlayerPrefs.robot2, 0) == 1 &&
            PlayerPrefs.GetInt(MyPlayerPrefs.robot4, 0) == 1 &&
            PlayerPrefs.GetInt(MyPlayerPrefs.robot5, 0) == 1)
        {
            unloackAllButton.SetActive(false);
        }
    }

    public void unlockAllButtonClicked()
    {
        SoundManager.instance.PlayButtonClickSound();
        Debug.Log("Going to Purchase " + unlockAllLRobots);
        // SKU index 6 is the unlock-all product. This object receives the result through
        // PurchaseSuccessful or PurchaseFailed.
        GSSInAppPurchases.PurchaseItem(GSSInAppPurchases.instance.SKUS[6].ID, this);
    }

    public void PurchaseSuccessful(string id)
    {
        // Results for any other product are ignored.
        if (id.Equals(GSSInAppPurchases.instance.SKUS[6].ID))
        {
            // robot3 is written as well, though SwitchButtons and HideUnlockAllButton read only
            // robot1, robot2, robot4 and robot5.
            PlayerPrefs.SetInt(MyPlayerPrefs.robot1, 1);
            PlayerPrefs.SetInt(MyPlayerPrefs.robot2, 1);
            PlayerPrefs.SetInt(MyPlayerPrefs.robot3, 1);
            PlayerPrefs.SetInt(MyPlayerPrefs.robot4, 1);
            PlayerPrefs.SetInt(MyPlayerPrefs.robot5, 1);
            GameAnalyticsSDK.GameAnalytics.NewDesignEvent("UI_Navigation:Robot_Selection_Screen:UnLock_All_Robot");
            // The unlock-all button and the current robot's buttons are refreshed so the change
            // shows without leaving the screen.
            HideUnlockAllButton();
            SwitchButtons(currentRobot);
            ConsoliGSSUtills.logScreen(ConsoliAds.Instance.productName + " => Store => Unlock All Levels Purchased");
            Debug.Log("Unlock All Robots Purchased");
        }
    }

    public void PurchaseFailed(string id)
    {
    }

    public void watchVideoToGetCoins()
    {
        SoundManager.instance.PlayButtonClickSound();
        GameConstants.addCoins = true;
        ConsoliGSSUtills.showRewardedVideo();
        Debug.Log("InVideo btn press");
        // Coins are granted by the ad's reward, AddCoinsForWatchVideo, once the video is watched
        // to its end.
        if (ConsoliAds.Instance.IsRewardedVideoAvailable(4))
        {
            Debug.Log("InVideo Loaded");
        }
    }

    public void AddCoinsForWatchVideo()
    {
        Debug.Log("Adding Coins");
        GameAnalyticsSDK.GameAnalytics.NewDesignEvent("UI_Navigation:Robot_Selection_Screen:Coins_By_Add");
        // Adds 100 to the stored total and refreshes the label; for example, 250 becomes 350.
        PlayerPrefs.SetInt(MyPlayerPrefs.coins, PlayerPrefs.GetInt(MyPlayerPrefs.coins, 0) + 100);
        SetTotalCoins();
    }

    private void ManageArrowButtons()
    {
        Debug.Log("current robot : " + currentRobot);
        rightArrow.SetActive(false);
        leftArrow.SetActive(false);

        // The right arrow shows for robots 0 to 3 and the left arrow for 1 to 4, so neither can
        // move the index past 0 or 4.
        if (currentRobot == 0 || currentRobot == 1 || currentRobot == 2 || currentRobot == 3)
        {
            rightArrow.SetActive(true);
        }

        if (currentRobot == 1 || currentRobot == 2 || currentRobot == 3 || currentRobot == 4)
        {
            leftArrow.SetActive(true);
        }
    }

    public void ArrowClicked(bool isLeft)
    {
        SoundManager.instance.PlayButtonClickSound();
        if (isLeft)
        {
            // There is no bounds check here; ManageArrowButtons hides the end arrows, which keeps
            // the index valid.
            currentRobot--;
        }
        else
        {
            currentRobot++;
        }

        // Every sprite is hidden first because ShowDetailsofGun only turns one on.
        HideAllRobots();
        ShowDetailsofGun(currentRobot);
        SwitchButtons(currentRobot);
        ManageArrowButtons();
    }

    private void HideAllRobots()
    {
        for (var i = 0; i < robotSprites.Length; i++)
        {
            robotSprites[i].SetActive(false);
        }
    }

    public void BuyClicked()
    {
        SoundManager.instance.PlayButtonClickSound();
        confirmationDialogue.SetActive(true);
        // In the tutorial the pulse moves from Buy to Yes, and Buy's scale is set to 0.8 once its
        // animation stops.
        if (isShowingTutorial)
        {
            buyButton.GetComponent<Animation>().Stop();
            buyButton.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            yesButton.GetComponent<Animation>().Play();
        }
    }

    public void YesClicked()
    {
        SoundManager.instance.PlayButtonClickSound();
        confirmationDialogue.SetActive(false);
        GameAnalyticsSDK.GameAnalytics.NewDesignEvent("UI_Navigation:Robot_Selection_Screen:Robot_Buy" + currentRobot);
        // The tutorial branch neither checks nor deducts coins and writes no ownership key. It
        // only refreshes the display and moves the pulse to OK.
        if (isShowingTutorial)
        {
            SetTotalCoins();
            SwitchButtons(currentRobot);
            HideUnlockAllButton();
            purchaseSuccessfulDialogue.SetActive(true);
            yesButton.GetComponent<Animation>().Stop();
            yesButton.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            okButton.GetComponent<Animation>().Play();
        }
        else if (PlayerPrefs.GetInt(MyPlayerPrefs.coins, 0) >= costDetails[currentRobot])
        {
            // Indices 3 and 4 write robot4 and robot5, matching the keys SwitchButtons reads.
            // Index 0 writes nothing because it is always owned.
            if (currentRobot == 1)
            {
                PlayerPrefs.SetInt(MyPlayerPrefs.robot1, 1);
            }
            else if (currentRobot == 2)
            {
                PlayerPrefs.SetInt(MyPlayerPrefs.robot2, 1);
            }
            else if (currentRobot == 3)
            {
                PlayerPrefs.SetInt(MyPlayerPrefs.robot4, 1);
            }
            else if (currentRobot == 4)
            {
                PlayerPrefs.SetInt(MyPlayerPrefs.robot5, 1);
            }

            PlayerPrefs.SetInt(MyPlayerPrefs.coins,
                PlayerPrefs.GetInt(MyPlayerPrefs.coins, 0) - costDetails[currentRobot]);
            SetTotalCoins();
            SwitchButtons(currentRobot);
            HideUnlockAllButton();
            purchaseSuccessfulDialogue.SetActive(true);
        }
        else
        {
            notEnoughCoinsDialogue.SetActive(true);
        }
    }

    public void NoClicked()
    {
        SoundManager.instance.PlayButtonClickSound();
        confirmationDialogue.SetActive(false);
    }

    /// <summary>
    /// The parameter tells which of the two dialogs this OK button belongs to.
    /// </summary>
    public void OkButtonClicked(bool isNotEnoughCoinsDialogue)
    {
        SoundManager.instance.PlayButtonClickSound();
        if (isNotEnoughCoinsDialogue)
        {
            notEnoughCoinsDialogue.SetActive(false);
        }
        else
        {
            purchaseSuccessfulDialogue.SetActive(false);
        }

        // Closing either dialog during the tutorial ends it: the buttons become usable again and
        // the screen is rebuilt for the current robot.
        if (isShowingTutorial)
        {
            SetButtonInteractAbles(true);
            isShowingTutorial = false;
            okButton.GetComponent<Animation>().Stop();
            okButton.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            HideAllRobots();
            SetTotalCoins();
            ShowDetailsofGun(currentRobot);
            SwitchButtons(currentRobot);
            HideUnlockAllButton();
            ManageArrowButtons();
        }
    }

    public void PurchaseCoinsDialogue()
    {
        SoundManager.instance.PlayButtonClickSound();
        purchaseCoinsDialogue.SetActive(true);
    }
}
