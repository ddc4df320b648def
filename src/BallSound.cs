/*
 * Plays the kick sound on this object's AudioSource, gated by the stored SFX setting read through
 * the SettingsManager object found at Start.
 */
using UnityEngine;

public class BallSound : MonoBehaviour {

	private SettingsManager mSettingsManager;

	// Use this for initialization
	void Start () {
		
		GameObject mSettingsManagerHolder = GameObject.Find("SettingsManager");
		if (mSettingsManagerHolder != null)
		{
			mSettingsManager = mSettingsManagerHolder.GetComponent<SettingsManager>();
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void playKickSound() {
		
		// Status 0 means effects are on, and 1 silences them.
		if ( mSettingsManager.getSFXStatus() == 0  ) {
			this.GetComponent<AudioSource>().Play();
		}
		 
	}
}
