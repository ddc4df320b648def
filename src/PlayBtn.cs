using UnityEngine;

/// <summary>
/// This class is responsible for cancelling menu layers and 
/// activating the start of the game
/// </summary>
public class PlayBtn : MonoBehaviour {

	// Attach CanvasManager to this component to get access to CanvasManager methods
	private CanvasManager mCanvasManager;
	private DropManager mDropManager;
	private PlayAudio mPlayAudio;
	private StartAudio mStartAudio;
	private PauseManager mPauseManager;
	private AdBanner mAdBanner;

	// Use this for initialization
	void Start () {
	
		// Get a reference to CanvasManager in the scene
		GameObject currentCanvasManager = GameObject.Find ("CanvasManager");

		// Check to make sure this object is not null
		if (null != currentCanvasManager) {

			// Grab the CanvasManager Component store it in mCanvasManager variable to use in PlayBtn within this scene
			this.mCanvasManager = currentCanvasManager.GetComponent<CanvasManager>();

		} // End if

		// Get a reference to DropManager in the scene
		GameObject currentDropManager = GameObject.Find ("DropManager");

		// Check to make sure this object is not null
		if (null != currentDropManager) {

			// Grab the DropManager Component store it in mDropManager variable to use in PlayBtn within this scene
			this.mDropManager = currentDropManager.GetComponent<DropManager>();

		} // End if

		// Get a reference to PlayAudio in the scene
		GameObject currentPlayAudio = GameObject.Find ("PlayAudio");
		
		// Check to make sure this object is not null
		if (null != currentPlayAudio) {
			
			// Grab the PlayAudio Component store it in mPlayAudio variable to use in PlayBtn within this scene
			this.mPlayAudio = currentPlayAudio.GetComponent<PlayAudio>();
			
		} // End if

		// Get a reference to StartAudio in the scene
		GameObject currentStartAudio = GameObject.Find ("StartAudio");
		
		// Check to make sure this object is not null
		if (null != currentStartAudio) {
			
			// Grab the StartAudio Component store it in mStartAudio variable to use in PlayBtn within this scene
			this.mStartAudio = currentStartAudio.GetComponent<StartAudio>();
			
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

	} // End function Start

	// This method gets called when this button is clicked
	/// <summary>
	/// On tap the menus swap first. Start music stops before play music starts, and then the
	/// spawner begins.
	/// IsOnStartMenu is cleared so that Escape after game over takes the exit canvas branch.
	/// Setting pause ability true switches Escape from menu navigation to pause toggling.
	/// The banner is shown only during play. gameOver and the Home button hide it again.
	/// </summary>
	void OnMouseDown () {

		// Hide the start menu layer
		this.mCanvasManager.hideStartMenu();

		// Show the play canvas
		this.mCanvasManager.showPlayCanvas();

		// Stop the StartAudio
		this.mStartAudio.stopAudio ();

		// Play the PlayAudio
		this.mPlayAudio.playAudio ();

		// Start spawning drops when the PlayBtn is clicked/touched
		this.mDropManager.startSpawner();

		// Set PauseManager pauseAbility to true
		this.mPauseManager.setPauseAbility(true);

		// Set the IsOnStartMenu variable in the CanvasManager Component to false
		this.mCanvasManager.setIsOnStartMenu(false);

		// Show the banner
		this.mAdBanner.showBanner();

	} // End function onMouseDown

} // End script
