/*
 * Drives the Facebook side of the scene through a Graph JSON file written to the path SceneTest
 * exports as FB_GRAPH, then taps buttons, steps the engine and reads the screens, texts and
 * console log. Failures come from editing or deleting that file before the step that reads it.
 * LogIn writes the full Graph, taps the login button and runs 0.1 s, and four of the six tests
 * start with it.
 */
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using Facebook.Unity.Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The Facebook jobs, against the Graph file that FB_GRAPH names.</summary>
public class FacebookTests : SceneTest
{
    /// <summary>
    /// User 1 is "me" and has the full profile that the first test expects to see passed on, while
    /// users 2 and 3 have only part of one and are the only ones with scores. The expected lists
    /// put 30 ahead of 4, the reverse of the scores object's order, so entries come out highest
    /// score first.
    /// </summary>
    private const string Graph = @"{""app_id"": ""1234567890"", ""me"": ""1"", ""app_link"": ""https://example.com/app"",
        ""users"": {""1"": {""name"": ""Ann Lee"", ""first_name"": ""Ann"", ""last_name"": ""Lee"", ""email"": ""ann@example.com"", ""birthday"": ""01/02/1990""},
                    ""2"": {""name"": ""Bob Ray"", ""first_name"": ""Bob""}, ""3"": {""name"": ""Cy Dunn""}},
        ""scores"": {""3"": 4, ""2"": 30}}";

    private static readonly string[] Screens = { "StartMenu", "PlayCanvas", "GameOver", "LeaderBoard", "ErrorCanvas" };

    private void LogIn()
    {
        File.WriteAllText(graphPath, Graph);
        Tap("FBLoginBtn");
        Engine.Run(0.1f);
    }

    /// <summary>
    /// Reads the Text of each ScrollView child in child order, so the asserts check both which
    /// entries exist and their order.
    /// </summary>
    private static string[] Entries()
    {
        Transform list = GameObject.Find("ScrollView").transform;
        return Enumerable.Range(0, list.childCount).Select(i => list.GetChild(i).GetComponent<Text>().text).ToArray();
    }

    [Fact]
    public void LoggingInGreetsThePlayerAndHandsTheProfileToTheCustomerDatabase()
    {
        LogIn();

        Assert.Equal("Hey, Ann", TextOf("FBUserName"));
        Assert.Null(Get<RawImage>("FBAvatar").texture);
        Assert.Contains("com.lorroza.customerdatabaseupdater.DatabaseUpdater.updateCustomerDatabase(Ann, Lee, Ann Lee, ann@example.com, 01/02/1990, com.unity3d.player.UnityPlayer.currentActivity.getApplicationContext())", log.ToString());
    }

    [Fact]
    public void AFailedLoginShowsTheErrorCanvasOverTheStartMenuEvenAfterTheLeaderBoard()
    {
        // Cutting the "me" entry, comma included, keeps the JSON valid but leaves no logged-in
        // user. Visiting the leaderboard and leaving it first checks that the error still hands
        // back to the start menu afterwards.
        File.WriteAllText(graphPath, Graph.Replace(@"""me"": ""1"",", ""));
        Tap("LeaderBoardBtn");
        Engine.PressKey(KeyCode.Escape);
        Tap("FBLoginBtn");
        Engine.Step();
        Assert.Equal(new[] { "ErrorCanvas" }, Screens.Where(Shown));
        Assert.False(Facebook.Unity.FB.IsLoggedIn);

        Engine.PressKey(KeyCode.Escape);
        Assert.Equal(new[] { "StartMenu" }, Screens.Where(Shown));
    }

    [Fact]
    public void TheLeaderBoardLoggedInListsTheScoresOnceAndFallsBackOnAnError()
    {
        LogIn();
        Tap("LeaderBoardBtn");
        Assert.True(Shown("LoadingAnimation"));
        Engine.Step();
        Assert.False(Shown("LoadingAnimation"));
        Assert.Equal(new[] { "Bob Ray : 30", "Cy Dunn : 4" }, Entries());

        // A second visit must show the same two entries, not add them again to the list built the
        // first time.
        Tap("LeaderBoardBackBtn");
        Tap("LeaderBoardBtn");
        Engine.Step();
        Assert.Equal(new[] { "Bob Ray : 30", "Cy Dunn : 4" }, Entries());

        Tap("LeaderBoardBackBtn");
        // With the file gone the request fails, and after Escape the board falls back to the local
        // high score with the list hidden.
        File.Delete(graphPath);
        Tap("LeaderBoardBtn");
        Engine.Step();
        Assert.Equal(new[] { "ErrorCanvas" }, Screens.Where(Shown));
        Engine.PressKey(KeyCode.Escape);
        Assert.Equal(new[] { "LeaderBoard" }, Screens.Where(Shown));
        Assert.True(Shown("LeaderBoardHighScore"));
        Assert.False(Shown("ScrollView"));
    }

    [Fact]
    public void ANewRecordIsPostedAndListedWithTheFacebookPartOfGameOver()
    {
        LogIn();
        ScoreTwoAndLoseAllLives();
        Engine.Step();
        Assert.True(Shown("FBGameOver"));
        Assert.Equal(2, (int)JsonNode.Parse(File.ReadAllText(graphPath))["scores"]["1"]);

        Tap("HomeBtn");
        Tap("LeaderBoardBtn");
        Engine.Step();
        Assert.Equal(new[] { "Bob Ray : 30", "Cy Dunn : 4", "Ann Lee : 2" }, Entries());
    }

    [Fact]
    public void AFailedPostShowsTheErrorCanvasOverGameOver()
    {
        LogIn();
        File.Delete(graphPath);
        ScoreTwoAndLoseAllLives();
        Engine.Step();
        Assert.Equal(new[] { "ErrorCanvas" }, Screens.Where(Shown));
        Engine.PressKey(KeyCode.Escape);
        Assert.Equal(new[] { "GameOver" }, Screens.Where(Shown));
    }

    [Fact]
    public void TheExampleMenusLogTheAppEventAndTheAppLinks()
    {
        File.WriteAllText(graphPath, Graph);
        Engine.ClickGui("Log FB App Event");
        Assert.Equal("Logged FB.AppEvent", Get<MenuBase>("AppEvents").Status);
        Assert.Contains("FB.LogAppEvent: fb_mobile_achievement_unlocked fb_description=Clicked 'Log AppEvent' button", log.ToString());
        Assert.Contains("https://www.facebook.com/analytics/1234567890", log.ToString());

        Engine.ClickGui("Get App Link");
        Engine.ClickGui("Fetch Deferred App Link");
        Engine.Step();
        // Get App Link and Fetch Deferred App Link each log the app_link URL on a line of its own,
        // so that line appears exactly twice.
        Assert.Equal(2, log.ToString().Split('\n').Count(line => line.Trim() == @"{""url"":""https://example.com/app""}"));
    }
}
