/*
 * When an object whose root is tagged Player enters, the gameplay buttons are hidden, the cameras
 * are turned off and the first child is shown. Then an explosion is activated, a fixed set of
 * input messages goes to MAIN, and four seconds later the level-complete dialog opens.
 */
using UnityEngine;
using System.Collections;

public class Car_Detector : MonoBehaviour {
	
	public GameObject explosion;
	
	void OnTriggerEnter(Collider col)
	{
		
		if(col.transform.root.tag == "Player")
		{
			
			   
			GameObject.Find ("Gameplay Script").GetComponent<GamePlay_Script>().hide_all_game_play_buttons();
			GameObject.Find ("Gameplay Script").GetComponent<GamePlay_Script>().turn_off_all_cameras ();
			
			gameObject.transform.GetChild(0).gameObject.SetActive(true);
			
			
			StartCoroutine ( level_complete());
			
		}
		
	}
	
	IEnumerator level_complete ()
	{
		
		explosion.SetActive(true);
		
		// SendMessage calls the named method on MAIN's scripts. The handbrake and steer-left are
		// pressed, and the other inputs are released.
		GameObject.Find ("MAIN").SendMessage("HandBrakeDown");
		GameObject.Find ("MAIN").SendMessage("AcceleratorUp");
		GameObject.Find ("MAIN").SendMessage("SteerLeftDown");
		GameObject.Find ("MAIN").SendMessage("SteerRightUp");
		GameObject.Find ("MAIN").SendMessage("ReverseUp");
		
		yield return new WaitForSeconds(4);
		
		GameObject.Find ("Gameplay Script").GetComponent<GamePlay_Script>().level_complete_dailoug();
		
	}
	
}
