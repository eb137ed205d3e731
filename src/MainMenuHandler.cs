/*
 * Controls the main menu. When enabled it subscribes to the daily reward event, and it
 * unsubscribes when disabled. On Start it shows the rate-us dialogue, turns on menu music and
 * shows the banner after a two-second delay. Update turns the Escape key into an exit ad, and the
 * buttons log analytics and open their dialogues. Play swaps the music and hands control to the
 * level-selection object, hiding this menu and its dummy environment.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenuHandler : MonoBehaviour
{
    public GameObject aboutUsDialogue;
    public GameObject settingsDialogue;
    public GameObject levelSelection;
    public GameObject levelSelectionCam;
    public GameObject rateUsDialogue;
    public GameObject storeDialogue;
    public GameObject dummyEnvironment;
    public GameObject dailyAwardDialogue;
    bool once;

    void OnEnable()
    {
        DailyRewardManager.OnClaimReward += ShowDailyAwardDialogue;
    }

    void OnDisable()
    {
        DailyRewardManager.OnClaimReward -= ShowDailyAwardDialogue;
    }

    void ShowDailyAwardDialogue()
    {
        dailyAwardDialogue.SetActive(true);
    }

    // Use this for initialization
    void Start()
    {
      
        ShowRateUsDialogue();
       SoundManager.instance.SetMainMenuMusic(true);
        StartCoroutine(ShowBanner());
    }

    IEnumerator ShowBanner()
    {
        yield return new WaitForSeconds(2f);
        ConsoliGSSUtills.showBanner();
    }


    void Update()
    {
        // GetKey stays true on every frame the key is held. The once flag lets the exit ad fire at
        // most once per second, and EnableExitAd clears the flag after that second.
        if (Input.GetKey(KeyCode.Escape))
        {
            if (!once)
            {
                once = true;
                ConsoliGSSUtills.showExitAd();
                StartCoroutine("EnableExitAd");
            }
        }
    }
    IEnumerator EnableExitAd()
    {
        yield return new WaitForSeconds(1);
        once = false;
    }
    public void AboutUsClicked()
    {
        GameAnalyticsSDK.GameAnalytics.NewDesignEvent("UI_Navigation:Main_Menu_Screen:AboutUs_BtnClick", 0f);
        SoundManager.instance.PlayButtonClickSound();
        aboutUsDialogue.SetActive(true);
     
    }

    public void SettingsClicked()
    {
        GameAnalyticsSDK.GameAnalytics.NewDesignEvent("UI_Navigation:Main_Menu_Screen:Settings_BtnClick", 0f);

        SoundManager.instance.PlayButtonClickSound();
        settingsDialogue.SetActive(true);
       
    }

    public void PlayButtonClicked()
    {
        GameAnalyticsSDK.GameAnalytics.NewDesignEvent("UI_Navigation:Main_Menu_Screen:Play_BtnClick", 0f);

        SoundManager.instance.PlayButtonClickSound();
        // Main-menu music is turned off before the selection-screen music is turned on.
        SoundManager.instance.SetMainMenuMusic(false);
        SoundManager.instance.SetSelectionScreenMusic(true);

        levelSelection.SetActive(true);
        dummyEnvironment.SetActive(false);
        gameObject.SetActive(false);
      
    }

  

    void ShowRateUsDialogue()
    {
        rateUsDialogue.SetActive(true);
        
    }

}
