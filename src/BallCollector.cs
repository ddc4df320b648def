/*
 * Makes a clicked ball play a kick sound, vanish and add to the score, and lowers the ball's drag
 * as the score climbs. Start finds the shared ScoreManager and BallSound objects by name, and
 * Update then reads the score every frame.
 */
using UnityEngine;

public class BallCollector : MonoBehaviour 
{
	private ScoreManager mScoreManager;
	private Rigidbody mRigidbody;
	private BallSound mBallSound;
	
	
	// Use this for initialization
	void Start () 
	{
		mRigidbody = this.GetComponent<Rigidbody>();
		
		GameObject mScoreManagerHolder = GameObject.Find ("ScoreManager");
		if (mScoreManagerHolder != null)
		{
			mScoreManager = mScoreManagerHolder.GetComponent<ScoreManager>();
		}
		
		GameObject mBallSoundHolder = GameObject.Find ("BallSound");
		if (mBallSoundHolder != null)
		{
			mBallSound = mBallSoundHolder.GetComponent<BallSound>();
		}
	}
	
	
	// Update is called once per frame
	void Update () 
	{
		int currentScore = mScoreManager.getScore();
		// Drag steps down as the score rises: a score of 30 falls in the 25 to 49 band and gives
		// drag 1, and from 150 up drag is 0.
		if (currentScore < 15) 
		{
			mRigidbody.drag = 1.5f;
		}
		else if (currentScore >= 15 && currentScore < 25)
		{
			mRigidbody.drag = 1.3f;
		}
		else if (currentScore >= 25 && currentScore < 50)
		{
			mRigidbody.drag = 1f;
		}
		else if (currentScore >= 50 && currentScore < 75)
		{
			mRigidbody.drag = 0.7f;
		}
		else if (currentScore >= 75 && currentScore < 100)
		{
			mRigidbody.drag = 0.5f;
		}
		else if (currentScore >= 100 && currentScore < 150)
		{
			mRigidbody.drag = 0.3f;
		}
		else if (currentScore >= 150)
		{
			mRigidbody.drag = 0f;
		}
	}
	
	
	void OnMouseDown() 
	{
		mBallSound.playKickSound();
		// Destroy takes effect at the end of the frame, so updateScore below still runs.
		Destroy(this.gameObject);
		mScoreManager.updateScore();
	}
	
	
}
