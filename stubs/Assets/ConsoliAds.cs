// Replaces the ConsoliAds SDK's manager: it keeps which rewarded placements were loaded and whose reward a shown rewarded video carries; nothing is shown.
using System.Collections.Generic;

public class ConsoliAds
{
    public static ConsoliAds Instance { get; } = new ConsoliAds();
    readonly HashSet<int> loaded = new HashSet<int>();
    public string productName = "";
    public LevelSelectionScript levelSelectionScript;
    public RobotSelectionHandler robotSelectionHandler;
    public LevelEndHandler levelEndHandler;
    System.Action reward;

    public void LoadRewarded(int placement) => loaded.Add(placement);

    /// <summary>A rewarded placement is available once it was loaded.</summary>
    public bool IsRewardedVideoAvailable(int placement) => loaded.Contains(placement);

    /// <summary>A loaded rewarded video shows for the open screen that asked for it: the shop, level selection or the level-end panel.</summary>
    public void ShowRewardedVideo()
    {
        if (loaded.Count == 0) reward = null;
        else if (robotSelectionHandler && robotSelectionHandler.gameObject.activeInHierarchy) reward = robotSelectionHandler.AddCoinsForWatchVideo;
        else if (levelSelectionScript && levelSelectionScript.gameObject.activeInHierarchy) reward = levelSelectionScript.startWatchVideoLevel;
        else if (levelEndHandler && levelEndHandler.gameObject.activeInHierarchy) reward = levelEndHandler.VideoCompleted;
        else reward = null;
    }

    /// <summary>The player watched the rewarded video to its end: its screen gets the reward, once.</summary>
    public void RewardedVideoWatched()
    {
        var given = reward;
        reward = null;
        if (given != null) given();
    }
}
