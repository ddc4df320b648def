using UnityEngine;

/// <summary>
/// Tapping spawns Effect here and deactivates this point rather than destroying it.
/// </summary>
public class Point : MonoBehaviour {

	public GameObject Effect;

	/// <summary>
	/// Trigger contacts have no effect.
	/// </summary>
	public void OnTriggerEnter(Collider other) {

	} // End OnTriggerEnter

	// This function gets called when the user clicks this Point - We create this just for mobile touch screens
	void OnMouseDown () {

		// Instiate effect
		Instantiate(Effect, this.transform.position, this.transform.rotation);

		// Set this point to inactive when the user clicks it
		this.gameObject.SetActive (false);

	} // End OnMouseDown method

} // End class
