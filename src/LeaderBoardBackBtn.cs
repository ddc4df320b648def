using UnityEngine;

/// <summary>
/// Returns from the leaderboard to the start menu and clears the IsOnLeaderBoard flag set by
/// LeaderBoardBtn.
/// </summary>
public class LeaderBoardBackBtn : MonoBehaviour {

	private CanvasManager mCanvasManager;

	// Use this for initialization
	void Start () {
		// Get a reference to CanvasManager in the scene
		GameObject currentCanvasManager = GameObject.Find ("CanvasManager");
		
		// Check to make sure this object is not null
		if (null != currentCanvasManager) {
			
			// Grab the CanvasManager Component store it in mCanvasManager variable to use within this scene
			this.mCanvasManager = currentCanvasManager.GetComponent<CanvasManager>();
			
		} // End if
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	// Hide this LeaderBoard and show the StartMenu
	// This function gets called when back button is clicked
	void OnMouseDown () {

		// Hide LeaderBoard
		this.mCanvasManager.hideLeaderBoard ();

		// Show Main Menu
		this.mCanvasManager.showStartMenu ();

		// Set IsOnLeaderBoard to false
		this.mCanvasManager.setIsOnLeaderBoard (false);

	} // End function OnMouseDown

} // End Script
