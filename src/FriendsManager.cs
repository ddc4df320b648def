using UnityEngine;

/// <summary>
/// Only holds the friend entry prefab assigned in the inspector.
/// </summary>
public class FriendsManager : MonoBehaviour {

	// Instance of FriendEntry Prefab - GameObject, representing this FriendEntry 
	public GameObject friendEntryPrefab;

	// Use this for initialization
	void Start () {
	
	} // End Start
	
	// Update is called once per frame
	void Update () {
	
	} // End Update

} // End class
