using UnityEngine;

/// <summary>
/// On each guard's detection cone (tagged "Det_Cone", made smaller while the player sneaks): a player
/// entering it is caught and stopped, and the level fails.
/// </summary>
public class Guard_Cone_Detection : MonoBehaviour {

	void OnTriggerEnter(Collider col)
	{
		if(col.transform.root.tag == "Player")
		{
			FPS_Controller_Handler player = col.transform.root.GetComponent<FPS_Controller_Handler> ();
			player.caught = true;
			player.forward_Movement_Up ();
			GameObject.Find ("Gameplay Script").GetComponent<GamePlay_Script> ().hide_all_game_play_buttons ();
			GameObject.Find ("Gameplay Script").GetComponent<GamePlay_Script> ().level_fail_dailoug ();
		}
	}
}
