/*
 * Closes the settings screen, either by a click or by Escape while the settings flag is set.
 * backTo clears that flag, then uses the canvas manager's start-menu flag to choose the target.
 * From a game it returns to the pause menu over the play canvas; otherwise it returns to the start
 * menu.
 */
using UnityEngine;

public class SettingsBackBtn : MonoBehaviour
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

    // Update is called once per frame
    void Update()
    {
        // Update runs every frame, so the settings flag check keeps Escape from firing backTo
        // while settings are closed.
        if (Input.GetKeyDown(KeyCode.Escape) && mSettingsManager.getIsOnSettings())
        {
            backTo();
        }
    }


    void OnMouseDown()
    {
        backTo();
    }

    private void backTo()
    {
        mSettingsManager.setIsOnSettings(false);
        if (!mCanvasManager.getIsOnStartMenu())
        {
            // SettingsBtn turned pausing off when it opened settings from a game, so this path
            // turns it back on; the start-menu path never changed it and leaves it alone.
            mPauseManager.setPauseAbility(true);
            mCanvasManager.hideSettingsCanvas();
            mCanvasManager.showPauseMenu();
            mCanvasManager.showPlayCanvas();
        }
        else if (mCanvasManager.getIsOnStartMenu())
        {
            mCanvasManager.hideSettingsCanvas();
            mCanvasManager.showStartMenu();
        }
    }
}
