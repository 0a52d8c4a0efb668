/*
 * Keeps the score and coin labels in step with the player and controller every frame, and shows
 * the death menu once the player is flagged dead. Start must bind the labels and components by
 * object name before Update reads them.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdateUI : MonoBehaviour {
	public GameObject DeathMenu;
	public Text scoreText;
	public Text coinText;
	public Text topText;
	public playerInfo playerStats;
	public persistedSettings PersistedSettings;
	public int menuActive;
	
	// Use this for initialization
	void Start () {
		DeathMenu.SetActive (false);

		playerStats = GameObject.Find ("Player").GetComponent<playerInfo> ();
		PersistedSettings = GameObject.Find ("Controller").GetComponent<persistedSettings> ();

		scoreText = transform.Find ("Score").gameObject.GetComponent<Text> ();
		coinText = transform.Find ("Coins").gameObject.GetComponent<Text> ();

		// Only the object named deathScreen has a topScore child. Elsewhere topText stays unset,
		// so Update repeats the same name check before writing to it.
		if (gameObject.name == "deathScreen") {
			topText = transform.Find ("topScore").gameObject.GetComponent<Text> ();
		}
	}
	
	// Update is called once per frame
	void Update () {
		coinText.text = "Coins: " + PersistedSettings.playerCurrency.ToString ();

		scoreText.text = playerStats.local_points.ToString () + "m";

		if (playerStats.playerDead) {
			if(gameObject.name == "deathScreen"){
			topText.text = "Top Score: " + PersistedSettings.topScore.ToString () + "m";
			}
			DeathMenu.SetActive (true);
		}

	}
}
