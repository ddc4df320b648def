using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game's scene with its own prefs and Graph files, and reads what it shows and logs.</summary>
public abstract class SceneTest : IDisposable
{
    private readonly TextWriter console = Console.Out;
    protected readonly StringWriter log = new StringWriter();
    protected readonly string prefsPath = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
    protected readonly string graphPath = Path.Combine(Path.GetTempPath(), "graph-" + Guid.NewGuid() + ".json");

    protected SceneTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", prefsPath);
        Environment.SetEnvironmentVariable("FB_GRAPH", graphPath);
        Console.SetOut(log);
        StartGame();
    }

    /// <summary>A new start of the game: the scene loads and runs its first frame.</summary>
    protected static void StartGame()
    {
        Engine.Clear();
        GameScene.Load();
        Engine.Step();
    }

    protected static bool Shown(string name) => GameObject.Find(name) != null;
    protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
    protected static string TextOf(string name) => Get<Text>(name).text;
    protected static int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;

    protected static void Tap(string name) => Assert.True(Engine.Tap(name), "no active object named " + name);

    /// <summary>Plays, taps the balls that drop at 1 and 2 s and the fireballs that drop at 2.5,
    /// 3.5 and 4.5 s: game over with a score of 2.</summary>
    protected static void ScoreTwoAndLoseAllLives()
    {
        Tap("PlayBtn");
        Engine.Run(1.1f);
        Tap("Ball(Clone)");
        Engine.Run(1f);
        Tap("Ball(Clone)");
        Engine.Run(0.5f);
        Tap("Fireball(Clone)");
        Engine.Run(1f);
        Tap("Fireball(Clone)");
        Engine.Run(1f);
        Tap("Fireball(Clone)");
    }

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(prefsPath);
        File.Delete(graphPath);
    }
}
