// The scene host's scene: Unity would load it from the editor's scene file; here it is built in
// code, in scene order, which is Start and Update order. The tests load the same scene.
using System;
using System.Collections.Generic;
using System.Linq;
using Facebook.Unity.Example;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the scene as plain GameObjects from the row table, then sets by hand the positions,
/// prefab references and button listeners that no row can express.
/// </summary>
public static class GameScene
{
    // Each row: "Parent/Name" (or "Name" for a root), then its components.
    private static readonly (string path, Type[] components)[] Rows =
    {
        ("Cam", new[] { typeof(Camera), typeof(CameraShake) }),
        ("SettingsManager", new[] { typeof(SettingsManager) }),
        ("ScoreManager", new[] { typeof(ScoreManager) }),
        ("HeartManager", new[] { typeof(HeartManager) }),
        ("PauseManager", new[] { typeof(PauseManager) }),
        ("DropManager", new[] { typeof(DropManager) }),
        ("StartAudio", new[] { typeof(AudioSource), typeof(StartAudio) }),
        ("PlayAudio", new[] { typeof(AudioSource), typeof(PlayAudio) }),
        ("BallSound", new[] { typeof(AudioSource), typeof(BallSound) }),
        ("FB_Sound", new[] { typeof(AudioSource), typeof(FB_Sound) }),
        ("Fireworks", new[] { typeof(AudioSource), typeof(FireworksManager) }),
        ("AdBanner", new[] { typeof(AdBanner) }),
        ("FB_Init", new[] { typeof(FBInit) }),
        ("FriendsManager", new[] { typeof(FriendsManager) }),
        ("ReminderNotificationManager", new[] { typeof(ReminderNotificationManager) }),
        ("Drop1", new[] { typeof(Spawner) }),
        ("Drop2", new[] { typeof(Spawner) }),
        ("Drop3", new[] { typeof(Spawner) }),
        ("DropFb1", new[] { typeof(Spawner) }),
        ("DropFb2", new[] { typeof(Spawner) }),
        ("DropFb3", new[] { typeof(Spawner) }),
        ("Death", new[] { typeof(BoxCollider), typeof(Death) }),
        ("Point", new[] { typeof(Point) }),
        ("StartMenu", new Type[0]),
        ("StartMenu/PlayBtn", new[] { typeof(PlayBtn) }),
        ("StartMenu/LeaderBoardBtn", new[] { typeof(LeaderBoardBtn) }),
        ("StartMenu/SettingsBtn", new[] { typeof(SettingsBtn) }),
        ("StartMenu/ExitBtn", new[] { typeof(Exit) }),
        ("StartMenu/HighScore", new[] { typeof(Text), typeof(HighScore) }),
        ("StartMenu/FBLoginBtn", new[] { typeof(Button) }),
        ("StartMenu/StartMenuFBRenderer", new[] { typeof(StartMenuFBRenderer) }),
        ("StartMenuFBRenderer/FBAvatar", new[] { typeof(RawImage) }),
        ("StartMenuFBRenderer/FBUserName", new[] { typeof(Text) }),
        ("PlayCanvas", new Type[0]),
        ("PlayCanvas/Score", new[] { typeof(Text), typeof(Score) }),
        ("PlayCanvas/Heart1", new Type[0]),
        ("PlayCanvas/Heart2", new Type[0]),
        ("PlayCanvas/Heart3", new Type[0]),
        ("PlayCanvas/PauseBtn", new[] { typeof(PauseBtn) }),
        ("Pause", new Type[0]),
        ("Pause/ResumeBtn", new[] { typeof(ResumeBtn) }),
        ("Pause/RestartBtn", new[] { typeof(RestartBtn) }),
        ("Pause/HomeBtn", new[] { typeof(HomeBtn), typeof(Button) }),
        ("Pause/SettingsBtn", new[] { typeof(SettingsBtn) }),
        ("Pause/ExitBtn", new[] { typeof(Exit) }),
        ("GameOver", new Type[0]),
        ("GameOver/FBGameOver", new Type[0]),
        ("GameOver/RestartBtn", new[] { typeof(RestartBtn) }),
        ("GameOver/HomeBtn", new[] { typeof(HomeBtn), typeof(Button) }),
        ("GameOver/ExitBtn", new[] { typeof(Exit) }),
        ("ExitCanvas", new Type[0]),
        ("ExitCanvas/AcceptExit", new[] { typeof(AcceptExit) }),
        ("ExitCanvas/CancelExit", new[] { typeof(CancelExit) }),
        ("SettingsCanvas", new Type[0]),
        ("SettingsCanvas/SFXCheck", new[] { typeof(Button) }),
        ("SettingsCanvas/SFXUnCheck", new[] { typeof(Button) }),
        ("SettingsCanvas/MusicCheck", new[] { typeof(Button) }),
        ("SettingsCanvas/MusicUnCheck", new[] { typeof(Button) }),
        ("SettingsCanvas/SettingsBackBtn", new[] { typeof(SettingsBackBtn) }),
        ("LeaderBoard", new Type[0]),
        ("LeaderBoard/LeaderBoardHighScore", new[] { typeof(Text), typeof(HighScore) }),
        ("LeaderBoard/ScrollView", new Type[0]),
        ("LeaderBoard/LoadingAnimation", new Type[0]),
        ("LeaderBoard/LeaderBoardBackBtn", new[] { typeof(LeaderBoardBackBtn) }),
        ("ErrorCanvas", new Type[0]),
        ("AppEvents", new[] { typeof(AppEvents) }),
        ("AppLinks", new[] { typeof(AppLinks) }),
        ("CanvasManager", new[] { typeof(CanvasManager) }),
    };

