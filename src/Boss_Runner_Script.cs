/*
 * Runs the boss's escape. Update polls the player's guard_death_counter. When it reaches 4,
 * now_make_a_run_for_it plays a two-second camera cut and then sets call_run. On the next frame
 * the boss starts moving on a spline along the side opposite the player's entry, the enemy car
 * appears and a text shows for five seconds. On the first playthrough the entry side is saved to
 * PlayerPrefs for Checkpoint_Check, and after two more seconds delayed_run makes the boss run.
 */
using UnityEngine;
using System.Collections;
using SWS;

public class  Boss_Runner_Script : MonoBehaviour {

	
	 bool once;
	 bool once_call;
	 bool call_run;
	 
		    GameObject player_obj;
			
			public SWS.PathManager left_path;
			public SWS.PathManager right_path;
			public GameObject switch_camera;
			public GameObject enemy_car;
			
			public GameObject currpt_text;
	
		void  Start ()
		{
			// Looked up once, so Player_Controller must exist when the scene starts.
			player_obj = GameObject.Find("Player_Controller").gameObject;
		}

	void  Update (){ 
		
					// Requires the counter to equal 4 exactly; once_call makes the sequence start
					// only once.
					if(player_obj.GetComponent<FPS_Controller_Handler>().guard_death_counter == 4 && once_call == false )
					{
						once_call = true;
						
						StartCoroutine (now_make_a_run_for_it());
					}
					
					// call_run is set at the end of now_make_a_run_for_it, so this block runs
					// once, on the first frame after the camera cut.
					if(call_run == true && once == false )
					{
						once = true;
						
						gameObject.GetComponent<splineMove>().enabled = true;
						enemy_car.SetActive(true);
						StartCoroutine ( display_currpt_text());
						
						// The boss takes the opposite path: a player who entered from the left
						// gets the right path, and the reverse.
						if(player_obj.GetComponent<Path_Selector_Final_Enemy>().player_entered_from_left)
						{
							gameObject.GetComponent<splineMove>().SetPath(right_path);
							
							// Only the first run saves the side and sets Saved_State to 1. When
							// Saved_State is already 1, delayed_run is not started here;
							// Checkpoint_Check's Start reads the same keys and starts an identical
							// run.
							if(PlayerPrefs.GetInt("Saved_State") == 0)
						    {
								PlayerPrefs.SetString("Player_entered_position", "left" );
								PlayerPrefs.SetInt("Saved_State",1);
								StartCoroutine ( delayed_run());
						    }
						}
						
						if(player_obj.GetComponent<Path_Selector_Final_Enemy>().player_entered_from_right)
						{
							gameObject.GetComponent<splineMove>().SetPath(left_path);
							
							if(PlayerPrefs.GetInt("Saved_State") == 0)
						    {
								PlayerPrefs.SetString("Player_entered_position", "right" );
								PlayerPrefs.SetInt("Saved_State",1);
								StartCoroutine ( delayed_run());
						    }
						}
						
						
						
					}
			
	}
	
	IEnumerator display_currpt_text()
	{
			currpt_text.SetActive(true);
			yield return new WaitForSeconds(5);
			currpt_text.SetActive(false);
	}
	
	
	IEnumerator delayed_run ()
	{
		yield return new WaitForSeconds(2);
		
		gameObject.GetComponent<splineMove>().speed = 20;
		
		gameObject.GetComponent<Animator>().applyRootMotion = false;
		gameObject.GetComponent<Animator>().SetBool("time_to_run",true);
	
	}
	
	
	
	IEnumerator now_make_a_run_for_it ()
	{
		
		gameObject.GetComponent<Animator>().SetBool("my_sec_gone",true);
		
		
		// The checkpoint flag is written only while no state has been saved.
		if(PlayerPrefs.GetInt("Saved_State") == 0)
		   PlayerPrefs.SetString("level1_checkpoint","true");
		
		
			switch_camera.SetActive(true);
			GameObject.Find ("Gameplay Script").GetComponent<GamePlay_Script>().hide_all_game_play_buttons ();
			GameObject.Find ("Gameplay Script").GetComponent<GamePlay_Script>().turn_off_all_cameras ();
		
			yield return new WaitForSeconds(2);

			call_run = true;
			switch_camera.SetActive(false);
			GameObject.Find ("Gameplay Script").GetComponent<GamePlay_Script>().show_all_game_play_buttons ();
			GameObject.Find ("Gameplay Script").GetComponent<GamePlay_Script>().main_camera.SetActive(true);
			
	}
}
