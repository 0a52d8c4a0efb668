using UnityEngine;

public class coinBehaviour : MonoBehaviour {
	public bool active;				//if the character hit the coin
	float speed = 1.5f;				//speed of fly

	//update is called once per frame
	void Update () {
		if(active) {								//if the coin was touched
			// Falls 0.1 per frame from 1.5, so the coin rises for about 14 frames before it is
			// removed.
			speed -= 0.1f;							//slow the coin down over time
			transform.Translate(Vector3.up * speed);//change position to up
			if(speed < 0.1f) {							//if the speed is too slow
				// Clearing the flag stops the Invoke from being scheduled again on the next frame.
				active = false;
				speed = 0;								//reset speed
				Invoke("kill", 0.2f);					//remove gameobject
			}
		}
        transform.Rotate(0,2,0, Space.Self);			//spin coin noomatter what anim is active
	}

	//the coin is party dead
	void kill() {
		Destroy(gameObject);
	}
}
