/*
 * Handles the pause panel's buttons. Resume restores time, shows the jet map, hides the panel and
 * raises ShowGameControls. Home and Restart both log analytics and raise OnRestartPressed; only
 * Restart also sets PlayLevel to true.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PauseHandler : MonoBehaviour
{
	public GameObject jetmap;
    public delegate void RestartButtonPressed();
    public static event RestartButtonPressed OnRestartPressed;

    public delegate void ShowControls(GameObject dialogueReference);
    public static event ShowControls ShowGameControls;

    public void ResumeClicked()
    {
        GameAnalyticsSDK.GameAnalytics.NewDesignEvent("UI_Navigation:Pause_Panel:Resume_BtnClick", 0f);

        Time.timeScale = 1;	
		jetmap.SetActive(true);
        SoundManager.instance.PlayButtonClickSound();
        // The panel is hidden before ShowGameControls is raised, so listeners receive an object
        // that is already inactive.
        gameObject.SetActive(false);

        if(ShowGameControls != null)
        {
            ShowGameControls(gameObject);
        }
    }

    public void HomeClicked()
    {
        GameAnalyticsSDK.GameAnalytics.NewDesignEvent("UI_Navigation:Pause_Panel:MainMenu_BtnClick", 0f);
        GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Progression_Normal:Pause_Level_" + GameConstants.currentLevel + ":Level_" + GameConstants.currentLevel + "_Abandoned", 0f);
        
        Time.timeScale = 1;
        SoundManager.instance.PlayButtonClickSound();


        if (OnRestartPressed != null)
        {
            OnRestartPressed();
        }
    }

    public void RestartClicked()
    {
        GameAnalyticsSDK.GameAnalytics.NewDesignEvent("UI_Navigation:Pause_Panel:Restart_BtnClick", 0f);
        GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Progression_Normal:Pause_Level_" + GameConstants.currentLevel + ":Level_" + GameConstants.currentLevel + "_Restarted", 0f);

        // Set before the event so listeners can read it. HomeClicked leaves the flag untouched,
        // and that is how the shared event tells a restart from going home.
        GameConstants.PlayLevel = true;

        Time.timeScale = 1;
        SoundManager.instance.PlayButtonClickSound();

        if (OnRestartPressed != null)
        {
            OnRestartPressed();
        }
    }
}
