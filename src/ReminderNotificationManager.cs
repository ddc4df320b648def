/*
 * When the component starts, it asks a native Android bridge class to begin a reminder
 * notification countdown, passing the application context.
 */
using UnityEngine;

public class ReminderNotificationManager : MonoBehaviour
{
    private static AndroidJavaClass reminderBridge = null;

	public void startReminderNotificationCountdown2(){
		AndroidJavaClass unityClass = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject unityActivity = unityClass.GetStatic<AndroidJavaObject> ("currentActivity");
		AndroidJavaObject unityContext = unityActivity.Call<AndroidJavaObject> ("getApplicationContext");
        reminderBridge = new AndroidJavaClass("com.lorroza.ReminderNotificationLib.unityBridge");
		// The static bridge call is posted to the activity's UI thread, and the lambda captures
		// the context fetched above.
		unityActivity.Call ("runOnUiThread", new AndroidJavaRunnable (() => {
			reminderBridge.CallStatic ("startReminderNotificationCountdown",unityContext);
		}));
	}

    void Start()
    {
		startReminderNotificationCountdown2();
    }

}
