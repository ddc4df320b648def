/*
 * Destroys objects that enter this trigger, and a lost ball also costs score through the
 * ScoreManager found at Start.
 */
using UnityEngine;

public class Death : MonoBehaviour 
{
	private ScoreManager mScoreManager;
	
	// Use this for initialization
	void Start ()
	{
		GameObject mScoreManagerHolder = GameObject.Find ("ScoreManager");
		if (mScoreManagerHolder != null)
		{
			mScoreManager = mScoreManagerHolder.GetComponent<ScoreManager>();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider victim)
	{
		// Only Player-tagged objects cost score; Enemy-tagged ones are just removed.
		if (victim.tag == "Player")
		{ 
			Destroy(victim.gameObject);
			mScoreManager.minusScore();
		}
		if (victim.tag == "Enemy")
		{ 
			Destroy(victim.gameObject);
		}
	}
}
