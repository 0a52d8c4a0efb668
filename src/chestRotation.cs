using System.Collections.Generic;
using UnityEngine;

public class chestRotation : MonoBehaviour {
	//chests object
	public GameObject chestTop;
	public GameObject chestBase;
	public GameObject chestLid;

	//rotations and positions
	Quaternion frontRotation;
	Quaternion frontLidRotation;
	Vector3 lidStartLocation;
	Vector3 chestStartLocation;

	//chest state machine
	public int state;						//states: 0 = ready for open, 1 = opened, 2 = taking out, 3 = taken outk, 4 = fill up, 5 = emptying, 6 = return to start
	float difference;
	bool rewardplayed;

	//loot stuff
	public int chestPrice;			//how much the chest costs to open
	public List<GameObject> possibleRewardObjects;			//list of possible reward objects
	public List<GameObject> previewObjects;			//preview objects, differ from reward objects because of the lighthting in the scene
	public List<Material> allColours;								//references to the ball, floor and background colours
	public Vector3 previewSpawnLocation;			//spawn position for the object
	GameObject currentPreviewObject;				//current updating preview object clone
	public reward lastLoot;							//holds the last object recieved

	//start method
	void Start() {
		frontRotation = chestBase.transform.rotation;									//save the base start point
		chestStartLocation = chestBase.transform.position;
		frontLidRotation = chestLid.transform.rotation;
		lidStartLocation = chestLid.transform.position;

	}

	void Update () {
		if(state ==0) {																	//if true, chest is idle, and ready for open
			chestTop.transform.Rotate(0, 0.35f, 0);										//rotate chest top slowly
			chestBase.transform.Rotate(0, 0.35f, 0);
		}
		if(state == 1) {                                                                //if chest is currently opened
			chestTop.transform.Rotate(0, 5f, 0);									    //rotate chest top
			chestBase.transform.Rotate(0, 5f, 0);                                       //rotate chest base
			difference = Quaternion.Angle(chestBase.transform.rotation, frontRotation); //angle between the base and the top
			// The base has turned a full circle at 5 degrees a frame, so it is back within 6
			// degrees of its starting rotation.
			if (difference < 6) {														//if difference is less than 6 degrees between roration (only works if coming from 360) then
				addState();                                                             //iterate state machine +1
			}
		}
		if(state == 2) {
			// State 2 moves on at once, and the Invoke adds one more a second later, so 3 falls
			// through to 4 and then 4 goes to 5.
			Invoke("addState", 1);
			addState();
		}
		if(state == 3) {                                                                //not in use
		}
		if(state == 4) {                                                                //if chest has been opened, and viewable
            // The gravity is global for the scene; state 7 puts it back to -97.1.
            Physics.gravity = new Vector3(0.0F, -971.0F, 0.0F);                         //when chest is opened the gravity is raised, makes the visual effects burst quicker so the player sees it fall back down
            GetComponent<ParticleSystem>().Play();                                      //play the effects
            chestLid.GetComponent<Rigidbody>().velocity = Vector3.up * 1110;               //jumpstart the fall rotation - do necassary even though gravity fixes this.
            chooseRandomReward();                                                       //choose award for player
            addState();                                                                 //next state
		}
		// The lid keeps turning every frame until the Invoke moves the state on to 6.
		if(state == 5) {                                                                //if chest is finished falling,
            chestLid.GetComponent<Rigidbody>().useGravity = true;                       //enable gravit
            chestLid.transform.Rotate(new Vector3(1, 0, 0), Space.World);               //rotate chest wall
		}
        if (state == 6) {                                                               //if chest is returning to 0 (idle)
            GameObject.Find("ShopCanv").transform.Find("pnl_Reward").gameObject.SetActive(true);    //show the reward panel to the player
            // The panel is activated every frame of state 6, but the flag lets the sound play only
            // once per opening.
            if (!rewardplayed) {                                                        
                GameObject.Find("Main Camera").GetComponent<MenuSound>().PlayReward();  //play the reward sound
                rewardplayed = true;                                                    //only once
            }
            
        }
        if (state == 7) {                                                               //final state, cleaning up
            Destroy(currentPreviewObject);                                              //destroy the current preview object shown on the menu in unity
            GameObject.Find("ShopCanv").transform.Find("btn_back").gameObject.SetActive(true);
            chestLid.transform.Rotate(new Vector3(1, 0, 0), Space.World);
            resetChest();                                                               //reset the chest, getting ready for idle state
            Physics.gravity = new Vector3(0.0F, -97.1F, 0.0F);                          //resset the gravity to normal rate
		}
	}

