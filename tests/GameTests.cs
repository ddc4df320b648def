using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The jobs of playing the game, through the scene as the host loads it.</summary>
public class GameTests : SceneTest
{
    private static readonly string[] Screens = { "StartMenu", "PlayCanvas", "Pause", "GameOver", "ExitCanvas", "SettingsCanvas", "LeaderBoard", "ErrorCanvas", "Fireworks" };
    private static readonly string[] Drops = { "Drop1", "Drop2", "Drop3", "DropFb1", "DropFb2", "DropFb3" };

    [Fact]
    public void StartShowsOnlyTheStartMenuWithItsMusicAndTheSavedHighScore()
    {
        File.WriteAllLines(prefsPath, new[] { "HighScore=42", "MusicStatus=1" });
        StartGame();

        Assert.Equal(new[] { "StartMenu" }, Screens.Where(Shown));
        Assert.True(Get<AudioSource>("StartAudio").isPlaying);
        Assert.Equal(0f, Get<AudioSource>("StartAudio").volume);
        Assert.Equal("High Score : 42", TextOf("HighScore"));
        string output = log.ToString();
        Assert.True(output.IndexOf("banner ca-app-pub-0000000000000000/0000000000 loaded") < output.LastIndexOf("banner ca-app-pub-0000000000000000/0000000000 hidden"));
        Assert.Contains("com.lorroza.ReminderNotificationLib.unityBridge.startReminderNotificationCountdown(com.unity3d.player.UnityPlayer.currentActivity.getApplicationContext())", output);
    }

    [Fact]
    public void PlayShowsThePlayCanvasSwapsTheMusicAndStartsTheSpawners()
    {
        Tap("PlayBtn");

        Assert.Equal(new[] { "PlayCanvas" }, Screens.Where(Shown));
        Assert.Equal("Score : 0", TextOf("Score"));
        Assert.All(new[] { "Heart1", "Heart2", "Heart3", "PauseBtn" }.Concat(Drops), name => Assert.True(Shown(name), name));
        Assert.False(Get<AudioSource>("StartAudio").isPlaying);
        Assert.True(Get<AudioSource>("PlayAudio").isPlaying);
        Assert.EndsWith("banner ca-app-pub-0000000000000000/0000000000 shown", log.ToString().Trim());
    }

    [Fact]
    public void SpawnersDropOnScheduleAndDropsFallFasterAsTheScoreRises()
    {
        Tap("PlayBtn");
        Engine.Run(0.95f);
        Assert.Equal(0, Count("Player"));
        Engine.Run(0.1f);
        GameObject first = GameObject.Find("Ball(Clone)");
        Assert.Equal(-5f, first.transform.position.x);
        Engine.Run(1f);
        float slowFall = first.transform.position.y;
        Assert.Equal(1.5f, first.GetComponent<Rigidbody>().drag);

        // Drop1 drops again spawnTime (5 s) after its first ball.
        Engine.Run(3.9f);
        Assert.DoesNotContain(GameObject.FindGameObjectsWithTag("Player"), b => b.transform.position.x == -5f);
        Engine.Run(0.1f);
        GameObject second = GameObject.FindGameObjectsWithTag("Player").Single(b => b.transform.position.x == -5f);

        for (int i = 0; i < 160; i++)
            Get<ScoreManager>("ScoreManager").updateScore();
        Engine.Run(1f);
        Assert.Equal(0f, second.GetComponent<Rigidbody>().drag);
        Assert.True(second.transform.position.y < slowFall - 1f);
        Engine.Run(0.6f);
        Assert.Equal(0f, GameObject.Find("Fireball(Clone)").GetComponent<Rigidbody>().drag);
    }
}
