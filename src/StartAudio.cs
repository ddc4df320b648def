using UnityEngine;

public class StartAudio : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
		playAudio();
    }

    // Update is called once per frame
    void Update()
    {

    }


	public void playAudio(){
        // 0, or a value never saved, means full volume, and 1 means muted. Any other value leaves
        // the current volume.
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

    public void setVolume(float newValue)
    {
        GetComponent<AudioSource>().volume=newValue;
    }
}
