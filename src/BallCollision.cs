using UnityEngine;

public class BallCollision : MonoBehaviour {
	public AudioClip soundFilePickUp;                               //sound for picking up the coins
	AudioSource soundPickUp;
	// Use this for initialization
	void Start () {
		// The source is added at runtime, so the prefab needs no AudioSource of its own.
		soundPickUp = gameObject.AddComponent<AudioSource>();
		soundPickUp.clip = soundFilePickUp;                         //sets the clip to the soundFilePickUp
	}

	void OnTriggerExit(Collider col) {                              //checks when player isnt on a block anymore
		if(col.gameObject.tag == "block") {                         //if the player has left a block
			// State 2 starts this block's countdown, fall and fade in blockBehaviour.Update.
			col.gameObject.GetComponent<blockBehaviour>().state = 2;
			var player = GameObject.Find("Player").GetComponent<playerInfo>();
			player.local_blocksTraversed++;						    //increments that the player has traversed a block
			// Each block left adds 0.0025, so 400 blocks raise the modifier by 1 and shorten the
			// lines in generateNextTerrain.
			player.local_difficultyModifier += 0.0025f;             //increments the difficulty level by a small constant
		}
	}

	void OnTriggerEnter(Collider col) {
		if(col.gameObject.tag == "coin") {                          //if the player has pciked up a coin
			soundPickUp.volume = 0.2f;
			soundPickUp.Play();
			col.GetComponent<coinBehaviour>().active = true;
			// The coin is added straight to the persisted total, which survives the scene change.
			GameObject.Find("Controller").GetComponent<persistedSettings>().playerCurrency++;   //save the coin
		}
	}
}