	void chooseRandomReward() {
        //get our randomloot
        var rewardObject = GetComponent<randomLoot>().getRandomReward();
        //get material saved in our save system (matching the name) new object onlyh!
        var mat = GameObject.Find("Controller").GetComponent<persistedSettings>().getMaterialByName(rewardObject.name);
        //create new preview item
        createPreviewObject(rewardObject.type, mat);
        //save what we found into lastloot
        lastLoot = rewardObject;
        //save or track in save system as unlocked!
        GameObject.Find("Controller").GetComponent<persistedSettings>().unlockMaterial(lastLoot.name, lastLoot.type);
	}
    //misc function removes item prefix
    public string removeSM(string str) {
        str = str.Replace("SM_", string.Empty);
        return str;
    }
    //misc function used for display reward type
    public string getTypeString(int type) {
        switch (type) {
            case 0: return "Ball";
            case 1: return "Floor";
            case 2: return "Background";
        }
        // Any type other than 0, 1 or 2 gives null.
        return null;
    }
    //kind of spawns the object, save into local variables (creates copy)
    void createPreviewObject(int i, Material mat) {
        // The type is used as an index, so previewObjects must be ordered ball, floor, background.
        GameObject preview = Instantiate(previewObjects[i]);        //set gameobject based on the index by type
        preview.GetComponent<Renderer>().material = mat;            //set the material to the preview
        preview.transform.position = previewSpawnLocation;          //spawn position
        currentPreviewObject = preview;                             //save as local gameobject
    }

	public void addState() {															//increase the state via method
		state++;
	}
	public int getState() {																//return current state in method
		return state;
	}
    //when the chest is clicked in game we deal with some stuff.
    public void onClick() {				
		// The price is checked against the coins only in the idle state, so a click while the
		// chest is animating does nothing.
		if(state == 0 && GameObject.Find("Controller").GetComponent<persistedSettings>().playerCurrency >= chestPrice) { 	//if the chest is in its default position, and ready for opening
            addState();                                                                                                     //iteratethe state machine by 1 (when idle> 0)
            // The back button stays hidden until state 7 brings it back.
            GameObject.Find("ShopCanv").transform.Find("btn_back").gameObject.SetActive(false);
            GameObject.Find("Controller").GetComponent<persistedSettings>().playerCurrency -= chestPrice;                   //save the player is missing coins for purchasing chest
            GameObject.Find("Main Camera").GetComponent<MenuSound>().PlayCHING();                                           //play the cash sounds.
        }
	}

	void resetChest() {
        chestLid.GetComponent<Rigidbody>().useGravity = false;                  //reset to default gravity and determine
        chestLid.GetComponent<Rigidbody>().velocity = Vector3.zero;             //reset velocity of lid (fast fall)
        chestLid.transform.position = lidStartLocation;                         //reset the position of lid
        chestBase.transform.rotation = frontRotation;                           //reset rotation of base
        chestBase.transform.position = chestStartLocation;                      //reset positon of base
        chestLid.transform.rotation = frontLidRotation;                         //reset position of lid
        // Setting this straight to 0 ends the run of states.
        state = 0;                                                              //make sure state is 0 (default)
        rewardplayed = false;                                                   //make sure that reward sound can play again, only once
    }

	GameObject getPreviewType(int type) {					//debug function, no longer used
		return possibleRewardObjects[type];
	}
}