    /// <summary>
    /// Program calls this before its first Engine.Step, so every reference and listener set below
    /// is in place before that first frame runs.
    /// </summary>
    public static void Load()
    {
        // Prefabs sit under an inactive root, so they are neither found nor updated.
        var prefabs = new GameObject("Prefabs");
        prefabs.SetActive(false);
        GameObject ball = Make("Ball", prefabs, typeof(Rigidbody), typeof(BoxCollider), typeof(BallCollector));
        ball.tag = "Player";
        GameObject fireball = Make("Fireball", prefabs, typeof(Rigidbody), typeof(BoxCollider), typeof(Fireball));
        fireball.tag = "Enemy";
        // FBInit.DealWithScores makes one copy of this per leaderboard score and writes the name
        // and score into its Text; it reaches the prefab through FriendsManager.friendEntryPrefab,
        // set below.
        GameObject friendEntry = Make("FriendEntry", prefabs, typeof(Text));
        // Handed to Point as its Effect below.
        GameObject pointEffect = Make("PointEffect", prefabs, typeof(ParticleSystem));

        // Keyed by the last path segment only, so a parent can be looked up by its bare name;
        // where two rows share a name, as Pause/RestartBtn and GameOver/RestartBtn do, the later
        // row replaces the earlier in the map, and nothing below looks up a shared name.
        var made = new Dictionary<string, GameObject>();
        foreach ((string path, Type[] components) in Rows)
        {
            string[] parts = path.Split('/');
            // Only the first segment names the parent, and that row must come earlier in the table
            // or the lookup throws KeyNotFoundException; for StartMenuFBRenderer/FBAvatar the
            // parent is the StartMenuFBRenderer object made under StartMenu, so FBAvatar ends two
            // levels below StartMenu.
            GameObject created = Make(parts.Last(), parts.Length > 1 ? made[parts[0]] : null, components);
            made[parts.Last()] = created;
            // Wired here, row by row, because both HomeBtn objects need their listener and the map
            // above keeps only the GameOver one.
            HomeBtn home = created.GetComponent<HomeBtn>();
            if (home != null)
                created.GetComponent<Button>().onClick.AddListener(home.onHomeBtnClick);
        }

        // Camera.main returns the camera of the first active object with this tag, so this tag is
        // what makes Cam the main camera.
        made["Cam"].tag = "MainCamera";
        made["Cam"].transform.position = new Vector3(0f, 1f, -10f);
        made["FriendsManager"].GetComponent<FriendsManager>().friendEntryPrefab = friendEntry;
        // The two arrays pair by index: Drop1 gets a spawnDelay of 1 and DropFb3 one of 4.5.
        string[] drops = { "Drop1", "Drop2", "Drop3", "DropFb1", "DropFb2", "DropFb3" };
        float[] delays = { 1f, 2f, 3f, 2.5f, 3.5f, 4.5f };
        for (int i = 0; i < drops.Length; i++)
        {
            // x = -5 + 2i spreads the six spawners over x -5, -3, -1, 1, 3 and 5, all at height 6.
            made[drops[i]].transform.position = new Vector3(-5f + 2f * i, 6f, 0f);
            Spawner spawner = made[drops[i]].GetComponent<Spawner>();
            // Indices 0 to 2 are the Drop rows and get the Player-tagged ball; 3 to 5 are the
            // DropFb rows and get the Enemy-tagged fireball.
            spawner.enemies = new[] { i < 3 ? ball : fireball };
            spawner.spawnDelay = delays[i];
        }
        made["Death"].transform.position = new Vector3(0f, -5f, 0f);
        // Centred at x 0 and 20 units wide, the trigger spans x -10 to 10, beneath all six spawner
        // columns.
        BoxCollider death = made["Death"].GetComponent<BoxCollider>();
        death.isTrigger = true;
        death.size = new Vector3(20f, 1f, 2f);
        made["Point"].transform.position = new Vector3(3f, -2f, 0f);
        made["Point"].GetComponent<Point>().Effect = pointEffect;
        // The renderer gets the avatar's GameObject, its own child under the StartMenuFBRenderer
        // row.
        made["StartMenuFBRenderer"].GetComponent<StartMenuFBRenderer>().FBAvatar = made["FBAvatar"];

        // FBLoginBtn and the four settings toggles have a bare Button row, so their click handlers
        // are attached here, on the single FBInit and CanvasManager instances.
        FBInit fbInit = made["FB_Init"].GetComponent<FBInit>();
        made["FBLoginBtn"].GetComponent<Button>().onClick.AddListener(fbInit.login);
        CanvasManager canvasManager = made["CanvasManager"].GetComponent<CanvasManager>();
        made["SFXCheck"].GetComponent<Button>().onClick.AddListener(canvasManager.SFXCheckBtnClick);
        made["SFXUnCheck"].GetComponent<Button>().onClick.AddListener(canvasManager.SFXUnCheckBtnClick);
        made["MusicCheck"].GetComponent<Button>().onClick.AddListener(canvasManager.MusicCheckBtnClick);
        made["MusicUnCheck"].GetComponent<Button>().onClick.AddListener(canvasManager.MusicUnCheckBtnClick);
    }

    /// <summary>
    /// Creates one GameObject, parents it when a parent is given, and adds the components in order;
    /// a null parent leaves it a root.
    /// </summary>
    private static GameObject Make(string name, GameObject parent, params Type[] components)
    {
        var gameObject = new GameObject(name);
        if (parent != null)
            gameObject.transform.SetParent(parent.transform);
        // Added in the row's order, so each AudioSource row gets its AudioSource before the script
        // that plays it.
        foreach (Type type in components)
            gameObject.AddComponent(type);
        return gameObject;
    }
}
