/*
 * Picks one reward by weighted chance from a fixed table of 36 entries grouped by type 0, 1 and 2,
 * where the same name appears in each group with its own weight.
 */
using UnityEngine;
using System.Collections.Generic;

public class randomLoot : MonoBehaviour {

	 private List<reward> possibleRewards = new List<reward>
	{
		new reward("SM_aqua",20, 0),
		new reward("SM_black",15, 0),
		new reward("SM_blue",20, 0),
		new reward("SM_green",20, 0),
		new reward("SM_orange",20, 0),
		new reward("SM_pink",20, 0),
		new reward("SM_purple",0, 0),
		new reward("SM_red",20, 0),
		new reward("SM_yellow",20, 0),
		new reward("SM_gold",5, 0),
		new reward("SM_white",20, 0),
		new reward("SM_hyperblue",10, 0),

		new reward("SM_aqua",20, 1),
		new reward("SM_black",15, 1),
		new reward("SM_blue",20, 1),
		new reward("SM_green",20, 1),
		new reward("SM_orange",20, 1),
		new reward("SM_pink",20, 1),
		new reward("SM_purple",20, 1),
		new reward("SM_red",20, 1),
		new reward("SM_yellow",20, 1),
		new reward("SM_gold",5, 1),
		new reward("SM_white",0, 1),
		new reward("SM_hyperblue",10, 1),

		new reward("SM_aqua",20, 2),
		new reward("SM_black",15, 2),
		new reward("SM_blue",20, 2),
		new reward("SM_green",20, 2),
		new reward("SM_orange",20, 2),
		new reward("SM_pink",20, 2),
		new reward("SM_purple",0, 2),
		new reward("SM_red",20, 2),
		new reward("SM_yellow",20, 2),
		new reward("SM_gold",5, 2),
		new reward("SM_white",20, 2),
		new reward("SM_hyperblue",10, 2)
		
	};

	 public reward getRandomReward(){
		// Random.Range with floats can return the maximum itself, and such a draw matches no
		// entry, so the loop draws again.
		while(true){
		//Get total chance
			
				var chances = 0f;
				
				// The total is recomputed on each call; for this table it is 190 per type and 570
				// in all.
				foreach (var reward in possibleRewards){
					chances += reward.chance;
				}
				
				
				
				var randomRewardChooser = Random.Range(0f, chances);
				var runningChancesChecker = 0f;
				
				for(int i = 0; i < possibleRewards.Count; i++){
					runningChancesChecker += possibleRewards[i].chance;
					
					// Because the test is strict less-than, zero-chance entries are never
					// returned. For example, a draw of 30 passes aqua (running 20) and stops at
					// black (running 35) of type 0.
					if(randomRewardChooser < runningChancesChecker){
						return possibleRewards[i];
					}
				}
		}
	}
}


public class reward
{
	public string name;
	public float chance;

	public int type = -1;
	
	public reward(string nam, float ch, int typ)
	{
		name = nam;
		chance = ch;
		type = typ;
	}
}
