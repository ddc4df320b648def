using UnityEngine;

/// <summary>
/// One script serves two Home buttons. The game-over path runs when IsOnGameOverCanvas is true and
/// pause ability is false. The pause-menu path runs when the reverse holds, and any other
/// combination does nothing.
/// </summary>
public class HomeBtn : MonoBehaviour {

	// Attach CanvasManager to this component to get access to CanvasManager methods
	private CanvasManager mCanvasManager;
	private ScoreManager mScoreManager;
	private HeartManager mHeartManager;
	private PauseManager mPauseManager;
	private DropManager mDropManager;
	private StartAudio mStartAudio;
	private PlayAudio mPlayAudio;
	private AdBanner mAdBanner;

	// Use this for initialization
	void Start () {

		// Get a reference to CanvasManager in the scene
		GameObject currentCanvasManager = GameObject.Find ("CanvasManager");

		// Check to make sure this object is not null
		if (null != currentCanvasManager) {

			// Grab the CanvasManager Component store it in mCanvasManager variable to use in HomeBtn within this scene
			this.mCanvasManager = currentCanvasManager.GetComponent<CanvasManager>();

		} // End if

		// Get a reference to PlayAudio in the scene
		GameObject currentPlayAudio = GameObject.Find ("PlayAudio");

		// Check to make sure this object is not null
		if (null != currentPlayAudio) {

			// Grab the PlayAudio Component store it in mPlayAudio variable to use in HomeBtn within this scene
			this.mPlayAudio = currentPlayAudio.GetComponent<PlayAudio>();

		} // End if

		// Get a reference to StartAudio in the scene
		GameObject currentStartAudio = GameObject.Find ("StartAudio");

		// Check to make sure this object is not null
		if (null != currentStartAudio) {

			// Grab the StartAudio Component store it in mStartAudio variable to use in HomeBtn within this scene
			this.mStartAudio = currentStartAudio.GetComponent<StartAudio>();

		} // End if

		// Get a reference to ScoreManager in scene
		GameObject currentScoreManager = GameObject.Find ("ScoreManager");

		// Check to make sure this it not null
		if (null != currentScoreManager) {

			// Grab the scoreManager Component of the ScoreManager in this scene
			this.mScoreManager = currentScoreManager.GetComponent<ScoreManager>();

		} // End if

		// Get a reference to HeartManager in scene
		GameObject currentHeartManager = GameObject.Find ("HeartManager");

		// Check to make sure this it not null
		if (null != currentHeartManager) {

			// Grab the HeartManager Component of the HeartManager in this scene
			this.mHeartManager = currentHeartManager.GetComponent<HeartManager>();

		} // End if

		// Get a reference to PauseManager in scene
		GameObject currentPauseManager = GameObject.Find ("PauseManager");

		// Check to make sure this it not null
		if (null != currentPauseManager) {

			// Get a reference to PauseManager
			this.mPauseManager = currentPauseManager.GetComponent<PauseManager>();

		} // End if

		// Get a reference to DropManager in scene
		GameObject currentDropManager = GameObject.Find ("DropManager");

		// Check to make sure this it not null
		if (null != currentDropManager) {

			// Get a reference to DropManager
			this.mDropManager = currentDropManager.GetComponent<DropManager>();

		} // End if

		// Get a reference to AdBanner in the scene
		GameObject currentAdBanner = GameObject.Find ("AdBanner");
		
		// Check to make sure this instance is not null
		if (null != currentAdBanner) {
			
			// Grab the AdBanner Component, storing it in mAdBanner variable to call the methods in this class
			this.mAdBanner = currentAdBanner.GetComponent<AdBanner>();
			
		} // End if

	} // End function Start
	
	// This function is called when user clicks this HomeBtn
	/// <summary>
	/// The pause path calls resumeGame first, so Time.timeScale is back to 1. Otherwise it would
	/// stay at 0 into the next round.
	/// Only the pause path stops the spawner and destroys the balls, because gameOver has not run
	/// there. On the game-over path gameOver has already done this.
	/// Score is reset on both paths, so a new round always starts from zero with three lives.
	/// The banner was already hidden by gameOver, so only the pause path hides it. Pause ability is
	/// set back to false last, so Escape on the start menu opens the exit canvas instead of
	/// pausing.
	/// </summary>
	public void onHomeBtnClick () {

		// Check what navigation we are currently in - We do this for multi-navigation functionality, because we use the same
		// Home button for one button component for the GameOverCanvas, and another Home button component for the Pause Menu

		// If we are in the GameOverCavnas
		if (this.mCanvasManager.getIsOnGameOverCanvas() == true && this.mPauseManager.getPauseAbility() == false) {

			// Hide the GameOverCanvas
			this.mCanvasManager.hideGameOverCanvas();

			// Hide Fireworks
			this.mCanvasManager.hideFireworks();

			// Stop the PlayAudio
			this.mPlayAudio.stopAudio ();

			// Show the StartMenu
			this.mCanvasManager.showStartMenu();

			// Show StartAudio
			this.mStartAudio.playAudio ();

			// Set the IsOnStartMenu variable in the CanvasManager Component to true
			this.mCanvasManager.setIsOnStartMenu(true);

			// Set the IsOnGameOverCanvas variable in the CanvasManager Component to false
			this.mCanvasManager.setIsOnGameOverCanvas(false);

			// Reset Score
			this.mScoreManager.resetScore();

			// Reset Lives
			this.mHeartManager.resetLives();

		// If we are in the PauseMenu
		} else if (this.mCanvasManager.getIsOnGameOverCanvas() == false && this.mPauseManager.getPauseAbility() == true) {

			// Unpause Game
			this.mPauseManager.resumeGame();

			// Hide PlayCanvas
			this.mCanvasManager.hidePlayCanvase();

			// Stop DropSpawner
			this.mDropManager.stopSpawner();

			// Destroy Both Balls
			this.mDropManager.destroyBalls();

			// Reset Score
			this.mScoreManager.resetScore();

			// Reset Lives
			this.mHeartManager.resetLives();

			// Hide the banner
			this.mAdBanner.hideBanner();

			// Stop the PlayAudio
			this.mPlayAudio.stopAudio ();

			// Show StartMenu
			this.mCanvasManager.showStartMenu();

			// Show Start audio
			this.mStartAudio.playAudio ();

			// Set the IsOnStartMenu variable in the CanvasManager Component to true
			this.mCanvasManager.setIsOnStartMenu(true);

			// Set back the pauseAbility to false
			this.mPauseManager.setPauseAbility(false);

		} // End else if

	} // End function onHomeBtnClick

} // End script HomeBtn
