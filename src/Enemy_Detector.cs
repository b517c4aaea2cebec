using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The range trigger on each enemy: when the player comes in reach, hands this enemy to the player's
/// FPS_Controller_Handler for the attack and makes the attack button interactable, and when he leaves
/// it, makes the button not interactable again. In the first Level1-New tutorial it shows the punch
/// hint once.
/// </summary>
public class Enemy_Detector : MonoBehaviour {

	bool once_tutorial;

	void OnTriggerEnter(Collider col)
	{
		if(col.transform.root.tag == "Player")
		{
			FPS_Controller_Handler player = col.transform.root.GetComponent<FPS_Controller_Handler> ();
			player.set_enemy_collided (gameObject);
			player.attack_button.GetComponent<Button> ().interactable = true;

			if(Application.loadedLevelName == "Level1-New" && PlayerPrefs.GetInt("Tutorial_Display") == 0 && once_tutorial == false)
			{
				once_tutorial = true;
				GameObject.Find ("Gameplay Script").GetComponent<GamePlay_Script> ().punch_him ();
			}
		}
	}

	void OnTriggerExit(Collider col)
	{
		if(col.transform.root.tag == "Player")
		{
			col.transform.root.GetComponent<FPS_Controller_Handler> ().attack_button.GetComponent<Button> ().interactable = false;
		}
	}
}
