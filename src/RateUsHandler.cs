/*
 * Handles the three buttons of the rate-us panel. Each one logs an analytics design event, plays
 * the click sound and hides the panel. Yes and Never also store "RateUs" as 1, and Yes opens the
 * game's store page.
 */
using UnityEngine;

public class RateUsHandler : MonoBehaviour
{
    public void RateUsClicked()
    {
        GameAnalyticsSDK.GameAnalytics.NewDesignEvent("UI_Navigation:RateUs_Panel:Yes_BtnClick");
        SoundManager.instance.PlayButtonClickSound();
        PlayerPrefs.SetInt("RateUs", 1);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.telrozo.flying.police.robot.bike.futuristic.city.wars");
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Not Now writes no PlayerPrefs key, unlike the other two buttons.
    /// </summary>
    public void NotNowClicked()
    {
        GameAnalyticsSDK.GameAnalytics.NewDesignEvent("UI_Navigation:RateUs_Panel:Later_BtnClick");
        SoundManager.instance.PlayButtonClickSound();
        gameObject.SetActive(false);
    }

    public void NeverClicked()
    {
        GameAnalyticsSDK.GameAnalytics.NewDesignEvent("UI_Navigation:RateUs_Panel:Never_BtnClick");
        PlayerPrefs.SetInt("RateUs", 1);
        SoundManager.instance.PlayButtonClickSound();
        gameObject.SetActive(false);
    }

    private void Start()
    {
        GameAnalyticsSDK.GameAnalytics.NewDesignEvent("UI_Navigation:RateUs_Panel:Panel_Opened");
        // GetInt returns 0 for a missing key, so the panel hides itself at once unless
        // "showConsent" was stored as non-zero. The opened event is logged before this check.
        if (PlayerPrefs.GetInt("showConsent") == 0)
        {
            gameObject.SetActive(false);
        }
    }
}
