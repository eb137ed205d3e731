/*
 * Drives whole levels through the SceneTest helpers. Each test opens the scene at a level index,
 * sometimes after an arrange action that first seeds PlayerPrefs or GameConstants. It then runs
 * scripted steps such as clicks, waits, sent messages and moves, and checks active objects, image
 * fills, audio, saved prefs and GameConstants.
 */
using UnityEngine;
using Xunit;

public class LevelTests : SceneTest
{
    [Fact]
    public void SceneOpensOnTheScreenThatTheFlagsAskFor()
    {
        Open(arrange: () => PlayerPrefs.SetInt(MyPlayerPrefs.RobotSelectionFirstTime, 1));
        Assert.True(Active("MainMenu"));
        Do("click Play", "click Level0", "click Select");
        Assert.True(Active("Level"));
        Assert.True(Active("Robot0"));
        Assert.False(Active("MainMenu"));
        // The completion panel is raised directly on the HUD's GpUiManager instead of by finishing
        // the level. Next then leads through robot selection to level 1.
        Find("HUD").GetComponent<GpUiManager>().ShowLevelCompleteDialogue();
        Do("click Next");
        Assert.True(Active("RobotSelection"));
        Assert.Equal(1, GameConstants.currentLevel);
        Do("click Select");
        Assert.True(Active("Level"));
        // Straight after the level opens, the pause button opens no panel. Once the player has
        // waited and accepted the objective, pause and Home both work.
        Do("click PauseButton");
        Assert.False(Active("PauseDialogue"));
        Do("wait 10", "click ObjectiveOK", "click PauseButton", "click Home");
        Assert.True(Active("MainMenu"));
        Assert.False(Active("Level"));
        NoErrors();
    }

    [Fact]
    public void ObjectiveShowsAfterTheLevelsDelayAndOkStartsTheTimer()
    {
        Open(2);
        // Waits of 1.8 s and then 0.3 s bracket the objective delay: the dialogue is hidden at 1.8
        // s and shown by 2.1 s.
        Do("wait 1.8");
        Assert.False(Active("ObjectiveDialogue"));
        Do("wait 0.3");
        Assert.True(Active("ObjectiveDialogue"));
        Assert.StartsWith("Pick up the person", TextOf("ObjectiveText"));
        // While the objective is open, the timer stays full and the fly button stays hidden. Only
        // OK starts the countdown and the music.
        Do("wait 1");
        Assert.Equal(1, Fill("Timer"));
        Assert.False(Active("FlyButton"));
        Do("click ObjectiveOK", "wait 1");
        Assert.True(Active("FlyButton"));
        Assert.True(Playing("GameplayMusic"));
        Assert.True(Fill("Timer") < 1);
        Assert.Contains("Level 2 Started", printed.ToString());
    }

    [Fact]
    public void TimerRunningOutFailsWithTheTimeUpReasonAndDoubleTimeOffer()
    {
        Play(2);
        // A fill of 0.02 outlasts 1.9 s but is gone by 2.1 s, so at this level the timer loses
        // about 0.01 of its fill per second.
        Get<UnityEngine.UI.Image>("Timer").fillAmount = 0.02f;
        Do("wait 1.9");
        Assert.False(GameConstants.levelFailed);
        Do("wait 0.2");
        Assert.True(GameConstants.levelFailed);
        Do("wait 1.2");
        Assert.True(Active("LevelFailDialogue"));
        Do("wait 1");
        Assert.True(Active("TimeUpReason"));
        Assert.True(Active("DoubleTimeOffer"));
        Assert.False(Active("DoubleHealthOffer"));
        Assert.Contains("Level 3 Failed", printed.ToString());
    }

