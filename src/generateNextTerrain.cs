using System.Collections.Generic;
using UnityEngine;

public class generateNextTerrain : MonoBehaviour {
	public GameObject CoreBlock;
	public GameObject BlockPrefab;
	public GameObject coinPrefab;
	/// <summary>
	/// Never read; the pool size follows from the 10 starting blocks.
	/// </summary>
	public int maxActiveBlocks = 32;		//max amount of blocks

	public GameObject LastBlockPlaced;		//last block placed

	private int currentLineCount;			//amount of blocks ina  line (curvature)
	private int totalBlocksCreated;
	private float currentBlockLevel;		//float of the current height
	private playerInfo playerStats;

	//min and max values of blocks in a line
	public int MinLineLength = 3;
	public int MaxLineLength = 6;
	private float minLineLength = 3;
	private float maxLineLength = 6;

	string nextDirection = "right";			//the inmediatly direction of the generation (terrain)
	/// <summary>
	/// Starts at 8, so the first straight after the 10 starting blocks is 8 long.
	/// </summary>
	float currentLineAmount = 8;
	public List<GameObject> BlockList = new List<GameObject>();						//list of free blocks, when the current object is destroyedm its added to the back of the list, so when the next object is needed, it grabs the bottom/back of the list so no lag or infinite generation of terrain

	void Start () {
		playerStats = GameObject.Find("Player").GetComponent<playerInfo>();
		LastBlockPlaced = CoreBlock;		//set default position to hte core block
		generateStartBlocks();				//create the initial amount of blocks at the start of the game
    }
	void Update() {
		// Once the value reaches 0 it stops being recalculated and stays frozen there.
		if(minLineLength > 0) {
			// With the modifier at 1, min is ceil(3 - 2 + 1) = 2; it drops by 1 for every 0.5 the
			// modifier gains.
			this.minLineLength = Mathf.Ceil(MinLineLength - (2 * playerStats.local_difficultyModifier) + 1f);		//calculate the said lengths based on the difficulty of that single game
		}
		if(maxLineLength > 2) {
			this.maxLineLength = Mathf.Ceil(MaxLineLength - (2 * playerStats.local_difficultyModifier) + 1f);
		}
	}
	public void generateStartBlocks() {					//genrate start, we done 10 blocks
		for(int i = 0; i < 10; i++) {
			createBlock(nextDirection);
		}
	}
	void createBlock(string direction) {					//generate basic will intantiate new block
		GameObject block = Instantiate(BlockPrefab);		//make a new block of our controlled block prefab

		switch(direction) {
			case "right":									//used for just setting the gameobject into the correct new location (up or right)
				block.transform.position = LastBlockPlaced.transform.position + new Vector3(10, 0, 0);
			break;
			case "up":
				block.transform.position = LastBlockPlaced.transform.position + new Vector3(0, 0, 10);
				break;
		}

		// Starting blocks sit 10 units low and rise 10 frames of 1 unit into place.
		block.transform.position = new Vector3(block.transform.position.x, currentBlockLevel - 10, block.transform.position.z);		//set the heights of the objects
		LastBlockPlaced = block;															//set the new object as the last object
	}

	public void onBlockDestroyed() {						//called when another block passes the death line
		while(true) {										//infinite loop until break
			//if the current lenght amount is less than the limit, add a random amount (bw min and max)
			if(currentLineCount < currentLineAmount) {							
				generateNextBlock(nextDirection);
				currentLineCount++;
				totalBlocksCreated++;
				break;										//escape infinite
			}
			// The float Random.Range gives a non-whole length, so the line runs to the next whole
			// count at or above it.
			currentLineAmount = Random.Range(minLineLength, maxLineLength);		//new lenght into float, nex calculated from class (min and max, settings wize, vars 3 and 6)
			inverseDirection();													//directions are flipped
			currentLineCount = 0;												//reset amount left on left to be generated
		}
	}

	void inverseDirection() {												//switch the folw (terrain) from right to up etc
		if(nextDirection == "right") {
			nextDirection = "up";
		}
		else {
			nextDirection = "right";
		}
	}
	void generateNextBlock(string direction) {								//custom method just for the block core. we use a list of "free" terrain, that awaits for terrain generation, instead of killing it on death + spawning a new one
		// A block must already be in BlockList; Kill adds it just before calling onBlockDestroyed.
		GameObject block = BlockList[0];									//get first block/the one furthes back in time
		block.GetComponent<blockBehaviour>().ResetState();					//reset all values (so each state starts fresh with blockbehaviour.cs

		switch(direction) {													//as said, same as above
			case "right":
				block.transform.position = LastBlockPlaced.transform.position + new Vector3(10, 0, 0);
				break;
			case "up":
				block.transform.position = LastBlockPlaced.transform.position + new Vector3(0, 0, 10);
				break;
		}

		block.transform.position = new Vector3(block.transform.position.x, currentBlockLevel - 15, block.transform.position.z);	//set the position of the gameobject

		int rand = Random.Range(0, 100);
		// A 5% chance per recycled block to place a coin 20 units above it.
		if (rand < 5) {																//if object is under 5 of 100, nice rng
            GameObject coin = Instantiate(coinPrefab);								//spawn gameo bjecy
            coin.transform.position = block.transform.position + new Vector3(0, 20, 0); //change the position
        }
        LastBlockPlaced = block;												//set block to the last placed object
		// The block is removed from the pool so the next call takes the following one in order.
		BlockList.Remove(block);												//remove the object from the queue list., or all from the blocklist
	}
}
