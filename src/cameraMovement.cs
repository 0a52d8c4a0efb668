using UnityEngine;

public class cameraMovement : MonoBehaviour {
	public GameObject playerObject;					//object the camera follows

	void Update () {
		// The camera takes the player's exact position each frame, so any offset comes from its
		// parent or children.
		transform.position = playerObject.transform.position;
	}
}	