    [Fact]
    public void FlyingDrainsStaminaAndLandsWhenItRunsOut()
    {
        Play(2);
        Do("click FlyButton");
        Assert.True(Active("FlyParticles"));
        // The bounds fit a drain of about a tenth per second: 1 − 2 × 0.1 = 0.8 after 2 s, and
        // empty by about 10 s, when flying stops. They also fit a refill of about 0.05 per second.
        Do("wait 2");
        Assert.InRange(Fill("Stamina"), 0.75f, 0.82f);
        Do("wait 8.5");
        Assert.Equal(0, Fill("Stamina"), 1);
        Assert.False(Active("FlyParticles"));
        Do("wait 2");
        Assert.InRange(Fill("Stamina"), 0.05f, 0.15f);
        Do("click FlyButton", "click FlyButton");
        Assert.False(Active("FlyParticles"));
    }

    [Fact]
    public void LowHealthWarnsAndNoHealthFailsTheLevel()
    {
        Play(2);
        // Fill is health out of 100. 50 damage gives 0.5; 30 more leaves 0.2, which starts the
        // glow and the beep; 40 back gives 0.6 and stops them.
        Do("send Robot0 ApplyDamage 50");
        Assert.Equal(0.5f, Fill("Health"));
        Assert.False(Playing("WarningBeep"));
        Do("send Robot0 ApplyDamage 30");
        Assert.True(Active("GlowImage"));
        Assert.True(Playing("WarningBeep"));
        Assert.True(GameConstants.isShowingWarning);
        Do("send Robot0 AddHealth 40");
        Assert.False(Active("GlowImage"));
        Assert.False(Playing("WarningBeep"));
        Do("send Robot0 ApplyDamage 100", "wait 2.5");
        Assert.True(Active("LevelFailDialogue"));
        Assert.True(Active("HealthReason"));
        Assert.True(Active("DoubleHealthOffer"));
        Assert.False(Active("DoubleTimeOffer"));
        Assert.Equal(1, GameConstants.reasonOfFailure);
    }

    [Fact]
    public void CompletingUnlocksAtTheFrontierAndPaysCoins()
    {
        // With three levels unlocked, level 3 is the frontier, so completing it unlocks a fourth
        // and stores 150 coins. The coin field appears about 2 s later.
        Open(3, () => PlayerPrefs.SetInt(MyPlayerPrefs.LevelsUnlocked, 3));
        Find("HUD").GetComponent<GpUiManager>().ShowLevelCompleteDialogue();
        Assert.Equal(4, PlayerPrefs.GetInt(MyPlayerPrefs.LevelsUnlocked));
        Assert.Equal(150, PlayerPrefs.GetInt(MyPlayerPrefs.coins));
        Assert.True(Active("LevelCompleteDialogue"));
        Assert.False(Active("CoinField"));
        Do("wait 2.1");
        Assert.True(Active("CoinField"));
        Assert.Equal("150", TextOf("CoinText"));

        // Level 15 with 16 unlocked shows the game-complete panel instead, and the unlock count
        // stays at 16.
        Open(15, () => PlayerPrefs.SetInt(MyPlayerPrefs.LevelsUnlocked, 16));
        Find("HUD").GetComponent<GpUiManager>().ShowLevelCompleteDialogue();
        Assert.True(Active("GameCompleteDialogue"));
        Assert.False(Active("LevelCompleteDialogue"));
        Assert.Equal(16, PlayerPrefs.GetInt(MyPlayerPrefs.LevelsUnlocked));
    }

    [Fact]
    public void LevelEndPanelButtonsLeadOn()
    {
        Open(4);
        Find("HUD").GetComponent<GpUiManager>().ShowLevelCompleteDialogue();
        Do("click Restart");
        Assert.True(Active("Level"));
        Assert.Equal(4, GameConstants.currentLevel);
        Find("HUD").GetComponent<GpUiManager>().ShowLevelCompleteDialogue();
        Do("click Home");
        Assert.True(Active("MainMenu"));

        // With isWatchVideoLevel set, Next goes to the main menu rather than to robot selection.
        Open(4, () => GameConstants.isWatchVideoLevel = true);
        Find("HUD").GetComponent<GpUiManager>().ShowLevelCompleteDialogue();
        Do("click Next");
        Assert.True(Active("MainMenu"));
    }

