/*
 * Works as a trigger in Level3 and Level1-New: while a collider whose name contains Active_Button
 * is inside, the button cover is hidden and the slider filler is shown, and leaving the trigger
 * swaps them back. In Level4 the first entry of a New Objective_Giver saves a checkpoint flag and
 * gives the player a new objective.
 */
using UnityEngine;

public class Activate_Fil_Button : MonoBehaviour {
	
	public GameObject fil_button_cover;
	public GameObject slider_filler;
	public GameObject new_objective_text;
	
	public bool once;
	public bool once_tutorail;
	
	void OnTriggerEnter(Collider col)
	{
		if(Application.loadedLevelName == "Level3" || Application.loadedLevelName == "Level1-New" )
		{
			if(col.transform.name.Contains("Active_Button"))
			{
				fil_button_cover.SetActive(false);
				slider_filler.SetActive(true);

				// The tutorial callback runs at most once per component, and only while the
				// Tutorial_Display preference is still 0.
				if(Application.loadedLevelName == "Level1-New" && PlayerPrefs.GetInt("Tutorial_Display") == 0 && once_tutorail == false )
				{
					once_tutorail = true;
					GameObject.Find("Gameplay Script").GetComponent<GamePlay_Script>().file_once();
				}
			}			
		}
		
		if(Application.loadedLevelName == "Level4" )
		{
			if(col.transform.name.Contains("New Objective_Giver") && once == false )
			{
				once = true;
				
				// Checkpoint_Save is written before the objective is given.
				PlayerPrefs.SetInt("Checkpoint_Save", 1);
				
				GameObject.Find("Gameplay Script").GetComponent<GamePlay_Script>().give_player_new_objective ();
				new_objective_text.SetActive(true);
			}	
		}
		
	}
	
	void  OnTriggerExit ( Collider col  ){

		if(Application.loadedLevelName == "Level3" || Application.loadedLevelName == "Level1-New" )
		{
			if(col.transform.name.Contains("Active_Button"))
			{
				fil_button_cover.SetActive(true);
				slider_filler.SetActive(false);
			}
				
		}	
		
	}

}
