/*
 * Restarts a round when the object is clicked. Start looks up six manager objects by scene name
 * once. OnMouseDown then chooses a path from the pause manager's pause ability. When pausing is
 * allowed, it resumes, clears and restarts dropping, and resets score and lives. When it is not,
 * it leaves the game-over screen: it swaps canvases, restarts dropping, resets the score, and
 * turns pausing, the game-over flag and the banner back to their in-game state.
 */
using UnityEngine;

public class RestartBtn : MonoBehaviour
{

    private CanvasManager mCanvasManager;
    private PauseManager mPauseManager;
    private DropManager mDropManager;
    private ScoreManager mScoreManager;
    private HeartManager mHeartManager;
    private AdBanner mAdBanner;

    // Start is called before the first frame update
    void Start()
    {
        // Each reference depends on a scene object with exactly this name; if none is found, the
        // field stays null.
        GameObject CanvasManagerGO = GameObject.Find("CanvasManager");
        if (null != CanvasManagerGO)
        {
            mCanvasManager = CanvasManagerGO.GetComponent<CanvasManager>();
        }
        GameObject mPauseManagerGO = GameObject.Find("PauseManager");
        if (null != mPauseManagerGO)
        {
            mPauseManager = mPauseManagerGO.GetComponent<PauseManager>();
        }

        GameObject mDropManagerGO = GameObject.Find("DropManager");
        if (null != mDropManagerGO)
        {
            mDropManager = mDropManagerGO.GetComponent<DropManager>();
        }

        GameObject mScoreManagerGO = GameObject.Find("ScoreManager");
        if (null != mScoreManagerGO)
        {
            mScoreManager = mScoreManagerGO.GetComponent<ScoreManager>();
        }

        GameObject mHeartManagerGO = GameObject.Find("HeartManager");
        if (null != mHeartManagerGO)
        {
            mHeartManager = mHeartManagerGO.GetComponent<HeartManager>();
        }

        GameObject mAdBannerGO = GameObject.Find("AdBanner");
        if (null != mAdBannerGO)
        {
            mAdBanner = mAdBannerGO.GetComponent<AdBanner>();
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnMouseDown()
    {
        // The pause ability decides which screen the click came from, since the game-over branch
        // below is the one that turns it back on.
        if (mPauseManager.getPauseAbility())
        {
            mPauseManager.resumeGame();

            mDropManager.stopSpawner();
            mDropManager.destroyBalls();
            mDropManager.startSpawner();
            // Only this branch resets lives; the game-over branch resets just the score.
            mScoreManager.resetScore();
            mHeartManager.resetLives();
        }
        else if (!mPauseManager.getPauseAbility())
        {

            mCanvasManager.hideGameOverCanvas();
            mCanvasManager.hideFireworks();
            mCanvasManager.showPlayCanvas();
            mDropManager.startSpawner();
            mScoreManager.resetScore();
            // Turning pause ability back on means the next restart click takes the first branch.
            mPauseManager.setPauseAbility(true);
            mCanvasManager.setIsOnGameOverCanvas(false);
            mAdBanner.showBanner();
        }
    }
}
