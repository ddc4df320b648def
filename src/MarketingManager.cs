/*
 * Passes a user's names, email and birthday to a static method of an Android Java class, with the
 * application context as the final argument.
 */
using UnityEngine;

public class MarketingManager : MonoBehaviour {

	private static AndroidJavaClass databaseUpdater = null;

	static public void sendUserInformation(string first_name, string last_name, string name, string email, string birthday) {

		AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject context = activity.Call<AndroidJavaObject>("getApplicationContext");
		databaseUpdater = new AndroidJavaClass("com.lorroza.customerdatabaseupdater.DatabaseUpdater");
		// The static call is handed to the activity's UI thread through runOnUiThread instead of
		// running directly on Unity's thread.
		activity.Call("runOnUiThread", new AndroidJavaRunnable(() => {
			databaseUpdater.CallStatic("updateCustomerDatabase", first_name, last_name, name, email, birthday, context);
		}));
	}
}
