/*
 * Waits one second, then raises the object 1.75 units per frame until it is 150 above its start,
 * about 86 frames later, and then advances the chest's state once.
 */
using UnityEngine;

public class shopPreviewBehaviour : MonoBehaviour {
	
	public bool active;

	private Vector3 startPos;
	
	// Use this for initialization
	void Start () {
		Invoke ("setActive", 1f);
		startPos = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		if (active) {
			if(transform.position.y < startPos.y + 150){
				transform.Translate (0, 1.75f, 0, Space.World);
			}
			else if(active){
				GameObject.Find("chest").GetComponent<chestRotation>().addState();
				active = false;
			}
		}
	}

	public void setActive(){
		active = true;
	}

	void setInactive(){
		active = false;
	}
}
