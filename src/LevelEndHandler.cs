/*
 * Drives the buttons on the end-of-level panels, and one class serves both the complete and the
 * failed panel, which it tells apart by whether the game object's name contains "LevelComplete".
 * Each handler logs analytics, resets Time.timeScale to 1, plays the click sound and then raises a
 * static event for listeners to act on. Next advances GameConstants.currentLevel and raises
 * OnNextPressed. Home and Restart both raise OnRestartPressed. The rewarded-video path registers
 * this handler with the ad manager; VideoCompleted then unlocks the next level in PlayerPrefs and
 * finishes through NextClicked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class LevelEndHandler : MonoBehaviour
{


    public delegate void NextButtonPressed();
    public static event NextButtonPressed OnNextPressed;

    public delegate void RestartButtonPressed();
    public static event RestartButtonPressed OnRestartPressed;



    void OnEnable()
    {

    }


    public void NextClicked()
    {
        GameAnalyticsSDK.GameAnalytics.NewDesignEvent("UI_Navigation:LevelComplete_Panel:Next_BtnClick", 0f);

        // Sets the normal flags for moving on; the watch-video branch below overrides them.
        GameConstants.TakeToSs = true;

        GameConstants.PlayLevel = true;
        SoundManager.instance.PlayButtonClickSound();
        Time.timeScale = 1;

        // Caps the level at TotalLevels. With TotalLevels 10, level 9 becomes 10 and level 10
        // stays 10.
        if (GameConstants.currentLevel != GameConstants.TotalLevels)
            GameConstants.currentLevel++;

        // A level entered through a rewarded video does not chain on. It clears the flag, sets
        // takeToMm and clears PlayLevel and TakeToSs that were just set above.
        if (GameConstants.isWatchVideoLevel == true)
        {
            GameConstants.isWatchVideoLevel = false;
            GameConstants.takeToMm = true;
            GameConstants.PlayLevel = false;
            GameConstants.TakeToSs = false;
        }


        if (OnNextPressed != null)
        {
            OnNextPressed();
        }
    }

    /// <summary>
    /// Raises the same OnRestartPressed event as RestartClicked. Unlike restart, it does not set
    /// PlayLevel, so that flag and the analytics events are the only things that differ between the
    /// two.
    /// </summary>
    public void HomeClicked()
    {
        if (gameObject.name.Contains("LevelComplete"))
        {
            GameAnalyticsSDK.GameAnalytics.NewDesignEvent("UI_Navigation:LevelComplete_Panel:MainMenu_BtnClick", 0f);
            GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Progression_Normal:Complete_Level_" + GameConstants.currentLevel + ":Level_" + GameConstants.currentLevel + "_Abandoned", 0f);
        }
        else
        {
            GameAnalyticsSDK.GameAnalytics.NewDesignEvent("UI_Navigation:LevelFailed_Panel:MainMenu_BtnClick", 0f);
            GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Progression_Normal:Failed_Level_" + GameConstants.currentLevel + ":Level_" + GameConstants.currentLevel + "_Abandoned", 0f);
        }

        Time.timeScale = 1;
        SoundManager.instance.PlayButtonClickSound();
       
        if (OnRestartPressed != null)
        {
            OnRestartPressed();
        }
    }

    public void RestartClicked()
    {
        if (gameObject.name.Contains("LevelComplete"))
        {
            GameAnalyticsSDK.GameAnalytics.NewDesignEvent("UI_Navigation:LevelComplete_Panel:Restart_BtnClick", 0f);
            GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Progression_Normal:Complete_Level_" + GameConstants.currentLevel + ":Level_" + GameConstants.currentLevel + "_Restarted", 0f);
        }
        else
        {
            GameAnalyticsSDK.GameAnalytics.NewDesignEvent("UI_Navigation:LevelFailed_Panel:Restart_BtnClick", 0f);
            GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Progression_Normal:Failed_Level_" + GameConstants.currentLevel + ":Level_" + GameConstants.currentLevel + "_Restarted", 0f);
        }

        GameConstants.PlayLevel = true;
        Time.timeScale = 1;
        SoundManager.instance.PlayButtonClickSound();

        if (OnRestartPressed != null)
        {
            OnRestartPressed();
        }
    }

    /// <summary>
    /// Sets unlockNextLevel to true for the span of the ad; VideoCompleted clears it again.
    /// </summary>
    public void WatchVideoClicked()
    {
        SoundManager.instance.PlayButtonClickSound();
        GameConstants.unlockNextLevel = true;
        // The ad's reward, VideoCompleted, comes once the video is watched to its end.
        ConsoliAds.Instance.levelEndHandler = this;
        ConsoliGSSUtills.showRewardedVideo();
    }

    public void VideoCompleted()
    {
        GameConstants.unlockNextLevel = false;

        // Unlocks one more level only when the stored progress equals the level just played and is
        // below TotalLevels. With stored 4, current 4 and total 10, it stores 5. Replaying an
        // older level, such as current 2, leaves the stored value unchanged.
        if (PlayerPrefs.GetInt(MyPlayerPrefs.LevelsUnlocked, 0) == GameConstants.currentLevel && PlayerPrefs.GetInt(MyPlayerPrefs.LevelsUnlocked, 0) < GameConstants.TotalLevels)
            PlayerPrefs.SetInt(MyPlayerPrefs.LevelsUnlocked, GameConstants.currentLevel + 1);

        // NextClicked then advances currentLevel, so the player moves into the level that was just
        // unlocked.
        NextClicked();
    }
}
