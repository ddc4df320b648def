/*
 * Plays the scene as a player would. Each test starts from the fresh scene that SceneTest loads,
 * taps named objects and advances game time with Engine.Run or Step. It then checks which canvases
 * in Screens are active, along with texts, tag counts, saved prefs and the console log of ad and
 * native calls. Timings follow the drop schedule the shared helper relies on: balls at 1 and 2 s
 * and fireballs at 2.5, 3.5 and 4.5 s after Play. Balls carry the Player tag and fireballs the
 * Enemy tag.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The jobs of playing the game, through the scene as the host loads it.</summary>
public class GameTests : SceneTest
{
    /// <summary>
    /// Screens.Where(Shown) yields the active canvases in this array's order, so comparing it with
    /// an exact array also asserts that no other canvas is up.
    /// </summary>
    private static readonly string[] Screens = { "StartMenu", "PlayCanvas", "Pause", "GameOver", "ExitCanvas", "SettingsCanvas", "LeaderBoard", "ErrorCanvas", "Fireworks" };
    private static readonly string[] Drops = { "Drop1", "Drop2", "Drop3", "DropFb1", "DropFb2", "DropFb3" };

    [Fact]
    public void StartShowsOnlyTheStartMenuWithItsMusicAndTheSavedHighScore()
    {
        // The constructor has already started the scene once with no prefs, so StartGame reloads
        // it to pick these up.
        File.WriteAllLines(prefsPath, new[] { "HighScore=42", "MusicStatus=1" });
        StartGame();

        Assert.Equal(new[] { "StartMenu" }, Screens.Where(Shown));
        Assert.True(Get<AudioSource>("StartAudio").isPlaying);
        // MusicStatus 1 is the muted state: the start music plays at volume 0, just as tapping
        // MusicCheck in the settings test saves 1 and silences it.
        Assert.Equal(0f, Get<AudioSource>("StartAudio").volume);
        Assert.Equal("High Score : 42", TextOf("HighScore"));
        string output = log.ToString();
        // The first "loaded" is compared with the last "hidden", so the start menu is left with
        // the banner loaded but hidden.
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
        // Trace from Play: nothing at 0.95 s, and the first ball by 1.05 s, from Drop1 at x = -5.
        // slowFall is its height 1.05 s after spawning, falling with drag 1.5.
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
        // At 5.95 s no ball is left at x = -5, and at 6.05 s exactly one is: Drop1's second.
        Assert.DoesNotContain(GameObject.FindGameObjectsWithTag("Player"), b => b.transform.position.x == -5f);
        Engine.Run(0.1f);
        GameObject second = GameObject.FindGameObjectsWithTag("Player").Single(b => b.transform.position.x == -5f);

        // 160 direct score updates, with no taps, take the drag to 0. At 7.05 s the second ball is
        // also 1.05 s old, so it must be more than a unit below where the first was at that age.
        for (int i = 0; i < 160; i++)
            Get<ScoreManager>("ScoreManager").updateScore();
        Engine.Run(1f);
        Assert.Equal(0f, second.GetComponent<Rigidbody>().drag);
        Assert.True(second.transform.position.y < slowFall - 1f);
        Engine.Run(0.6f);
        Assert.Equal(0f, GameObject.Find("Fireball(Clone)").GetComponent<Rigidbody>().drag);
    }
    [Fact]
    public void TappingABallScoresAndABallThatGetsThroughCostsAPoint()
    {
        Tap("PlayBtn");
        Engine.Run(1.1f);
        Tap("Ball(Clone)");
        Assert.True(Get<AudioSource>("BallSound").isPlaying);
        Assert.Equal(0, Count("Player"));
        Assert.Equal("Score : 1", TextOf("Score"));

        // Drop2's ball (2 s) reaches the Death zone; DropFb1's fireball (2.5 s) just disappears there.
        Engine.Run(4f);
        // The tap made the score 1 and Drop2's ball takes it back to 0, yet Heart3 stays, so a
        // ball costs points, not hearts. At 5.1 s the fireballs from 3.5 and 4.5 s are still
        // there.
        Assert.Equal("Score : 0", TextOf("Score"));
        Assert.Equal(2, Count("Enemy"));
        Assert.True(Shown("Heart3"));
    }

    [Fact]
    public void TappingAFireballCostsAHeartAndShakesTheCamera()
    {
        Tap("PlayBtn");
        // At 2.6 s the 2.5 s fireball is falling, and tapping it vibrates, plays its sound,
        // removes it and hides Heart3.
        Engine.Run(2.6f);
        Tap("Fireball(Clone)");
        Assert.True(Get<AudioSource>("FB_Sound").isPlaying);
        Assert.Contains("Handheld.Vibrate", log.ToString());
        Assert.False(Shown("Heart3"));
        Assert.True(Shown("Heart2"));
        Assert.Equal(0, Count("Enemy"));

        // The camera shakes around where it stands, at (0, 1, -10), for a second.
        Transform cam = Camera.main.transform;
        // Thirty frames are sampled: at least one off (0, 1) shows the shake, and all stay within
        // 0.5 of rest with z fixed. A second later the camera is back exactly at rest.
        var seen = Enumerable.Range(0, 30).Select(_ => { Engine.Step(); return cam.position; }).ToList();
        Assert.Contains(seen, p => p.x != 0f || p.y != 1f);
        Assert.All(seen, p => Assert.True(System.Math.Abs(p.x) <= 0.5f && System.Math.Abs(p.y - 1f) <= 0.5f && p.z == -10f, p.ToString()));
        Engine.Run(1f);
        Assert.Equal(new Vector3(0f, 1f, -10f), cam.position);

        Engine.Run(1f);
        Tap("Fireball(Clone)");
        Assert.False(Shown("Heart2"));
        Assert.True(Shown("Heart1"));
    }

    [Fact]
    public void LosingTheLastLifeEndsTheGameAndANewRecordIsSavedWithFireworks()
    {
        ScoreTwoAndLoseAllLives();

        // Each test gets a new prefs file, so there is no saved high score and 2 is a record;
        // Fireworks joins GameOver, and FBGameOver stays hidden without a login.
        Assert.Equal(new[] { "GameOver", "Fireworks" }, Screens.Where(Shown));
        Assert.False(Shown("FBGameOver"));
        Assert.True(Get<AudioSource>("Fireworks").isPlaying);
        Assert.Equal(0, Count("Player") + Count("Enemy"));
        Assert.DoesNotContain(Drops, Shown);
        Assert.Equal(2, PlayerPrefs.GetInt("HighScore"));
        string output = log.ToString();
        // The banner's last hide comes before the interstitial is shown, and another interstitial
        // is loaded after that.
        int shown = output.IndexOf("interstitial ca-app-pub-0000000000000000/1111111111 shown");
        Assert.True(output.LastIndexOf("banner ca-app-pub-0000000000000000/0000000000 hidden") < shown);
        Assert.True(output.LastIndexOf("interstitial ca-app-pub-0000000000000000/1111111111 loaded") > shown);

        Tap("HomeBtn");
        Assert.Equal("High Score : 2", TextOf("HighScore"));
    }

    [Fact]
    public void TheGameEndsWhenTheScoreDropsBelowMinusTenWithoutARecord()
    {
        PlayerPrefs.SetInt("HighScore", 5);
        Tap("PlayBtn");
        // At 18.5 s the score is exactly -10 and play goes on, and by 20 s it has fallen further
        // and the game ends, so the limit is strictly below -10. The saved 5 is not beaten, so no
        // Fireworks.
        Engine.Run(18.5f);
        Assert.Equal("Score : -10", TextOf("Score"));
        Assert.True(Shown("PlayCanvas"));

        Engine.Run(1.5f);
        Assert.Equal(new[] { "GameOver" }, Screens.Where(Shown));
        Assert.Equal(0, Count("Player") + Count("Enemy"));
        Assert.Equal(5, PlayerPrefs.GetInt("HighScore"));
    }

    [Fact]
    public void PauseAndResumeStopAndRestartGameTime()
    {
        Tap("PlayBtn");
        Tap("PauseBtn");
        Assert.True(Shown("Pause"));
        Assert.False(Shown("PauseBtn"));
        // Paused right after Play, game time holds still and no ball drops in 2 s of engine time.
        // After Resume, one more second brings the first ball, so the schedule picks up where it
        // stopped.
        float paused = Time.time;
        Engine.Run(2f);
        Assert.Equal(paused, Time.time);
        Assert.Equal(0, Count("Player"));

        Tap("ResumeBtn");
        Assert.False(Shown("Pause"));
        Assert.True(Shown("PauseBtn"));
        Engine.Run(1f);
        Assert.Equal(1, Count("Player"));

        Engine.PressKey(KeyCode.Escape);
        Assert.True(Shown("Pause"));
        Assert.Equal(0f, Time.timeScale);
        Engine.PressKey(KeyCode.Escape);
        Assert.False(Shown("Pause"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void RestartAndHomeWorkFromThePauseMenuAndFromGameOver()
    {
        Tap("PlayBtn");
        Engine.Run(1.1f);
        Tap("Ball(Clone)");
        Engine.Run(1.5f);
        Tap("Fireball(Clone)");
        Tap("PauseBtn");
        // Restart from the pause menu resets score, hearts and timeScale, clears all balls and
        // fireballs, and restarts the drop schedule, as the ball at 1 s shows.
        Tap("RestartBtn");
        Assert.Equal(new[] { "PlayCanvas" }, Screens.Where(Shown));
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("Score : 0", TextOf("Score"));
        Assert.True(Shown("Heart3"));
        Assert.Equal(0, Count("Player") + Count("Enemy"));
        Engine.Run(1f);
        Assert.Equal(1, Count("Player"));

        Tap("PauseBtn");
        Tap("HomeBtn");
        Assert.Equal(new[] { "StartMenu" }, Screens.Where(Shown));
        Assert.True(Get<AudioSource>("StartAudio").isPlaying);
        Assert.False(Get<AudioSource>("PlayAudio").isPlaying);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(0, Count("Player"));

        // From GameOver, Restart must bring back the spawners that game over hid and show the
        // banner again.
        ScoreTwoAndLoseAllLives();
        Tap("RestartBtn");
        Assert.Equal(new[] { "PlayCanvas" }, Screens.Where(Shown));
        Assert.All(Drops, name => Assert.True(Shown(name), name));
        Assert.EndsWith("banner ca-app-pub-0000000000000000/0000000000 shown", log.ToString().Trim());

        Engine.Run(2.5f);
        Tap("Fireball(Clone)");
        Engine.Run(1f);
        Tap("Fireball(Clone)");
        Engine.Run(1f);
        Tap("Fireball(Clone)");
        Assert.True(Shown("GameOver"));
        Tap("HomeBtn");
        Assert.Equal(new[] { "StartMenu" }, Screens.Where(Shown));
        Assert.True(Get<AudioSource>("StartAudio").isPlaying);
        Assert.False(Get<AudioSource>("PlayAudio").isPlaying);
    }

    [Fact]
    public void SettingsShowTheSavedStateAndTogglesTakeEffectAtOnce()
    {
        Tap("SettingsBtn");
        Assert.Equal(new[] { "SettingsCanvas" }, Screens.Where(Shown));
        // With no saved settings both options start on, and each tap swaps a Check object for its
        // UnCheck partner and saves the state at once.
        Assert.Equal(new[] { "SFXCheck", "MusicCheck" }, new[] { "SFXCheck", "SFXUnCheck", "MusicCheck", "MusicUnCheck" }.Where(Shown));
        Tap("MusicCheck");
        Tap("SFXCheck");
        Assert.Equal(new[] { "SFXUnCheck", "MusicUnCheck" }, new[] { "SFXCheck", "SFXUnCheck", "MusicCheck", "MusicUnCheck" }.Where(Shown));
        Assert.Equal(0f, Get<AudioSource>("StartAudio").volume);
        Assert.Equal(1, PlayerPrefs.GetInt("MusicStatus"));
        Engine.PressKey(KeyCode.Escape);
        Assert.Equal(new[] { "StartMenu" }, Screens.Where(Shown));

        Tap("PlayBtn");
        // The muted music and SFX carry into play: PlayAudio starts at volume 0 and tapping a ball
        // plays no sound.
        Assert.Equal(0f, Get<AudioSource>("PlayAudio").volume);
        Engine.Run(1.1f);
        Tap("Ball(Clone)");
        Assert.False(Get<AudioSource>("BallSound").isPlaying);

        Tap("PauseBtn");
        Tap("SettingsBtn");
        Assert.Equal(new[] { "SettingsCanvas" }, Screens.Where(Shown));
        Tap("MusicUnCheck");
        // Unmuting from the pause menu's settings restores PlayAudio at once; Back returns to the
        // pause over play, and Escape then resumes.
        Assert.Equal(1f, Get<AudioSource>("PlayAudio").volume);
        Assert.True(Shown("MusicCheck"));
        Tap("SettingsBackBtn");
        Assert.Equal(new[] { "PlayCanvas", "Pause" }, Screens.Where(Shown));
        Engine.PressKey(KeyCode.Escape);
        Assert.Equal(new[] { "PlayCanvas" }, Screens.Where(Shown));
    }

    [Fact]
    public void TheExitScreenReturnsWhereItCameFromAndAcceptQuitsKeepingThePrefs()
    {
        Tap("ExitBtn");
        Assert.Equal(new[] { "ExitCanvas" }, Screens.Where(Shown));
        Tap("CancelExit");
        Assert.Equal(new[] { "StartMenu" }, Screens.Where(Shown));
        Engine.PressKey(KeyCode.Escape);
        Assert.Equal(new[] { "ExitCanvas" }, Screens.Where(Shown));
        Tap("CancelExit");

        Tap("PlayBtn");
        Tap("PauseBtn");
        Tap("ExitBtn");
        Assert.Equal(new[] { "ExitCanvas" }, Screens.Where(Shown));
        Tap("CancelExit");
        Assert.Equal(new[] { "PlayCanvas", "Pause" }, Screens.Where(Shown));
        Tap("HomeBtn");

        ScoreTwoAndLoseAllLives();
        Engine.PressKey(KeyCode.Escape);
        // Escape on GameOver opens the exit screen while the Fireworks canvas stays up, and Cancel
        // brings GameOver back.
        Assert.Equal(new[] { "ExitCanvas", "Fireworks" }, Screens.Where(Shown));
        Tap("CancelExit");
        Assert.Equal(new[] { "GameOver", "Fireworks" }, Screens.Where(Shown));
        Tap("HomeBtn");
        Tap("SettingsBtn");
        Tap("SFXCheck");
        Tap("SettingsBackBtn");
        Tap("ExitBtn");
        Tap("AcceptExit");
        Assert.True(Engine.HasQuit);

        // After AcceptExit quits, a fresh start reads the same prefs file, so the high score of 2
        // and the switched-off SFX survive.
        StartGame();
        Assert.Equal("High Score : 2", TextOf("HighScore"));
        Tap("SettingsBtn");
        Assert.True(Shown("SFXUnCheck"));
    }

    [Fact]
    public void TheLeaderBoardLoggedOutShowsTheLocalHighScore()
    {
        // Logged out, the board shows only the local high score, with no loading animation or
        // list. Escape leaves it for the start menu, and a second Escape opens the exit screen.
        PlayerPrefs.SetInt("HighScore", 7);
        Tap("LeaderBoardBtn");
        Assert.Equal(new[] { "LeaderBoard" }, Screens.Where(Shown));
        Assert.Equal("High Score : 7", TextOf("LeaderBoardHighScore"));
        Assert.False(Shown("LoadingAnimation"));
        Assert.False(Shown("ScrollView"));
        Tap("LeaderBoardBackBtn");
        Assert.Equal(new[] { "StartMenu" }, Screens.Where(Shown));

        Tap("LeaderBoardBtn");
        Engine.PressKey(KeyCode.Escape);
        Assert.Equal(new[] { "StartMenu" }, Screens.Where(Shown));
        Engine.PressKey(KeyCode.Escape);
        Assert.Equal(new[] { "ExitCanvas" }, Screens.Where(Shown));
    }

    [Fact]
    public void TappingThePointSpawnsItsEffectThereAndHidesIt()
    {
        Vector3 place = GameObject.Find("Point").transform.position;
        // The effect spawns at the Point's own position, and the Point itself is hidden.
        Tap("Point");
        Assert.False(Shown("Point"));
        Assert.Equal(place, GameObject.Find("PointEffect(Clone)").transform.position);
    }
}
