using UnityEngine;

/// <summary>
/// Counts three lives and runs the game-over sequence when they run out. Hearts are hidden from
/// Heart3 down, and Heart1 is only hidden inside gameOver.
/// </summary>
public class HeartManager : MonoBehaviour {

	/// <summary>
	/// These references are filled in Start by scene object name. Any that are not found stay null.
	/// </summary>
	// Use class instances
	private ScoreManager mScoreManager;
	private AdBanner mAdBanner;
	private FBInit mFBHolder;
	private DropManager mDropManager;
	private CanvasManager mCanvasManager;
	private PauseManager mPauseManager;
	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a key that was never set, so any positive score in a first
	/// game counts as a new record.
	/// </summary>
	private int mHighScore;
	private int mCurrentScore;

	// Used to hold references to each of the heart GameObjects contained in this scene
	private GameObject Heart1;
	private GameObject Heart2;
	private GameObject Heart3;

	// Used to contain the current number of lives the user has
	private int mLife = 3;

	// Use this for initialization
	void Start () {

		// Grab each of the heart GameObjects in this scene
		this.Heart1 = GameObject.Find ("Heart1");
		// GameObject.Find skips inactive objects, so all three hearts must be active when the
		// scene starts.
		this.Heart2 = GameObject.Find ("Heart2");
		this.Heart3 = GameObject.Find ("Heart3");

		// Get a reference to ScoreManager in the Scene
		GameObject currentScoreManager = GameObject.Find ("ScoreManager");

		// Check to make sure this class intstance is not null
		if (null != currentScoreManager) {

			// Grab the ScoreManager component of the ScoreManager object
			this.mScoreManager = currentScoreManager.GetComponent<ScoreManager>();

		} // End if

		// Grab the current HighScore stored
		this.mHighScore = PlayerPrefs.GetInt ("HighScore");

		// Get a reference to DropManager object, - A reference to a scene Object DropManager
		GameObject currentDropManager = GameObject.Find ("DropManager");

		// Check to make sure this class instance is not null
		if (null != currentDropManager) {

			// Grab the DropManager Component of the DropManager Scene Object - We store it in mDropManager so we can 
			// use it anywhere where we can see mDropManager
			this.mDropManager = currentDropManager.GetComponent<DropManager>();
			
		} // End if

		// Get a reference to the CanvasManager in the scene
		GameObject currentCanvasManager = GameObject.Find ("CanvasManager");

		// Check to make sure this instance is not null
		if (null != currentCanvasManager) {

			// Grab the CanvasManager Component store it in mCanvasManager variable to use within this scene
			this.mCanvasManager = currentCanvasManager.GetComponent<CanvasManager>();

		} // End if

		// Get a reference to PauseManager in scene
		GameObject currentPauseManager = GameObject.Find ("PauseManager");

		// Check to make sure this it not null
		if (null != currentPauseManager) {

			// Get a reference to PauseManager
			this.mPauseManager = currentPauseManager.GetComponent<PauseManager>();

		} // End if

		// Get a reference to AdBanner in the scene
		GameObject currentAdBanner = GameObject.Find ("AdBanner");

		// Check to make sure this instance is not null
		if (null != currentAdBanner) {

			// Grab the AdBanner Component, storing it in mAdBanner variable to call the methods in this class
			this.mAdBanner = currentAdBanner.GetComponent<AdBanner>();

		} // End if
	

		// Get a reference to FB_Init in the scene
		GameObject currentFBInit = GameObject.Find ("FB_Init");

		// Check to make sure this instance is not null
		if (null != currentFBInit) {

			// Grab the FB_Init Component, storing it in mFBHolder variable to call the methods in this class
			this.mFBHolder = currentFBInit.GetComponent<FBInit>();

		} // End if
	} // End function start
	
	// This function takes one life from the player
	public void takeLife () {

		// Take one life from the player
		this.mLife-- ;

		// If the mLife variable equals 2
		if (this.mLife == 2) {

			// Deactivate(hide) Heart3 from the Scene
			this.Heart3.SetActive (false);

		// If the mLife variable equals 1
		} else if (this.mLife == 1) {

			// Deactivate(hide) Heart2 from the Scene
			this.Heart2.SetActive (false);

		// If the mLife variable equals 0
		} else if (this.mLife == 0) {

			// Initiate the game over sequence
			this.gameOver();
		}

	} // End function takeLife

	// This function gives the user 3 lives again 
	public void resetLives () {

		// Give the user back their 3 lives
		this.mLife = 3;

		// Reactivate each of the hearts
		this.Heart1.SetActive(true);
		// gameOver calls this right after hiding Heart1, so mLife is 3 and all hearts show again
		// before the next round.
		this.Heart2.SetActive(true);
		this.Heart3.SetActive(true);

	} // End function resetLives

	// This function is used to set the high score, activate game scene, and to load the start menu
	public void gameOver () {

		// Hide any hearts still shown
		this.Heart1.SetActive (false);

		// Reset the lives
		this.resetLives();

		// Grab the current score
		this.mCurrentScore = this.mScoreManager.getScore ();

		// Grab the stored HighScore
		this.mHighScore = PlayerPrefs.GetInt("HighScore");

		// Update the HighScore
		if (this.mCurrentScore > this.mHighScore) {

			// Show Fireworks
			this.mCanvasManager.showFireworks();

			// Start HighScore by updating store HighScore with new one!
			PlayerPrefs.SetInt ("HighScore", this.mCurrentScore);

			// Check if we are logged in
			if (Facebook.Unity.FB.IsLoggedIn) {

				// Only a new high score is posted, and only while signed in to Facebook. The local
				// PlayerPrefs value is written first either way.
				this.mFBHolder.setScore(mCurrentScore);

			} // End if

		} // End if

		// Stop the dropper
		this.mDropManager.stopSpawner();

		// Destroy all balls
		this.mDropManager.destroyBalls();

		// Set PauseManagers pauseAbility to false
		this.mPauseManager.setPauseAbility(false);

		// Hide the PlayCanvas
		this.mCanvasManager.hidePlayCanvase();

		// Show the GameOverCanvas
		this.mCanvasManager.showGameOverCanvas();

		// Set the IsOnGameOverCanvas variable in the CanvasManager Component to true
		this.mCanvasManager.setIsOnGameOverCanvas(true);

		// Hide the banner
		this.mAdBanner.hideBanner();

		// Display Interstitial Ad
		this.mAdBanner.showInterstitial();

	} // End function gameOveR

} // End HeartManager
