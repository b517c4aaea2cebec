/*
 * When a collider whose name contains TNT enters, a pick-up sequence runs on
 * Player_Controller_Level8. The buttons are hidden, forward and backward movement are released,
 * pick_tnt_dynamite_sticks is called, and the world sticks are swapped for the in-hand ones. After
 * three seconds a voice-over plays, the player stands up and the buttons return.
 */
using UnityEngine;
using System.Collections;

public class Collect_Door_Opening_Bomb : MonoBehaviour {

	public GameObject dynamite_sticks_in_hand;
	public GameObject original_sticks;
	
	public bool has_bomb_picked;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider col)
	{
	 	if(col.transform.name.Contains("TNT"))
			{
				StartCoroutine ( stand_up_now());
			}
	}
		
		 IEnumerator stand_up_now ()
		{
		 		GameObject.Find("Gameplay Script").GetComponent<GamePlay_Script>().hide_all_game_play_buttons();
				GameObject.Find("Player_Controller_Level8").GetComponent<FPS_Controller_Handler>().forward_Movement_Up();
				GameObject.Find("Player_Controller_Level8").GetComponent<FPS_Controller_Handler>().backward_Movement_Up();
				
				GameObject.Find("Player_Controller_Level8").GetComponent<FPS_Controller_Handler>().pick_tnt_dynamite_sticks();
				
				original_sticks.SetActive(false);
				dynamite_sticks_in_hand.SetActive(true);
				
				yield return new WaitForSeconds(3);
				
				GameObject.Find ("Voice Over_Blow").GetComponent<AudioSource>().Play();
				GameObject.Find("Player_Controller_Level8").GetComponent<FPS_Controller_Handler>().stand_up_after_pick_up();
				
				// Set only after the delay, so readers see false during the three-second pick-up.
				has_bomb_picked = true;
				
				GameObject.Find("Gameplay Script").GetComponent<GamePlay_Script>().show_all_game_play_buttons();
				
		}
	
}
