using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Facebook.Unity;

/// <summary>
/// Initialises the Facebook SDK, logs the player in from the start menu, and posts and lists the
/// leaderboard scores. Answers arrive asynchronously and are parsed with MiniJSON.
/// </summary>
public class FBInit : MonoBehaviour {

	// References filled in Start by scene object name
	private CanvasManager mCanvasManager;
	private FriendsManager mFriendsManager;
	private StartMenuFBRenderer mStartMenuFBRenderer;
	private GameObject mStartMenuFBRendererObject;
	/// <summary>
	/// The leaderboard's list. It is found in Start, before CanvasManager hides the leaderboard.
	/// </summary>
	private GameObject mScrollView;

	// Initialise the SDK before any Start asks whether we are logged in
	void Awake () {
		FB.Init ();
	}

	// Use this for initialization
	void Start () {

		// Get a reference to CanvasManager in the scene
		GameObject currentCanvasManager = GameObject.Find ("CanvasManager");
		if (null != currentCanvasManager) {
			this.mCanvasManager = currentCanvasManager.GetComponent<CanvasManager>();
		} // End if

		// Get a reference to FriendsManager in the scene
		GameObject currentFriendsManager = GameObject.Find ("FriendsManager");
		if (null != currentFriendsManager) {
			this.mFriendsManager = currentFriendsManager.GetComponent<FriendsManager>();
		} // End if

		// Get a reference to StartMenuFBRenderer in the scene
		this.mStartMenuFBRendererObject = GameObject.Find ("StartMenuFBRenderer");
		if (null != this.mStartMenuFBRendererObject) {
			this.mStartMenuFBRenderer = this.mStartMenuFBRendererObject.GetComponent<StartMenuFBRenderer>();
		} // End if

		this.mScrollView = GameObject.Find ("ScrollView");

	} // End function Start

	// Called by the start menu's FBLoginBtn
	public void login () {
		List<string> permissions = new List<string> () { "public_profile", "email", "user_birthday", "user_friends" };
		FB.LogInWithReadPermissions (permissions, DealWithLogin);
	} // End function login

	private void DealWithLogin (ILoginResult result) {

		// A failed or cancelled login shows the error canvas over the current screen
		if (!FB.IsLoggedIn) {
			Debug.LogError ("Facebook login failed: " + result.Error);
			this.mCanvasManager.showErrorCanvas ();
			return;
		} // End if

		FB.API ("/me?fields=first_name,last_name,name,email,birthday", HttpMethod.GET, DealWithUserInformation);

		// Reactivating the greeting runs its OnEnable, which greets the user who has just logged in
		this.mStartMenuFBRenderer.setUserAvatarSuccess (false);
		this.mStartMenuFBRendererObject.SetActive (false);
		this.mStartMenuFBRendererObject.SetActive (true);

	} // End function DealWithLogin

	private void DealWithUserInformation (IGraphResult result) {
		if (result.Error != null) {
			Debug.LogError ("Error Loading FB Profile!" + result.Error);
			return;
		} // End if

		IDictionary profile = MiniJSON.Json.Deserialize (result.RawResult) as IDictionary;
		MarketingManager.sendUserInformation (profile["first_name"] as string, profile["last_name"] as string, profile["name"] as string, profile["email"] as string, profile["birthday"] as string);
	} // End function DealWithUserInformation

	// Called by CanvasManager when the leaderboard opens while logged in
	public void queryScores () {
		this.mCanvasManager.showLoadingAnimation ();
		FB.API ("/app/scores?fields=score,user.limit(30)", HttpMethod.GET, DealWithScores);
	} // End function queryScores

	private void DealWithScores (IGraphResult result) {
		this.mCanvasManager.hideLoadingAnimation ();
		if (result.Error != null) {
			Debug.LogError ("Error Loading FB Scores!" + result.Error);
			this.mCanvasManager.showErrorCanvas ();
			return;
		} // End if

		// Replace the previous entries; Destroy takes effect at the end of the frame
		for (int i = 0; i < this.mScrollView.transform.childCount; i++) {
			Destroy (this.mScrollView.transform.GetChild (i).gameObject);
		} // End for

		IDictionary answer = MiniJSON.Json.Deserialize (result.RawResult) as IDictionary;
		foreach (object item in (List<object>) answer["data"]) {
			IDictionary entry = item as IDictionary;
			IDictionary user = entry["user"] as IDictionary;
			GameObject friendEntry = Instantiate (this.mFriendsManager.friendEntryPrefab);
			friendEntry.transform.SetParent (this.mScrollView.transform);
			friendEntry.GetComponent<Text> ().text = user["name"] + " : " + entry["score"];
		} // End foreach
	} // End function DealWithScores

	// Called by HeartManager when a new high score is reached while logged in
	public void setScore (int score) {
		Dictionary<string, string> scoreData = new Dictionary<string, string> () { { "score", score.ToString () } };
		FB.API ("/me/scores", HttpMethod.POST, delegate (IGraphResult result) {
			if (result.Error != null) {
				Debug.LogError ("Error Posting FB Score!" + result.Error);
				this.mCanvasManager.showErrorCanvas ();
			} // End if
		}, scoreData);
	} // End function setScore

} // End class
