using UnityEngine;

public class ResumeBtn : MonoBehaviour
{

    private PauseManager mPauseManager;

    // Start is called before the first frame update
    void Start()
    {
		GameObject mPauseManagerGO = GameObject.Find("PauseManager");
		if (null != mPauseManagerGO) {
			mPauseManager = mPauseManagerGO.GetComponent<PauseManager>();
		}
    }


    /// <summary>
    /// Resumes without checking pause ability, unlike RestartBtn.
    /// </summary>
    void OnMouseDown()
    {
		mPauseManager.resumeGame();
	}
}
