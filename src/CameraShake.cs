/*
 * Shakes the main camera for one second by moving its x and y randomly around the starting
 * position each frame, then puts it back.
 */
using UnityEngine;
using System.Collections;

public class CameraShake : MonoBehaviour {

	public void shakeCamera() {
		StartCoroutine ( Shake() );
	}
   
	IEnumerator Shake()
	{
		float duration = 1.0f;
		float magnitude = 0.5f;
		float elapsed = 0.0f;
		Vector3 originalCamPos = Camera.main.transform.position;
         
		while (elapsed < duration) 
		{
			elapsed += Time.deltaTime;          
             
			float percentComplete = elapsed / duration;         
			// Full strength until 75% done, then a linear fade: at 0.875, 4*0.875-3 = 0.5, so
			// damper is 0.5, and at 1 it is 0.
			float damper = 1.0f - Mathf.Clamp (4.0f * percentComplete - 3.0f, 0.0f, 1.0f);
             
			float x = Random.value * 2.0f - 1.0f;
			float y = Random.value * 2.0f - 1.0f;
			x *= magnitude * damper;
			y *= magnitude * damper;
             
			// Offsets are around the original x and y.
			Camera.main.transform.position = new Vector3 (originalCamPos.x + x, originalCamPos.y + y, originalCamPos.z);
             
			yield return null;
		}
         
		Camera.main.transform.position = originalCamPos;
	}
}
