using UnityEngine;

public class playerInfo : MonoBehaviour {

	public int local_points;				//player points
	public int local_blocksTraversed;		//amount of blockes for points so far - future betting styles
	public bool playerDead;					//self explanatory
	public int currency;					//curency
	/// <summary>
	/// Starts at 1, so line lengths are already one shorter than the Min and Max settings on the
	/// first block.
	/// </summary>
	public float local_difficultyModifier = 1;		//modifier se eachblock is completed give the player harder and harder terrain as they progress

	void Start() {

	}

	void Update() {
		// The score is simply the number of blocks left behind.
		local_points = local_blocksTraversed;
	}
}
