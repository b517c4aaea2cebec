/*
 * Restores the Level1 boss-chase checkpoint when the scene starts. If Saved_State is 1 and
 * level1_checkpoint is "true", the saved entry side is read and Player_Controller is placed at the
 * opposite spawn with its side flags swapped. Its guard_death_counter is set to 4, both side
 * triggers and every listed enemy are disabled, and two seconds later this object starts running.
 */
using UnityEngine;
using System.Collections;

public class Checkpoint_Check : MonoBehaviour {
	
	public GameObject player_spawn_left;
	public GameObject player_spawn_right;
	
	public GameObject left_trigger;
	public GameObject right_trigger;
	
	public GameObject[] enemies;
	// Use this for initialization
	void Start () {
	
	    // Boss_Runner_Script writes both keys, so on a fresh game the check fails and nothing
	    // changes.
	    if(PlayerPrefs.GetInt("Saved_State") == 1 && PlayerPrefs.GetString("level1_checkpoint") == "true" )
		{
			// Example: a saved "left" puts the player at the right spawn with
			// player_entered_from_right true, so Boss_Runner_Script then sends the boss along the
			// left path.
			if(PlayerPrefs.GetString("Player_entered_position") == "left" )
		    {
		    	GameObject.Find("Player_Controller").GetComponent<Path_Selector_Final_Enemy>().player_entered_from_left = false;
		    	GameObject.Find("Player_Controller").GetComponent<Path_Selector_Final_Enemy>().player_entered_from_right = true;
		    	
		        GameObject.Find("Player_Controller").transform.position = new Vector3(player_spawn_right.transform.position.x,player_spawn_right.transform.position.y,player_spawn_right.transform.position.z);
				GameObject.Find("Player_Controller").transform.eulerAngles = new Vector3(player_spawn_right.transform.eulerAngles.x,player_spawn_right.transform.eulerAngles.y ,player_spawn_right.transform.eulerAngles.z);
				// A counter of 4 matches the value Boss_Runner_Script's Update waits for, so the
				// escape sequence starts as if every guard had died.
				GameObject.Find("Player_Controller").GetComponent<FPS_Controller_Handler>().guard_death_counter = 4;
				
				StartCoroutine ( delayed_run());
				left_trigger.SetActive(false);
				right_trigger.SetActive(false);
				for(int i= 0; i<enemies.Length; i++)
				{
					enemies[i].SetActive(false);
				}
		    		
	    	}
	    	else if(PlayerPrefs.GetString("Player_entered_position") == "right" )
		    {
		    	
		    	GameObject.Find("Player_Controller").GetComponent<Path_Selector_Final_Enemy>().player_entered_from_left = true;
		    	GameObject.Find("Player_Controller").GetComponent<Path_Selector_Final_Enemy>().player_entered_from_right = false;
		    	
		        GameObject.Find("Player_Controller").transform.position = new Vector3(player_spawn_left.transform.position.x,player_spawn_left.transform.position.y,player_spawn_left.transform.position.z);
				GameObject.Find("Player_Controller").transform.eulerAngles = new Vector3(player_spawn_left.transform.eulerAngles.x,player_spawn_left.transform.eulerAngles.y,player_spawn_left.transform.eulerAngles.z);
				GameObject.Find("Player_Controller").GetComponent<FPS_Controller_Handler>().guard_death_counter = 4;

				left_trigger.SetActive(false);
				right_trigger.SetActive(false);
				
				StartCoroutine ( delayed_run());
					for(int i= 0; i<enemies.Length; i++)
				{
					enemies[i].SetActive(false);
				}
		    		
	    	}
	    	
	   }
	}	
		
			/// <summary>
			/// Matches Boss_Runner_Script's delayed_run, which is not started there once
			/// Saved_State is 1.
			/// </summary>
			IEnumerator delayed_run ()
		{
			yield return new WaitForSeconds(2);
			
			
			gameObject.GetComponent<Animator>().applyRootMotion = false;
			gameObject.GetComponent<SWS.splineMove>().speed = 20;
			gameObject.GetComponent<Animator>().SetBool("time_to_run",true);
			
		}
			
			
			
}
