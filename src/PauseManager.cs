using UnityEngine;

/// <summary>
/// Escape toggles pause during play, when pause ability is true. Otherwise, unless settings are
/// open, it steps back through the menus. Start menu and game over go to the exit canvas, the
/// leaderboard goes to the start menu, and an error canvas is closed. Branch order matters: the
/// start menu branch excludes the leaderboard because IsOnStartMenu stays true there, and an open
/// error canvas blocks every other branch. Pausing sets Time.timeScale to 0, which stops physics
/// and the falling fireballs. Pause ability starts false, PlayBtn sets it true, and gameOver and
/// HomeBtn clear it.
/// </summary>
public class PauseManager : MonoBehaviour {

	// Variable to store whether the pause button is clickable
	private bool pauseAbility;

	// Store if we are paused or not
	private bool isPaused;

	// Attach CanvasManager
	private CanvasManager mCanvasManager;

	// Attach SettingsManager
	// Used to access methods in the SettingsManager component
	// For example: user is on keyboard settings, we cannot press esc for pause management
	private SettingsManager mSettingsManager;

	// Get a reference to the PauseGameBtn
	private GameObject mPauseBtn;

	// Use this for initialization
	void Start () {

		// Get a reference to PauseBtn
		this.mPauseBtn = GameObject.Find ("PauseBtn");

		// Get a reference to CanvasManager in scene
		GameObject currentCanvasManager = GameObject.Find ("CanvasManager");

		// Check to make sure this is not null
		if (null != currentCanvasManager) {

			// Get a reference to CanvasManager
			this.mCanvasManager = currentCanvasManager.GetComponent<CanvasManager>();

		} // End if

		// Get a reference to SettingsManager in scene
		GameObject currentSettingsManager = GameObject.Find ("SettingsManager");

		// Check to make sure this is not null
		if (null != currentSettingsManager) {
			
			// Get a reference to SettingsManager
			this.mSettingsManager = currentSettingsManager.GetComponent<SettingsManager>();
			
		} // End if


		// We aren't paused at the start
		this.isPaused = false;

		// Pause ability set to false
		this.pauseAbility = false;

	} // End function Start
	
	// Update is called once per frame
	void Update () {

		// Create a keyboard listener for pausing/resuming the game
		if (Input.GetKeyDown (KeyCode.Escape)) {

			// If the game is playable
			if (pauseAbility) {

				// Check if the game is paused
				// If it is not paused
				if (this.isPaused == false) {

					// Pause the game
					this.pauseGame();

				// If the game is paused
				} else if (this.isPaused == true) {

					// Resume the game
					this.resumeGame();

				} // End inner if

			// If the game is not playable
			} else if (this.pauseAbility == false && !this.mSettingsManager.getIsOnSettings()) {

				// Check if LeaderBoard is shown too  
				if (this.mCanvasManager.getIsOnStartMenu() == true && this.mCanvasManager.getIsLeaderBoardShown() == false && this.mCanvasManager.getIsErrorCanvasShown() == false) {
					
					// Hide StartMenu
					this.mCanvasManager.hideStartMenu();
					
					// Show ExitCanvas
					this.mCanvasManager.showExitCanvas();
					
				// If we are not on the start menu
				} else if (this.mCanvasManager.getIsOnStartMenu() == false && this.mCanvasManager.getIsErrorCanvasShown() == false) {
					
					// Hide GameOverCanvas
					this.mCanvasManager.hideGameOverCanvas();
					
					// Show ExitCanvas
					this.mCanvasManager.showExitCanvas();
				
				// If we are on the LeaderBoard Canvas
				} else if (this.mCanvasManager.getIsLeaderBoardShown() == true && this.mCanvasManager.getIsErrorCanvasShown() == false) {

					// Hide Leaderboard
					this.mCanvasManager.hideLeaderBoard();

					// Show Start Menu
					this.mCanvasManager.showStartMenu();

					// Set IsOnLeaderBoard to false, as LeaderBoardBackBtn does
					this.mCanvasManager.setIsOnLeaderBoard(false);

				// If ErrorCanvas is still shown
				} else if (this.mCanvasManager.getIsErrorCanvasShown() == true) {

					// Hide ErrorCanvas
					this.mCanvasManager.hideErrorCanvas();

				} // End if

			} // End inner if

		} // End if

	} // End function Update

	// Pause the game
	public void pauseGame () {

		// Set the Time scale to 0
		Time.timeScale = 0f;
		     
		// Set isPaused to true
		isPaused = true;

		// Show PauseMenu Layer on Canvas
		this.mCanvasManager.showPauseMenu();

		// Hide PauseBtn
		this.mPauseBtn.SetActive (false);

	} // End function pauseGame

	// Resume the game
	public void resumeGame () {
	
		// Set the Time scale to 1
		Time.timeScale = 1f;

		// Set isPaused to false
		isPaused = false;

		// Hide PauseMenu layer on Canvas
		this.mCanvasManager.hidePauseMenu();

		// Show PauseBtn
		this.mPauseBtn.SetActive (true);

	} // End function resumeGame

	// Set PauseAbility
	public void setPauseAbility (bool newAbility) {

		// Set the new PauseAbility
		pauseAbility = newAbility;

	} // End function setPauseAbility

	// Get PauseAbility
	public bool getPauseAbility () {

		// Return whether the game is playable or not
		return this.pauseAbility;

	} // End function getPauseAbility

} // End script
