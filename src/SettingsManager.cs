/*
 * Holds whether the settings screen is open, plus the SFX and music statuses, which are saved as
 * integers in PlayerPrefs under fixed keys. Each getter rereads PlayerPrefs, so the cached fields
 * only mirror the last read or write.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsManager : MonoBehaviour
{

    private bool isOnSettings;
    private int SFXStatus;
    private int MusicStatus;

    // Start is called before the first frame update
    void Start()
    {
        isOnSettings = false;

        // GetInt returns 0 for a key that was never saved, so both statuses start at 0.
        SFXStatus = PlayerPrefs.GetInt("SFXStatus");

        MusicStatus = PlayerPrefs.GetInt("MusicStatus");
    }


    public void setIsOnSettings(bool newValue)
    {
        isOnSettings = newValue;
    }

    public bool getIsOnSettings()
    {
        return isOnSettings;
    }

    public int getMusicStatus()
    {
        MusicStatus = PlayerPrefs.GetInt("MusicStatus");
        return MusicStatus;
    }

    /// <summary>
    /// StartAudio reads this same key directly, playing at full volume for 0 and muting for 1.
    /// </summary>
    public void setMusicStatus(int newValue)
    {
        MusicStatus = newValue;
		PlayerPrefs.SetInt("MusicStatus", MusicStatus);
    }

    public int getSFXStatus()
    {
        SFXStatus = PlayerPrefs.GetInt("SFXStatus");
        return SFXStatus;
    }

    public void setSFXStatus(int newValue)
    {
        SFXStatus = newValue;
		PlayerPrefs.SetInt("SFXStatus", SFXStatus);
    }
}
