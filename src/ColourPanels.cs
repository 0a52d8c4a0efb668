using System.Collections.Generic;
using UnityEngine;

public class ColourPanels: MonoBehaviour {

	public GameObject ballColourPanel;		//gameobjects
	public GameObject floorColourPanel;
	public GameObject bgColourPanel;

	Dictionary<int, GameObject> activeList;				//list of numbers with its corresponding object

	public int currentPanelActive;				//current panel

	// method on startup
	void Start() {
		// The keys match the type numbers 0, 1 and 2 that the showPanel buttons pass in.
		activeList = new Dictionary<int, GameObject>() {
			{0, ballColourPanel },																//0, 1, 2 base ID
			{1, floorColourPanel },
			{2, bgColourPanel }
		};

	}

	
	public void showPanel(int panelID) {							//show a panel with ID
		// Clicking the button of an open panel closes it, but currentPanelActive keeps its ID.
		if(activeList[panelID].activeSelf) {						//if the actvil one is active
			activeList[panelID].SetActive(false);					//turn it off
			return;													//exoit method
		}
        hidePanels();												//hide all
		activeList[panelID].SetActive(true);						//turn specified on
		currentPanelActive = panelID;								//set the global var to the way we did
	}
    //hide panels
	public void hidePanels() {
		foreach(KeyValuePair<int, GameObject> panel in activeList) {
			activeList[panel.Key].SetActive(false);
            // -1 marks that no panel is open; getActive throws for it.
            currentPanelActive = -1;
        }
	}

	public GameObject getActive() {									//get current panel
		return activeList[currentPanelActive];
	}
}
