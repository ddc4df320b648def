using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Rereads PlayerPrefs every frame, so the label shows a new record as soon as gameOver stores it.
/// A key that was never set shows 0.
/// </summary>
public class HighScore : MonoBehaviour {

	// Attach text element to this script container
	private Text highScoreText;

	// Used to hold the current High score contained in Player Prefs
	private int mHighScore;
	
	// Use this for initialization
	void Start () {
		// Get the text element of GameObject component 
		highScoreText = this.GetComponent<Text> ();

		// Grab highScore from PlayerPrefs
		this.mHighScore = PlayerPrefs.GetInt ("HighScore");
	}
	
	// Update is called once per frame
	void Update () {

		// Grab highScore from PlayerPrefs and update mHighScore
		this.mHighScore = PlayerPrefs.GetInt ("HighScore");

		// Set text component of score to the stored high score
		highScoreText.text = "High Score : " + this.mHighScore;
	}

}
