using UnityEngine;

/// <summary>
/// Calls pauseGame without checking pause ability. pauseGame hides this button until resumeGame
/// shows it again.
/// </summary>
public class PauseBtn : MonoBehaviour {

	// Attach PauseManager to this component
	private PauseManager mPauseManager;

	// Use this for initialization
	void Start () {

		// Get a reference to PauseManager in scene
		GameObject currentPauseManager = GameObject.Find ("PauseManager");

		// Check to make sure this it not null
		if (null != currentPauseManager) {

			// Get a reference to PauseManager
			this.mPauseManager = currentPauseManager.GetComponent<PauseManager>();

		} // End if

	} // End function Start
	
	// Update is called once per frame
	void Update () {
	
	} // End function Update

	// This function gets called when user presses the pause button
	void OnMouseDown () {

		// Pause the game
		this.mPauseManager.pauseGame ();

	} // End function onMouseDown

} // End PauseBtn class
