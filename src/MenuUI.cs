using UnityEngine;
using UnityEngine.UI;

public class MenuUI : MonoBehaviour {
    //UI INPUTS
    public Text coinText;               //displays number of coin text
    public Text itemText;               //displays the game item name
    public Text shopButton;             //changes the opacity if the chest is available for purchase or not
    public GameObject rewardPanel;      //panel to be shon when its revield what item the user bought
    public chestRotation chestRotation; //class of the chest, so we can get the item and it NAME
    public persistedSettings PersistedSettings;//used to access the current coin count

    void Start() {
        PersistedSettings = GameObject.Find("Controller").GetComponent<persistedSettings>();                                                    //access controller
        coinText = transform.Find("Coins").gameObject.GetComponent<Text>();                                                                     //access ui
        itemText = transform.Find("pnl_Reward").transform.Find("txt_item").gameObject.GetComponent<Text>();
        shopButton  = transform.Find("btn_ChestOpen").transform.Find("txt_Open").gameObject.GetComponent<Text>();
        chestRotation = GameObject.Find("chest").GetComponent<chestRotation>();
    }

	void Update () {
        coinText.text = "Coins: " + PersistedSettings.playerCurrency.ToString();            //save coin count

        // Stays null until the first chest is opened.
        if(chestRotation.lastLoot != null) {                                                //if we bought something
            itemText.text = "The " + chestRotation.removeSM(chestRotation.lastLoot.name) + " " + chestRotation.getTypeString(chestRotation.lastLoot.type) + "!"; //update item text
        }
        // Only ever fades the text; the alpha is not raised again when the coins reach the chest
        // price.
        if(PersistedSettings.playerCurrency < chestRotation.chestPrice) {                        //if the user has enough money to buy item
            Color alpha = shopButton.color;                                                 //get colour to change opcaity to lower level
            alpha.a = 0.2f;                                                                 //set opacity low (used for dialouge into make to buy - nice)
            shopButton.color = alpha;                                                       //flick the vlaue
        }
    }

    //listenr for back button
    public void closeReward() {                                                         //close the reward panel, happens after openeing chest in game world
        rewardPanel.SetActive(false);                                                   //turn it off
        // Moves the chest from state 6 to 7 so it resets.
        chestRotation.addState();                                                       //and state iteration/change
    }
}
