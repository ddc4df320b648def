/*
 * Opens the exit prompt over whatever screen is showing, hiding that screen first.
 */
using UnityEngine;

public class Exit : MonoBehaviour
{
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
		// Pause ability true means a game is running, so pausing is turned off while the prompt is
		// up, and CancelExit turns it back on.
		if (mPauseManager.getPauseAbility() == true) {
			mPauseManager.setPauseAbility(false);
			mCanvasManager.hidePauseMenu();
			mCanvasManager.hidePlayCanvase();
			mCanvasManager.showExitCanvas(); 
		}
		else if (mPauseManager.getPauseAbility() == false) {
			if ( mCanvasManager.getIsOnStartMenu() ) {
				mCanvasManager.hideStartMenu();
				mCanvasManager.showExitCanvas();
			}
			else if ( mCanvasManager.getIsOnStartMenu() == false) {
				mCanvasManager.hideGameOverCanvas();
				mCanvasManager.showExitCanvas();
			}
		}
	}
}
