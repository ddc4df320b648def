using UnityEngine;

/// <summary>
/// Plays the pop sound when a fireball is hit. An SFX status of 0 means enabled. playKickSound
/// reads mSettingsManager, which Start fills only when a "SettingsManager" object is found.
/// </summary>
public class FB_Sound : MonoBehaviour {

	// Used to hold reference to SettingsManager
	private SettingsManager mSettingsManager;

	// Use this for initialization
	void Start () {
		// Get a reference to SettingsManager in the scene
		GameObject currentSettingsManager = GameObject.Find ("SettingsManager");

		// Check to see if we this component actually has a reference to the SettingsManager component object
		if (null != currentSettingsManager) {

			// Get a reference to SettingsManager component for use in this class
			mSettingsManager = currentSettingsManager.GetComponent<SettingsManager> ();

		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	// This script plays Audio for the FB_Sound object in the scene, to create a fun pop sound when we hit a Fireball
	public void playKickSound () {

		// Check if the audio/SFX setting is 0 (enabled)
		if (this.mSettingsManager.getSFXStatus() == 0) {

			// Play this audio source
			this.GetComponent<AudioSource> ().Play ();

		} // End inner if

	} // End function playKickSound
	
} // End class
