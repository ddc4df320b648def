using UnityEngine;

/// <summary>
/// Opens the leaderboard from the start menu. IsOnStartMenu is left true while the leaderboard is
/// shown, which PauseManager's Escape checks rely on.
/// </summary>
public class LeaderBoardBtn : MonoBehaviour {

	private CanvasManager mCanvasManager;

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

	// This method gets called when this button is clicked
	void OnMouseDown () {

		// Hide StartMenu Layer
		this.mCanvasManager.hideStartMenu ();

		// Display LeaderBoard layer
		this.mCanvasManager.showLeaderBoard ();

		// Set IsOnLeaderBoard to true - This will be used for multi-navigation
		this.mCanvasManager.setIsOnLeaderBoard (true);
	} // End function onMouseDown

} // End class
