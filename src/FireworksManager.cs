using UnityEngine;

/// <summary>
/// Plays the fireworks sound while the new-record fireworks show. Mirrors StartAudio: a music
/// status of 0 plays at volume 1, and 1 plays muted. It has no Start, because its object is hidden
/// before a Start could run.
/// </summary>
public class FireworksManager : MonoBehaviour
{
	public void playAudio(){
        if(PlayerPrefs.GetInt("MusicStatus")==0){
            GetComponent<AudioSource>().volume = 1.0f;
        }else if(PlayerPrefs.GetInt("MusicStatus")==1){
            GetComponent<AudioSource>().volume= 0.0f;
        }
		GetComponent<AudioSource>().Play();
	}

	public void stopAudio(){
		GetComponent<AudioSource>().Stop();
	}
}
