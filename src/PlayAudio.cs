using UnityEngine;

/// <summary>
/// A music status of 0 plays at volume 1, and 1 plays muted. The clip starts in both cases, so
/// setVolume can raise it later without a restart. Any other status keeps the previous volume.
/// </summary>
public class PlayAudio : MonoBehaviour {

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
			
		} // End if

	
	} // End Start
	
	// Update is called once per frame
	void Update () {
		// Currently nothing being updated in the update method

	} // End Update

	// This script plays Audio for this gameObject
	public void playAudio () {

		// Check to see if we want to play the game music
		if (mSettingsManager.getMusicStatus () == 0) {

			// Set the volume to 1
			this.GetComponent<AudioSource>().volume = 1;

		// If we don't want the game music playing
		} else if (mSettingsManager.getMusicStatus () == 1) {

			// Set the volume to 0
			this.GetComponent<AudioSource>().volume = 0;

		} // End else if



		// Play this audio source
		this.GetComponent<AudioSource> ().Play ();

	} // End function playAudio


	// This script stops the audio
	public void stopAudio () {

		// Stop this audio source
		this.GetComponent<AudioSource> ().Stop ();

	} // End function stopAudio

	// Change the volume bt the new value passed in
	public void setVolume (float newValue) {

		// Set the new volume
		this.GetComponent<AudioSource> ().volume = newValue;
	
	} // End function setVolume

} // End Class
