// Replaces the ConsoliAds SDK's manager: it keeps which rewarded placements were loaded; nothing is shown.
using System.Collections.Generic;

public class ConsoliAds
{
    public static ConsoliAds Instance { get; } = new ConsoliAds();
    readonly HashSet<int> loaded = new HashSet<int>();
    public string productName = "";
    public LevelSelectionScript levelSelectionScript;
    public RobotSelectionHandler robotSelectionHandler;

    public void LoadRewarded(int placement) => loaded.Add(placement);

    /// <summary>A rewarded placement is available once it was loaded.</summary>
    public bool IsRewardedVideoAvailable(int placement) => loaded.Contains(placement);
}
