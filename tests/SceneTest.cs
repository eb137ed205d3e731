using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Opens the example's scene with fresh statics and PlayerPrefs, plays commands as the example
/// does, and keeps what the game printed.
/// </summary>
public abstract class SceneTest
{
    protected readonly StringWriter printed = new StringWriter();
    Commands player;

    /// <summary>Sets what a test depends on before the scene opens; a level opens straight away when given.</summary>
    protected void Open(int level = -1, Action arrange = null)
    {
        PlayerPrefs.DeleteAll();
        GameConstants.currentLevel = Math.Max(level, 0);
        GameConstants.PlayLevel = level >= 0;
        GameConstants.TakeToSs = GameConstants.isWatchVideoLevel = GameConstants.takeToMm = false;
        GameConstants.levelComplete = GameConstants.levelFailed = GameConstants.isShowingWarning = false;
        GameConstants.adjustTimer = GameConstants.unlockNextLevel = false;
        GameConstants.currentRobot = GameConstants.reasonOfFailure = 0;
        GSSInAppPurchases.paysForTests = false;
        arrange?.Invoke();
        Console.SetOut(printed);
        GamePlayScene.Register();
        EngineHost.LoadFirstScene(GamePlayScene.Name);
        EngineHost.Run(Commands.FrameTime);
        player = new Commands(printed);
    }

    protected void Do(params string[] commands)
    {
        foreach (var command in commands) player.Run(command);
    }

    protected static GameObject Find(string name) => Commands.Find(name);
    protected static bool Active(string name) => Find(name).activeInHierarchy;
    protected static T Get<T>(string name) => Find(name).GetComponent<T>();
    protected static float Fill(string name) => Get<Image>(name).fillAmount;
    protected static string TextOf(string name) => Get<Text>(name).text;
    protected static bool Playing(string name) => Get<AudioSource>(name).isPlaying;

    /// <summary>Opens a level and dismisses its objective, so its controls and timer run.</summary>
    protected void Play(int level, int robot = 0)
    {
        Open(level, () => GameConstants.currentRobot = robot);
        Do("wait 16.5", "click ObjectiveOK");
    }

    protected void NoErrors() => Assert.Empty(EngineHost.Errors);
}
