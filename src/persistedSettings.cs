using System.Collections.Generic;
using UnityEngine;

public class persistedSettings : MonoBehaviour {
    public int ballMaterialSelected;
    public int blockMaterialSelected;
    public int backgroundMaterialSelected;
    public int topScore;
    public int playerCurrency;
    public List<Material> allMaterials;
    public List<MaterialData> allMaterialsUnlocked; 
    static persistedSettings instance;                                  //the copy kept across scenes

    void Awake() {
        // The object lives across scene loads; a copy that comes up when its scene is loaded
        // again removes itself, so the first one stays the only Controller.
        if (instance != null) {
            Destroy(transform.gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(transform.gameObject);                        //when changing from scene 1/2 dont remove thsi object, thats how we can persist data
        // The list is created before Load so that loaded entries can be added to it.
        allMaterialsUnlocked = new List<MaterialData> { };                       //make new fresh list
        GetComponent<saveHandler>().Load();                                       //access the savehandler for json stuff
    }

    void Start() {
        // An empty list after loading means there is no save, so the defaults are unlocked for
        // each type.
        if (allMaterialsUnlocked.Count == 0) {                                                  //on start for new users
            allMaterialsUnlocked.Add(new MaterialData(getMaterialByName("SM_purple"), 0));      //create 3 new unlocked materails (Ball default W/B/E[as in BG])
            allMaterialsUnlocked.Add(new MaterialData(getMaterialByName("SM_white"), 1));
            allMaterialsUnlocked.Add(new MaterialData(getMaterialByName("SM_purple"), 2));
        }
    }

    public void unlockMaterial(string name, int type) {                                         //try to unlock, takes two args, NAME of item and TYPE (int 0,1,2)
        if (isUnlocked(name, type)) {                                                           //if material is already unlocked, dont unlock duplicate
            return;
        }
        // The entry holds null if the name matches no material.
        allMaterialsUnlocked.Add(new MaterialData(getMaterialByName(name), type));              //give price
    }

    /// <summary>
    /// The name must match the material asset's name exactly, which is case sensitive.
    /// </summary>
    public Material getMaterialByName(string name) {                                            //get material name as string, AFTER import into studio engine (unity with CAPS)
        foreach (Material found in allMaterials) {                                              //switch for every available item
            if (found.name == name) {                                                           //if we find match we return it
                return found;
            }
        }
        return null;                                                                            //null if nothing was found
    }

    public bool isUnlocked(string matName, int matType) {
        foreach(MaterialData material in allMaterialsUnlocked) {                                //bool if materail is unlocked base on the material data type 
            // If the name matches nothing, this compares with null, so it returns true for any
            // entry that has a null material.
            if (material.material == getMaterialByName(matName) && material.materialType == matType) {
                return true;                                                                    //if we find it return true
            }
        }
        return false;                                                                           //or false
    }

    public bool isUnlocked(int matID, int matType) {                                            //same as above is done, but by ID - material ID instead of the name, type is still the tpe
        foreach (MaterialData material in allMaterialsUnlocked) {
            // Throws if matID is out of range for allMaterials.
            if(allMaterials[matID] == material.material && material.materialType == matType) {
                return true;
            }
        }
        return false;
    }
}

public class MaterialData {                                                                     //used to store a material combination
    public int materialType;
    public Material material;

    public MaterialData(Material mat, int type) {
        this.materialType = type;
        this.material = mat;
    }
}
