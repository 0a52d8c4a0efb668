using UnityEngine;
using UnityEngine.UI;

public class colourBlockSelectedBehaviour : MonoBehaviour {

    persistedSettings settings;			//settings

    //start method
    void Start() {
        settings = GameObject.Find("Controller").GetComponent<persistedSettings>();        //access settings
    }

    public void changeColour(int id) {                                                  //upadte the selected material
        var colour = GetComponent<Button>().colors;                                     //get colours
        // The normal colour always comes from the ball selection, while the highlight comes from
        // id.
        colour.normalColor = settings.allMaterials[settings.ballMaterialSelected].color;//set the normal state colour
        colour.highlightedColor = new Color(settings.allMaterials[id].color.r, settings.allMaterials[id].color.g, settings.allMaterials[id].color.b, 0.6f);//edit so it fades in properly
        GetComponent<Button>().colors = colour;                                         //set back to the base button colour
    }
}
