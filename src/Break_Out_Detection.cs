/*
 * Fails the level for the Level3 player. While that player's open_door_bool is true and a collider
 * named with Player_Controller_Level3 enters or stays in the trigger, the gameplay buttons are
 * hidden and the level-fail dialog is shown.
 */
using UnityEngine;

public class Break_Out_Detection : MonoBehaviour {
	
	public bool once;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
 void OnTriggerEnter(Collider col){
	 if(col.transform.name.Contains("Player_Controller_Level3"))
	{
		
		if(GameObject.Find("Player_Controller_Level3").GetComponent<FPS_Controller_Handler>().open_door_bool)
		{
			once = true;
			GameObject.Find ("Gameplay Script").GetComponent<GamePlay_Script>().hide_all_game_play_buttons();
			GameObject.Find ("Gameplay Script").GetComponent<GamePlay_Script>().level_fail_dailoug();	
		}
		
	}
}

 /// <summary>
 /// Stay repeats the check on every physics step, so the fail also fires when open_door_bool
 /// becomes true while the player is already inside.
 /// </summary>
 void OnTriggerStay(Collider col){
	 if(col.transform.name.Contains("Player_Controller_Level3"))
	{
		
		if(GameObject.Find("Player_Controller_Level3").GetComponent<FPS_Controller_Handler>().open_door_bool)
		{
			once = true;
			GameObject.Find ("Gameplay Script").GetComponent<GamePlay_Script>().hide_all_game_play_buttons();
			GameObject.Find ("Gameplay Script").GetComponent<GamePlay_Script>().level_fail_dailoug();	
		}
	}
}
}
