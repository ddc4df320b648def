using UnityEngine;

public class ScoreManager : MonoBehaviour
{


    int score;
    private HeartManager mHeartManager;

    // Start is called before the first frame update
    void Start()
    {
        GameObject mHeartManagerGO = GameObject.Find("HeartManager");
        if (null != mHeartManagerGO)
        {
            mHeartManager = mHeartManagerGO.GetComponent<HeartManager>();
        }
        score = 0;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void updateScore()
    {
        score = score + 1;
    }

    /// <summary>
    /// The score may go negative. Game over fires only once it drops below -10, that is at -11.
    /// </summary>
    public void minusScore()
    {
        score = score - 1;

        // Checked after every decrement, so each further call at -11 or lower calls gameOver
        // again.
        if (score < -10)
        {
            //prevent go beyond
            mHeartManager.gameOver();
        }
    }

    public int getScore()
    {
        return score;
    }

    public void resetScore()
    {
        score = 0;
    }


}
