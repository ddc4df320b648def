/*
 * Closes the exit prompt and returns to whichever screen opened it, using CanvasManager's screen
 * flags and PauseManager's pause ability to tell which.
 */
using UnityEngine;

public class CancelExit : MonoBehaviour {
	private CanvasManager mCanvasManager;
	private PauseManager mPauseManager;

	// Use this for initialization
	void Start () {
		GameObject mCanvasManagerHolder = GameObject.Find ("CanvasManager");
		if (mCanvasManagerHolder != null)
		{
			mCanvasManager = mCanvasManagerHolder.GetComponent<CanvasManager>();
		}
		
		GameObject mPauseManagerHolder = GameObject.Find ("PauseManager");
		if (mPauseManagerHolder != null)
		{
			mPauseManager = mPauseManagerHolder.GetComponent<PauseManager>();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown() {
		
		// Pause ability false while off the start and game-over screens means the prompt was
		// opened from a running game, so the pause menu and play canvas come back and pausing is
		// turned on again.
		if (mPauseManager.getPauseAbility() == false && mCanvasManager.getIsOnStartMenu() == false && mCanvasManager.getIsOnGameOverCanvas() == false) {
			mPauseManager.setPauseAbility(true);
			mCanvasManager.hideExitCanvas();
			mCanvasManager.showPauseMenu(); 
			mCanvasManager.showPlayCanvas();
		}
		else if (mCanvasManager.getIsOnStartMenu() == true ) {
			mCanvasManager.hideExitCanvas();
			mCanvasManager.showStartMenu();
		}
		else if (mCanvasManager.getIsOnGameOverCanvas() == true) {
			mCanvasManager.hideExitCanvas();
			mCanvasManager.showGameOverCanvas();
		}
	}
}