    [Fact]
    public void WatchVideoOnTheFailPanelUnlocksTheNextLevel()
    {
        Open(5, () => { PlayerPrefs.SetInt(MyPlayerPrefs.LevelsUnlocked, 5); ConsoliAds.Instance.LoadRewarded(4); });
        Find("HUD").GetComponent<GpUiManager>().ShowLevelFailDialogue();
        // The unlock waits for the ad to be watched, not for the click. From the frontier level 5
        // it opens level 6 and goes to that level's robot selection.
        Do("wait 1.1", "click WatchVideo");
        Assert.Equal(5, PlayerPrefs.GetInt(MyPlayerPrefs.LevelsUnlocked));
        Do("watch");
        Assert.Equal(6, PlayerPrefs.GetInt(MyPlayerPrefs.LevelsUnlocked));
        Assert.False(GameConstants.unlockNextLevel);
        Assert.True(Active("RobotSelection"));
        Assert.Equal(6, GameConstants.currentLevel);

        Open(2, () => { PlayerPrefs.SetInt(MyPlayerPrefs.LevelsUnlocked, 5); ConsoliAds.Instance.LoadRewarded(4); });
        Find("HUD").GetComponent<GpUiManager>().ShowLevelFailDialogue();
        Do("wait 1.1", "click WatchVideo", "watch");
        Assert.Equal(5, PlayerPrefs.GetInt(MyPlayerPrefs.LevelsUnlocked));
    }

    [Fact]
    public void PauseStopsTimeAndResumeBringsTheControlsBack()
    {
        Play(2);
        Do("click PauseButton");
        Assert.True(Active("PauseDialogue"));
        // The fill sampled while paused must not move over 3 s. After Resume, the time scale is 1
        // and the fill drops again.
        float timer = Fill("Timer");
        Do("wait 3");
        Assert.Equal(timer, Fill("Timer"));
        Do("click Resume", "wait 1");
        Assert.False(Active("PauseDialogue"));
        Assert.Equal(1, Time.timeScale);
        Assert.True(Fill("Timer") < timer);
        Do("click PauseButton", "click Restart");
        Assert.True(Active("Level"));
        Assert.True(Active("ObjectiveDialogue") == false && Fill("Timer") == 1);
    }

    [Fact]
    public void RescueRunsFromPickUpToTheFinalSpot()
    {
        Play(0);
        Do("click PickUpButton");
        Assert.True(Get<Animator>("Robot0").GetBool("PickUp"));
        Find("FlyButton").SetActive(false);
        // Sending the two pick-up messages by hand finishes the pick-up. The bool clears, the
        // controller becomes Carrying, and the fly button hidden just before comes back.
        Do("send Robot0 pickupAnimHandler", "send Robot0 HasPickedUp");
        Assert.False(Get<Animator>("Robot0").GetBool("PickUp"));
        Assert.Equal("Carrying", Get<Animator>("Robot0").runtimeAnimatorController.name);
        Assert.True(Active("FlyButton"));
        Do("goto DropPoint");
        Assert.False(Active("DropMapPoint"));
        Assert.False(Find("DropPoint").transform.GetChild(1).GetComponent<SkinnedMeshRenderer>().enabled);
        // At FinalSpot, hero control stops at once and the completion panel follows about 2 s
        // later. Completing level 0 sets the unlock count to 1, and flying is then refused.
        Do("goto FinalSpot", "wait 1.9");
        Assert.False(Active("LevelCompleteDialogue"));
        Assert.False(Get<HeroCtrl>("Robot0").enabled);
        Do("wait 0.2");
        Assert.True(Active("LevelCompleteDialogue"));
        Assert.Equal(1, PlayerPrefs.GetInt(MyPlayerPrefs.LevelsUnlocked));
        Do("click FlyButton");
        Assert.False(Active("FlyParticles"));
        NoErrors();
    }
}
