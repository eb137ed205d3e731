/*
 * Static values shared across scenes and components for the whole process. TotalLevels starts at
 * 16 and splash at true; the rest start at their type defaults.
 */
using System;

public class GameConstants
{
    public static int TotalLevels = 16;
    public static int currentLevel;
    public static bool PlayLevel;
    public static bool TakeToSs;
    public static bool splash = true;
    public static bool isWatchVideoLevel;
    public static bool takeToMm;
    public static bool gameJustStarted;
    public static bool levelComplete;
    public static bool levelFailed;
    public static int currentRobot;
    public static bool addCoins;
    public static int reasonOfFailure;
    public static bool isShowingWarning;
    /// <summary>
    /// Holds the session start as a DateTime.ToBinary value, used with difference and adjustTimer
    /// for the daily reward.
    /// </summary>
    public static long gameStartTime;
    public static TimeSpan difference;
    public static bool adjustTimer;
    public static bool unlockNextLevel;
    public static int levelFailCount;
    public static bool isIdleAnim;

}
