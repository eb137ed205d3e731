/*
 * Exercises the main menu scene opened without a level: which objects are active, which audio
 * sources play, what reaches the captured console and what PlayerPrefs hold after clicks. Each
 * test first calls Open, which clears PlayerPrefs and runs an optional arrange action before the
 * scene loads. Do then plays text commands such as wait, click and key, and the asserts look
 * objects up by name. Ad and URL calls are checked as text in printed.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void OpensOnTheMainMenuWithMusicBannerAndRateUsPanel()
    {
        Open();
        Assert.True(Active("MainMenu"));
        // At 0.2 s the menu music already plays and the rate-us panel's open marker is printed,
        // but no banner has been printed yet.
        Do("wait 0.2");
        Assert.True(Playing("MainMenuMusic"));
        Assert.Contains("RateUs_Panel:Panel_Opened", printed.ToString());
        Assert.False(Active("RateUsDialogue"));
        Assert.DoesNotContain("banner", printed.ToString());
        // The banner is printed by 2.1 s in total, which is 0.2 plus 1.9.
        Do("wait 1.9");
        Assert.Contains("Ad shown: banner", printed.ToString());
        NoErrors();
    }

    [Fact]
    public void RateUsPanelStaysWithConsent()
    {
        // showConsent is seeded before the scene loads, and with it set the rate-us dialogue is
        // active after one second.
        Open(arrange: () => PlayerPrefs.SetInt("showConsent", 1));
        Do("wait 1");
        Assert.True(Active("RateUsDialogue"));
    }

    [Fact]
    public void EscapeShowsTheExitAdAtMostOnceASecond()
    {
        Open();
        // Splitting on a marker gives one more piece than it has matches. Two instant presses plus
        // a third at 0.5 s yield 2 pieces, which is one exit ad.
        Do("key Escape", "key Escape", "wait 0.5", "key Escape");
        Assert.Equal(2, printed.ToString().Split("Ad shown: exit").Length);
        // The press at 1.5 s after the first ad is let through, giving 3 pieces, which is two ads.
        Do("wait 1", "key Escape");
        Assert.Equal(3, printed.ToString().Split("Ad shown: exit").Length);
    }

    [Fact]
    public void MenuButtonsClickAndPlaySwapsTheMusic()
    {
        Open();
        Do("wait 1");
        // The Effects source is silent until a button is clicked.
        Assert.False(Playing("Effects"));
        Do("click AboutUs");
        Assert.True(Playing("Effects"));
        Assert.True(Active("AboutUsDialogue"));
        Do("click Settings");
        Assert.True(Active("SettingsDialogue"));
        Do("click Play");
        Assert.False(Playing("MainMenuMusic"));
        Assert.True(Playing("SelectionScreenMusic"));
        Assert.True(Active("LevelSelection"));
        Assert.False(Active("MainMenu"));
    }

    [Fact]
    public void RateUsButtonsSaveTheAnswer()
    {
        Open(arrange: () => PlayerPrefs.SetInt("showConsent", 1));
        Do("wait 0.2", "click NotNow");
        Assert.False(Active("RateUsDialogue"));
        Assert.Equal(0, PlayerPrefs.GetInt("RateUs"));
        // Rate and Never are reached by reactivating the dialogue directly after NotNow hid it.
        Find("RateUsDialogue").SetActive(true);
        Do("click Rate");
        Assert.Equal(1, PlayerPrefs.GetInt("RateUs"));
        Assert.Contains("Open URL: https://play.google.com/store/apps/details", printed.ToString());
        // RateUs is reset to 0 so that the 1 read after Never is known to have been written by
        // Never.
        PlayerPrefs.SetInt("RateUs", 0);
        Find("RateUsDialogue").SetActive(true);
        Do("click Never");
        Assert.Equal(1, PlayerPrefs.GetInt("RateUs"));
    }

    [Fact]
    public void AboutLinksOpenAndBackReloadsToTheMenu()
    {
        Open();
        Do("click AboutUs", "click Facebook", "click YouTube", "click Website", "click Twitter", "click MoreApps", "click PrivacyPolicy");
        // The six link clicks print "Open URL:" six times, which splits into 7 pieces.
        Assert.Equal(7, printed.ToString().Split("Open URL:").Length);
        // The old reference is kept so the next asserts can show AboutBack replaced the menu.
        // Unity's == null is true for the destroyed object, while Find returns a new active
        // MainMenu.
        var oldMenu = Find("MainMenu");
        Do("click AboutBack");
        Assert.True(oldMenu == null);
        Assert.True(Active("MainMenu"));
        Assert.False(Active("AboutUsDialogue"));
    }

    [Fact]
    public void MenuBackgroundRunsItsSequenceAndLoadingFadesOut()
    {
        Open();
        Do("wait 1.5");
        // By 1.5 s the loading layer's alpha has reached zero.
        Assert.True(Get<UnityEngine.UI.Image>("LoadingLayer").color.a <= 0);
        // Absolute times: Converter at 4.2 s, FlyingCar at 5.8 s, level to 2 decimals with the
        // spawner on at 8.8 s, spawner off at 11.8 s.
        Do("wait 2.7");
        Assert.True(Active("Converter"));
        Assert.False(Active("GroundCar"));
        Do("wait 1.6");
        Assert.True(Active("FlyingCar"));
        Do("wait 3");
        Assert.Equal(0, Find("FlyingCar").transform.eulerAngles.z, 2);
        Assert.True(Active("EnemySpawner"));
        Do("wait 3");
        Assert.False(Active("EnemySpawner"));
    }

    [Fact]
    public void DailyAwardOpensAfterADayAndClaimAddsCoins()
    {
        // A stored gap of 24 hours opens the award between 0.8 s and 1.2 s. Claim adds 50 coins to
        // the 0 left by the cleared PlayerPrefs.
        Open(arrange: () => PlayerPrefs.SetString("differnce", TimeSpan.FromHours(24).ToString()));
        Do("wait 0.8");
        Assert.False(Active("DailyAwardDialogue"));
        Do("wait 0.4");
        Assert.True(Active("DailyAwardDialogue"));
        Do("click Claim");
        Assert.Equal(50, PlayerPrefs.GetInt(MyPlayerPrefs.coins));
        Assert.False(Active("DailyAwardDialogue"));
        // Reloading the menu through AboutBack does not bring the award back after it has been
        // claimed.
        Do("click AboutUs", "click AboutBack", "wait 2");
        Assert.False(Active("DailyAwardDialogue"));

        // With a 20-hour gap the award stays closed. After quit, the stored gap is larger than the
        // seeded value and sysString is no longer empty.
        Open(arrange: () => PlayerPrefs.SetString("differnce", TimeSpan.FromHours(20).ToString()));
        Do("wait 2");
        Assert.False(Active("DailyAwardDialogue"));
        Do("quit");
        Assert.True(TimeSpan.Parse(PlayerPrefs.GetString("differnce")) > TimeSpan.FromHours(20));
        Assert.NotEqual("", PlayerPrefs.GetString("sysString"));
    }
}
