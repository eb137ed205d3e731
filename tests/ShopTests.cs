/*
 * Covers level selection and the robot shop, including rewarded videos, paid unlocks and coin
 * purchases. The paid path is switched through GSSInAppPurchases.paysForTests, which Open resets
 * to false. Coin balances start from the values seeded in arrange, because Open clears PlayerPrefs
 * first. OpenLevelSelection seeds the unlocked count and goes straight to the level cards through
 * Play.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : SceneTest
{
    void OpenLevelSelection(int unlocked)
    {
        Open(arrange: () =>
        {
            PlayerPrefs.SetInt(MyPlayerPrefs.LevelsUnlocked, unlocked);
            // Leaving RobotSelectionFirstTime unset, as ShopTutorialBrowsingBuyingAndSelecting
            // does, gives a first Buy, Yes and OK that spends no coins. Until then the right arrow
            // is not interactable.
            PlayerPrefs.SetInt(MyPlayerPrefs.RobotSelectionFirstTime, 1);
        });
        Do("click Play");
    }

    [Fact]
    public void CardsOpenUpToTheUnlockedLevel()
    {
        // With 2 unlocked, card 2 is open and card 3 is locked. A click on Level3 stays on level
        // selection, and a click on Level2 sets currentLevel to 2 and moves to robot selection.
        OpenLevelSelection(2);
        Assert.False(Active("Lock2"));
        Assert.True(Active("Lock3"));
        Assert.True(Active("UnlockAllLevels"));
        Do("click Level3");
        Assert.True(Active("LevelSelection"));
        Do("click Level2");
        Assert.True(Active("RobotSelection"));
        Assert.Equal(2, GameConstants.currentLevel);
        Do("click RobotSelectionBack");
        Assert.True(Active("LevelSelection"));
        // Contracts hides the simple level cards, and BackToLevels shows them again.
        Do("click Contracts");
        Assert.False(Active("SimpleLevels"));
        Do("click BackToLevels");
        Assert.True(Active("SimpleLevels"));
        Do("click LevelSelectionBack");
        Assert.True(Active("MainMenu"));
    }

    [Fact]
    public void ALockedLevelIsPlayedAfterTheRewardedVideo()
    {
        OpenLevelSelection(0);
        // The click alone does not leave the screen. The level is entered only after the watch
        // command completes the rewarded video.
        Do("click WatchVideo7");
        Assert.True(Active("LevelSelection"));
        Do("watch");
        Assert.True(Active("RobotSelection"));
        Assert.Equal(7, GameConstants.currentLevel);
        Assert.True(GameConstants.isWatchVideoLevel);
        Assert.Contains("Ad shown: rewarded video", printed.ToString());
    }

    [Fact]
    public void UnlockAllLevelsOpensEveryCardOnlyWhenPaid()
    {
        OpenLevelSelection(0);
        // While paysForTests is false, the click changes nothing. Once it pays, LevelsUnlocked
        // becomes TotalLevels and the button hides itself.
        Do("click UnlockAllLevels");
        Assert.True(Active("Lock16"));
        Assert.Equal(0, PlayerPrefs.GetInt(MyPlayerPrefs.LevelsUnlocked));
        GSSInAppPurchases.paysForTests = true;
        Do("click UnlockAllLevels");
        Assert.False(Active("Lock16"));
        Assert.False(Active("UnlockAllLevels"));
        Assert.Equal(GameConstants.TotalLevels, PlayerPrefs.GetInt(MyPlayerPrefs.LevelsUnlocked));
    }

    [Fact]
    public void ShopTutorialBrowsingBuyingAndSelecting()
    {
        // Worked coins: the free tutorial purchase leaves 600, robot 1 at 500 leaves 100, and
        // robot 2 is unaffordable with 100, so NotEnoughCoinsDialogue opens and robot2 stays 0.
        Open(arrange: () => PlayerPrefs.SetInt(MyPlayerPrefs.coins, 600));
        Do("click Play", "click Level0");
        Assert.False(Get<Button>("RightArrow").interactable);
        Do("click Buy", "click Yes", "click OK");
        Assert.True(Get<Button>("RightArrow").interactable);
        Assert.Equal(600, PlayerPrefs.GetInt(MyPlayerPrefs.coins));
        Assert.True(Active("Select"));
        Do("click RightArrow");
        Assert.True(Active("RobotSprite1"));
        Assert.Equal("500", TextOf("Cost"));
        Assert.Equal(0.5f, Fill("StaminaStat"));
        Assert.True(Active("Buy"));
        Do("click Buy", "click Yes");
        Assert.Equal(100, PlayerPrefs.GetInt(MyPlayerPrefs.coins));
        Assert.Equal(1, PlayerPrefs.GetInt(MyPlayerPrefs.robot1));
        Assert.Equal("100", TextOf("TotalCoins"));
        Do("click OK", "click RightArrow", "click Buy", "click Yes");
        Assert.True(Active("NotEnoughCoinsDialogue"));
        Assert.Equal(0, PlayerPrefs.GetInt(MyPlayerPrefs.robot2));
        // After reaching robot 2, two more right arrows reach robot 4, where the right arrow
        // hides. Three left arrows return to 4 − 3 = 1, which Select stores as currentRobot.
        Do("click NotEnoughOK", "click RightArrow", "click RightArrow");
        Assert.False(Active("RightArrow"));
        Do("click LeftArrow", "click LeftArrow", "click LeftArrow", "click Select");
        Assert.True(Active("Robot1"));
        Assert.Equal(1, GameConstants.currentRobot);
        Assert.False(Playing("SelectionScreenMusic"));
        NoErrors();
    }

    [Fact]
    public void BuyingEveryRobotHidesUnlockAllRobots()
    {
        Open(arrange: () => { PlayerPrefs.SetInt(MyPlayerPrefs.RobotSelectionFirstTime, 1); PlayerPrefs.SetInt(MyPlayerPrefs.coins, 5000); });
        Do("click Play", "click Level0");
        // Buying robots 1 to 4 spends exactly the 5000 seeded coins, and owning them all hides
        // UnlockAllRobots.
        for (int i = 1; i <= 4; i++) Do("click RightArrow", "click Buy", "click Yes", "click OK");
        Assert.Equal(0, PlayerPrefs.GetInt(MyPlayerPrefs.coins));
        Assert.False(Active("UnlockAllRobots"));
    }

    [Fact]
    public void ShopVideoPaysCoinsAndUnlockAllRobotsNeedsPayment()
    {
        Open(arrange: () => PlayerPrefs.SetInt(MyPlayerPrefs.RobotSelectionFirstTime, 1));
        Do("click Play", "click Level0", "click WatchVideoForCoins");
        Assert.Equal(0, PlayerPrefs.GetInt(MyPlayerPrefs.coins));
        // Two watch commands bring the balance and the TotalCoins label to 100.
        Do("watch", "watch");
        Assert.Equal(100, PlayerPrefs.GetInt(MyPlayerPrefs.coins));
        Assert.Equal("100", TextOf("TotalCoins"));
        // While unpaid, the next robot still shows Buy. Once paid, it shows Select and the unlock
        // button hides.
        Do("click UnlockAllRobots", "click RightArrow");
        Assert.True(Active("Buy"));
        GSSInAppPurchases.paysForTests = true;
        Do("click UnlockAllRobots");
        Assert.True(Active("Select"));
        Assert.False(Active("UnlockAllRobots"));
    }
}
