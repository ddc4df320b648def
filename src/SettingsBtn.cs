/*
 * Opens the settings screen on click. It first sets the settings flag that SettingsBackBtn reads.
 * From a game it hides the pause menu and play canvas and disables pausing; from the start menu it
 * only hides the start menu.
 */
using UnityEngine;

public class SettingsBtn : MonoBehaviour
{

    /* References to the manager objects. These variables
       are initialised in the Start() method. */
    private CanvasManager mCanvasManager;
    private PauseManager mPauseManager;
    private SettingsManager mSettingsManager;

    // Start is called before the first frame update
    void Start()
    {
        GameObject CanvasManagerGO = GameObject.Find("CanvasManager");
        if (null != CanvasManagerGO)
        {
            mCanvasManager = CanvasManagerGO.GetComponent<CanvasManager>();
        }

        GameObject mSettingsManagerGO = GameObject.Find("SettingsManager");
        if (null != mSettingsManagerGO)
        {
            mSettingsManager = mSettingsManagerGO.GetComponent<SettingsManager>();
        }

        GameObject mPauseManagerGO = GameObject.Find("PauseManager");
        if (null != mPauseManagerGO)
        {
            mPauseManager = mPauseManagerGO.GetComponent<PauseManager>();
        }
    }

    void OnMouseDown()
    {
        // The flag is set before any canvas change, so Escape handling in SettingsBackBtn sees
        // settings as open.
        mSettingsManager.setIsOnSettings(true);
        if (!mCanvasManager.getIsOnStartMenu())
        {
            mCanvasManager.hidePauseMenu();
            // Pausing stays disabled while settings are open, and SettingsBackBtn.backTo enables
            // it again on the way back to the game.
            mPauseManager.setPauseAbility(false);
            mCanvasManager.hidePlayCanvase();
            mCanvasManager.showSettingsCanvas();
        }
        else if (mCanvasManager.getIsOnStartMenu())
        {
            mCanvasManager.hideStartMenu();
            mCanvasManager.showSettingsCanvas();

        }
    }
}
