using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class colourBlockBehaviour : MonoBehaviour {

	persistedSettings settings;												//persisted settings
	//lists of buttons to expand
	public GameObject ballPanel;
	public GameObject floorPanel;
	public GameObject backgroundPanel;
    //list of panels to add lock sprites to
	public List<GameObject> allPanels;
	ColourPanels selectButtons;
    //the sprie for the lock
    public Sprite lockSprite;
    //set once the palette buttons have their click listeners
    bool listenersAdded;

    //returns the gameobject for the panel
    private void findPanels() {
		// The panels are added in ball, floor, background order, which loadColours and
		// updateLockSprites rely on as the type index.
		allPanels.Add(transform.Find("ball_panel").gameObject);				//adds the panels from game
		allPanels.Add(transform.Find("floor_panel").gameObject);
		allPanels.Add(transform.Find("bg_panel").gameObject);
	}

	void Start() {
        //set the current seleccted to the menu gameobjects
		ballPanel = transform.Find("btn_ballColour").gameObject;
		floorPanel = transform.Find("btn_floorColour").gameObject;
		backgroundPanel = transform.Find("btn_bgColour").gameObject;
        //get all material panels
		findPanels();
        //initialize variables
		selectButtons = GetComponent<ColourPanels>();
		settings = GameObject.Find("Controller").GetComponent<persistedSettings>();
		Debug.Log(settings.ballMaterialSelected + " | " + settings.blockMaterialSelected + " | " + settings.backgroundMaterialSelected);
        //set the first colour to ball colours
		loadCurrentColourFor(ballPanel, settings.ballMaterialSelected);
		loadCurrentColourFor(floorPanel, settings.blockMaterialSelected);
		loadCurrentColourFor(backgroundPanel, settings.backgroundMaterialSelected);
        //load the arrays and 
		loadColours();
        createLockSprites();
        // The second run only sets the colours again; the click listeners are added once.
        Invoke("loadColours", 1);
	}
	//load all colours for each type (ball, floor, background)
	void loadColours() {
		int index = 0;
		int type = 0;
        //for each panel lock objecdt
		foreach(GameObject rowPanel in allPanels) {
			index = 0;
			foreach (Transform child in rowPanel.transform){
                //set the put all listeneres to the button
				if (!listenersAdded) {
					child.GetComponent<Button>().onClick.AddListener(() => { ColourClicked(child.gameObject); });
				}
				var colours = child.GetComponent<Button>().colors;
                //apply to the button colors themselve
				colours.normalColor = settings.allMaterials[index].color;
				colours.highlightedColor = new Color(settings.allMaterials[index].color.r ,settings.allMaterials[index].color.g, settings.allMaterials[index].color.b, 0.6f);
				child.GetComponent<Button>().colors = colours;
			// The children must not outnumber allMaterials, or the index goes out of range.
			index++;
			}
			type++;
		}
		listenersAdded = true;
	}
	//get the main predeclared buttons, that you see before opening a panel, from a given type from int
	GameObject getButtonByType(int type) {
		switch(type) {
			case 0: return ballPanel;				//correct buttons
			case 1: return floorPanel;
			case 2: return backgroundPanel;
            case -1: return null;
			default: return null;
		}
	}
	//gets the got index from the gameobject saved
	int getNumByName(string name) {
		//gets the number for the given click - used for index selector
		string numba = string.Empty;
        //if the name, is the base button set index to 0 (default is 1)
		if(name == "btn_Colour_") {
			return 0;
		}
        //remove chars so its just number
		numba = name.Replace("btn_Colour_ (", string.Empty);
		numba = numba.Replace(")", string.Empty);
        //set the num into finaloutput
		return int.Parse(numba);
	}
	//change the material manualy by type number lol
	void changeMaterialByType(int type, int materialID) {
		switch(type) {
			case 0: settings.ballMaterialSelected = materialID; break;
			case 1: settings.blockMaterialSelected = materialID; break;
			case 2: settings.backgroundMaterialSelected = materialID; break;
			case -1: break;
			default: break;
		}
	}
	//when a palette colour is pressed
	void ColourClicked(GameObject gameObj) {
        //if we didnt select any button, exit
        if (getButtonByType(selectButtons.currentPanelActive) == null) {
            return;
        }

        var clickedButton = getButtonByType(selectButtons.currentPanelActive).GetComponent<Button>();
        // The lock child comes from createLockSprites; it is hidden once the colour has been
        // unlocked.
        if (gameObj.transform.Find("lock_sprite_object").gameObject.activeSelf) {   //if its locked, exit
            return;
        }

        var colours = clickedButton.colors;                                         //copy the colours so we can write new ones
        colours.normalColor = gameObj.GetComponent<Button>().colors.normalColor;    //set the normal (first state)
        colours.highlightedColor = new Color(colours.normalColor.r, colours.normalColor.g, colours.normalColor.b, 0.6f);    //update the states so it supports correct fading in
        clickedButton.colors = colours;                                             //set the new colours to the parant button

        changeMaterialByType(selectButtons.currentPanelActive, getNumByName(gameObj.name)); //properly set the material by number in the settings (PersistedSettings.cs)
        selectButtons.hidePanels();                                                 //hide all panels
    }
    //sets the material to the correct specified palette
    public void loadCurrentColourFor(GameObject gameObj, int id) {      //given the materialID and gameobject
        var colour = gameObj.GetComponent<Button>().colors;             //colors to the main palette
        colour.normalColor = settings.allMaterials[id].color;           //set normol state
        colour.highlightedColor = new Color(colour.normalColor.r, colour.normalColor.g, colour.normalColor.b, 0.6f);    //highlighted with no opacity
        gameObj.GetComponent<Button>().colors = colour;                 //set the new colours to the parant button
    }
    //update method, run every fram
    void Update () {
        updateLockSprites();            //if anything was unlocks, the visibility is made false, is "POPED"
    }
    //updates the sprites based on the models in persistedsettings
    void updateLockSprites() {
        int index = 0;
        int type = 0;
        //for each panel
        foreach(GameObject panel in allPanels) {     
            index = 0;
            foreach (Transform child in panel.transform) {                          //check all inner, 8 unlockables
                // The child index is the material ID and the panel index is the type, so panel
                // order has to match the type numbers.
                if (settings.isUnlocked(index, type)) {                            //if the index is unlocked - stored in variable (PersistedSettings.cs)
                    child.transform.Find("lock_sprite_object").gameObject.SetActive(false);     //remove the lock sprite
                }
                index++;
            }
            type++;
        }
        
    }
    //creates basic sprites for all items
    void createLockSprites() {
        foreach(GameObject panel in allPanels) {        //all images
            foreach (Transform child in panel.transform) {      //all childs
                GameObject sprObj = new GameObject();           //create new object
                sprObj.name = "lock_sprite_object";             //naming standards
                Image imageComp = sprObj.AddComponent<Image>(); //mount new image
                imageComp.sprite = lockSprite;                  //set the sprite to our created sprite
                sprObj.transform.position = child.transform.position;       //set the position
                sprObj.transform.rotation = child.transform.rotation;       //set the rotations
                // Parenting comes after the world position and rotation are set, so the lock sits
                // over the button; the scale is then set locally.
                sprObj.GetComponent<RectTransform>().SetParent(child.transform);//set the parent so it becomes child of actual image / button
                sprObj.transform.localScale = new Vector3(0.5f, 0.5f, 1f);      //scale up it down
                sprObj.SetActive(true);                                         //wake up
            }
        }
    }
}
