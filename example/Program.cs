using System;
using UnityEngine;

/// <summary>
/// Loads the scene "GamePlay" and plays the commands read from standard input until its end.
/// </summary>
public static class Program
{
    public static void Main()
    {
        GamePlayScene.Register();
        EngineHost.LoadFirstScene(GamePlayScene.Name);
        EngineHost.Run(Commands.FrameTime);
        var commands = new Commands(Console.Out);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            if (!commands.Run(line)) return;
        }
    }
}
