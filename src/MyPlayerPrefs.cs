/*
 * PlayerPrefs key names shared across the game, each equal to its field name. LevelsUnlocked holds
 * the highest level index that may be played. The level selection screen, the rewarded video on
 * the end panel and the unlock-all purchase all write to it.
 */
using UnityEngine;

public class MyPlayerPrefs : MonoBehaviour
{
    public static string musicValue = "musicValue";
    public static string fxValue = "fxValue";
    public static string LevelsUnlocked = "LevelsUnlocked";
    public static string isRocketLauncherPurchased = "isRocketLauncherPurchased";
    public static string removeAds = "removeAds";
    public static string showTutorial = "showTutorial";
    public static string coins = "coins";

    public static string doubleTime = "doubleTime";
    public static string doubleStamina = "doubleStamina";
    public static string doubleHealth = "doubleHealth";
    public static string RobotSelectionFirstTime = "RobotSelectionFirstTime";


    public static string playingForTheFirstTime = "playingForTheFirstTime";
    public static string robot1 = "robot1";
    public static string robot2 = "robot2";
    public static string robot3 = "robot3";
    public static string robot4 = "robot4";
    public static string robot5 = "robot5";
 
}
