/*
 * Drives the player each frame. A click while grounded toggles between moving along x and moving
 * along z. Vertical velocity is forced to zero on the ground and to -50 in the air, and speed
 * follows the difficulty modifier up to a cap. Falling below deathLine hides the player, stops the
 * camera follow, records a new top score and marks the player dead so the UI can react.
 */
using UnityEngine;

public class playerMovement : MonoBehaviour {

	public GameObject playerObject;

	public float deathLine = -20f;

	public float playerSpeed;

	public float basePlayerSpeed;

	public float maxPlayerSpeed;

	public string currentDirection = "right";

	private float distToGround;

	private playerInfo playerStats;

	private persistedSettings PersistedSettings;

	private Rigidbody rb;

	public AudioClip soundFileClick1;
	public AudioClip soundFileClick2;
	public AudioClip soundFileLoop;

	private AudioSource soundClick1;
	private AudioSource soundClick2;
	private AudioSource soundLoop;

	// Use this for initialization
	void Start () {
		playerStats = GetComponent<playerInfo> ();
		PersistedSettings = GameObject.Find ("Controller").GetComponent<persistedSettings> ();

		// This is half the collider height, and isGrounded adds one unit to it to get the ray
		// length.
		distToGround = GetComponent<Collider>().bounds.extents.y;

		rb = GetComponent<Rigidbody>();

		// Load sounds.
		soundClick1 = gameObject.AddComponent<AudioSource>();
		soundClick2 = gameObject.AddComponent<AudioSource>();
		soundLoop = gameObject.AddComponent<AudioSource>();

		soundClick1.clip = soundFileClick1;
		soundClick2.clip = soundFileClick2;
		soundLoop.clip = soundFileLoop;

		soundLoop.loop = true;
		soundLoop.volume = 0.2f;
		soundLoop.Play ();
	}

	void invertDirection()
	{
		// Turns are ignored in mid-air.
		if(isGrounded() == false){
			return;
		}
		if (currentDirection == "right") {
			currentDirection = "up";
			soundClick1.volume = 0.2f;
			soundClick1.Play ();
		} else {
			currentDirection = "right";
			soundClick2.volume = 0.2f;
			soundClick2.Play ();
		}
	}


	bool isGrounded() {
		return Physics.Raycast(transform.position,-Vector3.up, distToGround + 1f);
	}

	void Update () {
		var gravityFactor = 0;
		if (isGrounded ()) {
			gravityFactor = 0;
		} else {
			gravityFactor = -50;
		}
			
		//Deal with inputs
		if (Input.GetMouseButtonDown(0)) {
			invertDirection ();
		}

		if(currentDirection == "right"){
			// Velocity is overwritten each frame, so vertical motion comes only from
			// gravityFactor, and the "up" direction moves along z, not y.
			rb.velocity = new Vector3 (playerSpeed * 10f, gravityFactor, 0);
		}
		else if(currentDirection == "up"){
			rb.velocity = new Vector3 (0, gravityFactor, playerSpeed * 10f);
		}


		//Deal with speed
		if (playerSpeed < maxPlayerSpeed) {

			// Once playerSpeed reaches the cap, this stops updating. For example, base 2 with
			// modifier 1.5 gives 3, so moving right sets x velocity to 30.
			playerSpeed = Mathf.Min(basePlayerSpeed * playerStats.local_difficultyModifier, maxPlayerSpeed);
		}


		//Die if fallen lol
		if (playerObject.transform.position.y < deathLine) {
			GetComponent<Renderer> ().enabled = false;
			GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("Camera_target").GetComponent<cameraMovement> ().enabled = false;

			// The top score is kept as blocks traversed, not as the points shown on the score
			// label.
			if (playerStats.local_blocksTraversed > PersistedSettings.topScore) {
				PersistedSettings.topScore = playerStats.local_blocksTraversed;
			}
			GetComponent<playerInfo> ().playerDead = true;
		}
	}
}
