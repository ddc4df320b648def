using UnityEngine;

/// <summary>
/// Drag falls as the score rises, so fireballs fall faster: 1.5 below 15, 1.3 for 15 to 24, 1 for
/// 25 to 49, 0.7 for 50 to 74, 0.5 for 75 to 99, 0.3 for 100 to 149 and 0 from 150 up. Update
/// reapplies it every frame from the current score.
/// </summary>
public class Fireball : MonoBehaviour {

	/// <summary>
	/// Each reference is looked up by scene object name in Start. If an object is renamed, the
	/// field stays unset.
	/// </summary>
	// Attach ScoreManager to this component -> Namespace::Type instanceName;
	private ScoreManager mScoreManager;
	private HeartManager mHeartManager;
	private Rigidbody mRigidbody;
	private FB_Sound mFireBallSound;
	private CameraShake mCameraShake;

	// Use this for initialization
	void Start () {

		// Get Rigidbody of this Fireball
		mRigidbody = this.GetComponent<Rigidbody>();

		// Get a reference to FB_Sound in the Scene
		GameObject currentFireballSound = GameObject.Find ("FB_Sound");

		// Check to make sure this components is not null before we grab it
		if (null != currentFireballSound) {

			// Grab the FB_Sound component and store it in the mFireBallSound variable
			this.mFireBallSound = currentFireballSound.GetComponent<FB_Sound>();

		} // End if

		// Get a reference to ScoreManager in Scene
		GameObject currentScoreManager = GameObject.Find ("ScoreManager");

		// Check to make sure this component is not null before we grab it
		if (null != currentScoreManager) {

			// Grab the ScoreManager Componenet
			this.mScoreManager = currentScoreManager.GetComponent<ScoreManager>();

		} // End if

		// Get a reference to HeartManager in Scene
		GameObject currentHeartManager = GameObject.Find ("HeartManager");

		// Check to make sure this component is not null before we grab it
		if (null != currentHeartManager) {

			// Grab the HeartManager Component
			this.mHeartManager = currentHeartManager.GetComponent<HeartManager>();

		} // End if

		// Get a reference to Cam in Scene
		GameObject currentCam = GameObject.Find ("Cam");

		// Check to make sure this component is not null before we grab it
		if (null != currentCam) {

			// Grab the CameraShake Component
			this.mCameraShake = currentCam.GetComponent<CameraShake>();

		} // End if

	} // End function Start
	
	// Update is called once per frame
	void Update () {
	
		// Grab the current score 
		int mScore = this.mScoreManager.getScore ();

		// If the current score is less than 15
		if (mScore < 15) {

			// Set it's Drag to 1.5f
			this.mRigidbody.drag = 1.5f;

		// If the current score is greater than or equal to 15 and less than 25
		} else if (mScore >= 15 && mScore < 25) {

			// Set it's Drag to 1.3f
			this.mRigidbody.drag = 1.3f;

		// If the current score is greater than or equal to 25 and less than 50
		} else if (mScore >= 25 && mScore < 50) {

			// Set it's Drag to 1
			this.mRigidbody.drag = 1f;

		// If the current score is greater than or equal to 50 and less than 75
		} else if (mScore >= 50 && mScore < 75) {

			// Set it's Drag to 0.7
			this.mRigidbody.drag = 0.7f;

		// If the current score is greater than or equal to 75 and less than 100
		} else if (mScore >= 75 && mScore < 100) {

			// Set it's Drag to 0.5f
			this.mRigidbody.drag = 0.5f;

		// If the current score is greater than or equal to 100 and less than 150
		} else if (mScore >= 100 && mScore < 150) {

			// Set it's Drag to 0.3f
			this.mRigidbody.drag = 0.3f;

		// If the current score is greater than or equal to 150
		} else if (mScore >= 150) {

			// Set it's Drag to 0f
			this.mRigidbody.drag = 0f;

		} // End else if

	} // End function Update

	// This function gets called when the user clicks this Fireball - We create this just for mobile touch screens
	/// <summary>
	/// Tapping a fireball costs a life; it does not score. Destroy only takes effect at the end of
	/// the frame, so takeLife and shakeCamera still run after it in OnMouseDown.
	/// </summary>
	void OnMouseDown () {

		// Play fireball hit sound
		this.mFireBallSound.playKickSound ();

		// Make the phone vibrate when a Fireball has been destroyed/clicked
		Handheld.Vibrate ();

		// Destroy this Fireball
		Destroy (this.gameObject);

		// Take Life
		this.mHeartManager.takeLife();

		// Shake the camera
		this.mCameraShake.shakeCamera();

	} // End OnMouseDown method

} // End class
