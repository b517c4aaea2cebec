/*
 * Opens a door while an object whose root is tagged Player is inside the trigger and closes it
 * when that object leaves, by toggling open_door on the door's Animator. In Level5, the first
 * entry at the door named 2nd Exit Door also starts a delayed step that turns the Level5 player
 * and shows the arrow object.
 */
using UnityEngine;
using System.Collections;

public class Animation_Event_Detection : MonoBehaviour {

	 bool open_door;
	 bool once; 
	 
	public GameObject door;
	public GameObject give_objective;
	public GameObject arrow_animation_hack;
    
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	void OnTriggerEnter(Collider col)
	{
		if(col.transform.root.tag == "Player")
		{
			door.GetComponent<Animator>().SetBool("open_door",true);
			
			if(Application.loadedLevelName == "Level5" && door.name ==  "2nd Exit Door" && once == false)
			{
				// once keeps the Level5 objective from being started again on later entries.
				once = true;
				StartCoroutine ( delayed_objective_spawner());
			}
		}
		
	}

 	void  OnTriggerExit ( Collider col  ){

 		if(col.transform.root.tag == "Player")
	    {
			door.GetComponent<Animator>().SetBool("open_door",false);
		}
	}

	
	IEnumerator delayed_objective_spawner()
	{
		yield return new WaitForSeconds(2);
		
		GameObject.Find("Player_Controller_Level5").transform.eulerAngles = new Vector3(0,360,0);
		
		arrow_animation_hack.SetActive(true);
		// The arrow's root box collider is enabled together with the arrow, and then a new
		// objective is issued.
		arrow_animation_hack.transform.root.GetComponent<BoxCollider>().enabled = true;
		
		give_objective.SetActive(true);
		GameObject.Find("Gameplay Script").GetComponent<GamePlay_Script>().give_player_new_objective ();

	}
	
	
}
