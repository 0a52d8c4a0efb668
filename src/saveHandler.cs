/*
 * Mirrors the sibling persistedSettings component into PlayerPrefs and back. Save writes the
 * score, coins, the three selected material indices, and each unlocked material's name and type
 * under indexed keys. Load replays those unlocks through unlockMaterial before restoring the
 * selections. Save runs on the pause message, and pressing enter wipes all stored prefs and quits.
 */
using UnityEngine;
using System;

public class saveHandler : MonoBehaviour {

	colourBlockBehaviour colourScript;

	// Use this for initialization
	void Start () {
	
	}

	public void Save(){
		persistedSettings Controller = GetComponent<persistedSettings>();
		PlayerPrefs.SetInt ("TopScore", GetComponent<persistedSettings>().topScore);
		PlayerPrefs.SetInt ("Coins", GetComponent<persistedSettings> ().playerCurrency);
		PlayerPrefs.SetInt ("CurrentUnlockAmount", Controller.allMaterialsUnlocked.Count);

		PlayerPrefs.SetInt ("BallMaterialSelected", Controller.ballMaterialSelected);
		PlayerPrefs.SetInt ("FloorMaterialSelected", Controller.blockMaterialSelected);
		PlayerPrefs.SetInt ("BackgroundMaterialSelected", Controller.backgroundMaterialSelected);

		Debug.Log (PlayerPrefs.GetInt ("BallMaterialSelected") + " | " + PlayerPrefs.GetInt ("FloorMaterialSelected") + " | " + PlayerPrefs.GetInt ("BackgroundMaterialSelected"));

		// Keys run from storedMaterialString_0 up to count minus one, and the CurrentUnlockAmount
		// written above tells Load how many to read back.
		for (var i = 0; i < Controller.allMaterialsUnlocked.Count; i++) {
			PlayerPrefs.SetString ("storedMaterialString_" + i.ToString(), Controller.allMaterialsUnlocked[i].material.name);
			PlayerPrefs.SetInt ("storedMaterialType_" + i.ToString(), Controller.allMaterialsUnlocked[i].materialType);
		}

	}


	public void Load(){
		persistedSettings Controller = GetComponent<persistedSettings>();
		GetComponent<persistedSettings>().topScore = PlayerPrefs.GetInt("TopScore");
		// A missing TopScore reads as 0 and missing Coins as 75.
		GetComponent<persistedSettings>().playerCurrency = PlayerPrefs.GetInt ("Coins", 75);


		for (var i = 0; i < PlayerPrefs.GetInt ("CurrentUnlockAmount"); i++) {
			var materialNameStored = PlayerPrefs.GetString ("storedMaterialString_" + i.ToString());
			int materialTypeStored = PlayerPrefs.GetInt ("storedMaterialType_" + i.ToString());
			Controller.unlockMaterial(materialNameStored, materialTypeStored);
		}

		loadCurrentSelectedColours ();

		
	}


	public void loadCurrentSelectedColours(){
		persistedSettings Controller = GetComponent<persistedSettings>();
		// These defaults apply only when the key was never saved.
		Controller.ballMaterialSelected = PlayerPrefs.GetInt ("BallMaterialSelected", 6);
		Controller.blockMaterialSelected = PlayerPrefs.GetInt ("FloorMaterialSelected", 10);
		Controller.backgroundMaterialSelected = PlayerPrefs.GetInt ("BackgroundMaterialSelected", 6);
	}
	
	void OnApplicationPause(){
		Save ();
	}
	void Update(){
		if (Input.GetKeyDown ("enter")) {

			// Clears every saved key, not only those this class writes.
			PlayerPrefs.DeleteAll();
			Application.Quit();
		}
	}
	
}
