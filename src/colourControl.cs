using System.Collections.Generic;
using UnityEngine;

public class colourControl : MonoBehaviour {
	public List<Material> allMaterials;								//references to the ball, floor and background colours
	void Start() {
        // One script serves the ball, the floor blocks and the camera, told apart by tag.
        if (gameObject.tag == "player") {                           //if game tag is that of player
			changeBallColour();                                     //change the player
			changeAnimationColour();                                //chaneg the colour of the death animation lol
		}
		if(gameObject.tag == "block") {                             //if we are at the floor tag
			changeBlockColour();                                    //change it
		}
		if(gameObject.tag == "MainCamera") {                        //if the camera had the tag of maincamera, do so
			changeBackgroundColour();                               //change it
		}
	}
    //changes the colour sof the death animation effects!
	void changeAnimationColour() {
        int materialID = GameObject.Find("Controller").GetComponent<persistedSettings>().ballMaterialSelected;              //get the int saved in the savefile
        GetComponent<ParticleSystemRenderer>().material = allMaterials[materialID];                                         //set the material
    }
    //change the main ball material
    void changeBallColour() {
        int materialID = GameObject.Find("Controller").GetComponent<persistedSettings>().ballMaterialSelected;              //get savefile material index
        gameObject.GetComponent<Renderer>().material = allMaterials[materialID];                                            //set the material - reallt simple
    }
    //update the color of the terrain
    void changeBlockColour() {
        int materialID = GameObject.Find("Controller").GetComponent<persistedSettings>().blockMaterialSelected;            //as above
        gameObject.GetComponent<Renderer>().material = allMaterials[materialID];                                           //as above
        // blockBehaviour.Update applies defaultMaterial every frame, so setting only the renderer
        // would be overwritten.
        gameObject.GetComponent<blockBehaviour>().defaultMaterial = allMaterials[materialID];                               //as above but update the blocks own material, because its cached in the class
    }
    //update the background
    void changeBackgroundColour() {
        int materialID = GameObject.Find("Controller").GetComponent<persistedSettings>().backgroundMaterialSelected;        //as above
        Color backgroundColour = allMaterials[materialID].color;                                                            //we need the main camera background colours then, in simple terms, set the camera material clear flag to one with background
        // The clear flag is set so backgroundColor is drawn instead of a skybox.
        GetComponent<Camera>().clearFlags = CameraClearFlags.SolidColor;                                                    //updating the background
        GetComponent<Camera>().backgroundColor = backgroundColour;                                                          //we also, need to redaer the camera to that colour chosen
    }
}
