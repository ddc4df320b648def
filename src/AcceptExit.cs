using UnityEngine;

/// <summary>
/// Quits the application when this object's collider is clicked or tapped.
/// </summary>
public class AcceptExit : MonoBehaviour
{

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnMouseDown() {
        Application.Quit();
    }
}
