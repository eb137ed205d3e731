/*
 * Button handlers for the about-us screen. Each one logs a GameAnalytics design event naming the
 * button and plays the shared click sound through SoundManager.instance. It then either opens an
 * external page with Application.OpenURL or, for the back button, loads the GamePlay scene.
 * SoundManager.instance must already exist when any button is pressed, because it is used without
 * a check.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using GameAnalyticsSDK;

public class AboutUsHandler : MonoBehaviour
{

	public void Fb(){
        GameAnalytics.NewDesignEvent("UI_Navigation:About_Us_Screen:facebook_BtnClick");
        SoundManager.instance.PlayButtonClickSound();
        Application.OpenURL("https://www.facebook.com/examplestudio/");
	}
	/// <summary>
	/// Unlike the other handlers, this one plays the click sound before logging its event.
	/// </summary>
	public void Yt(){
        SoundManager.instance.PlayButtonClickSound();
        GameAnalytics.NewDesignEvent("UI_Navigation:About_Us_Screen:youtube_BtnClick");
		Application.OpenURL("https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID?view_as=subscriber");
	}
	public void Gplus(){
        GameAnalytics.NewDesignEvent("UI_Navigation:About_Us_Screen:Gplus_BtnClick");
        SoundManager.instance.PlayButtonClickSound();
        Application.OpenURL("https://www.studio.example");
	}
	public void Tw(){
        GameAnalytics.NewDesignEvent("UI_Navigation:About_Us_Screen:twitter_BtnClick");
        SoundManager.instance.PlayButtonClickSound();
        Application.OpenURL("https://twitter.com/examplestudio");
	}

	/// <summary>
	/// Loads GamePlay by name and replaces the current scene, so that scene must be included in the
	/// build.
	/// </summary>
	public void BackButtonClicked()
	{
        GameAnalytics.NewDesignEvent("UI_Navigation:About_Us_Screen:Back_BtnClick");
        SoundManager.instance.PlayButtonClickSound();
		SceneManager.LoadScene("GamePlay");
	}
	public void MoreAppsButton(){
        GameAnalytics.NewDesignEvent("UI_Navigation:About_Us_Screen:MoreApps_BtnClick");
        SoundManager.instance.PlayButtonClickSound();
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
	}
    public void PrivacyPolicy(){
        GameAnalytics.NewDesignEvent("UI_Navigation:About_Us_Screen:PrivacyPolicy_BtnClick");
        SoundManager.instance.PlayButtonClickSound();
        Application.OpenURL("https://www.studio.example/privacy-policy");
    }
}
