using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour
{
    Text scoreText;

    int score;
    private ScoreManager mScoreManager;

    // Start is called before the first frame update
    void Start()
    {
        scoreText = GetComponent<Text>();

        GameObject mScoreManagerGO = GameObject.Find("ScoreManager");
        if (null != mScoreManagerGO)
        {
            mScoreManager = mScoreManagerGO.GetComponent<ScoreManager>();
        }
        score = mScoreManager.getScore();
    }

    // Update is called once per frame
    void Update()
    {
        // Polls the manager every frame, so resets and negative scores show without any event
        // wiring.
        score = mScoreManager.getScore();
        scoreText.text = "Score : " + score;
    }
}
