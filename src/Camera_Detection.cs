/*
 * Drives a detector on the level's root object. Update starts a cycle that pauses the root
 * Animator and then resumes it. Each cycle clears once when it ends, so the next frame starts
 * another. When the player's root enters the trigger, that cycle is cancelled and a timed fail
 * sequence runs instead.
 */
using UnityEngine;
using System.Collections;

public class Camera_Detection : MonoBehaviour {
	
	
	public bool once;
	public GameObject fail_camera;
	
	 // Use this for initialization
	void Start () {
	
	}
	
    // Update is called once per frame
    void Update () {

		// once stays true while a cycle runs. In levels other than Level4 and Level5,
		// stop_animation never clears it, so no cycle repeats.
		if(!once)
				{
					once = true;
					StartCoroutine ( stop_animation());
				}
    }
    
    IEnumerator stop_animation ()
    {
    	if(Application.loadedLevelName ==  "Level4")
    	{
    		// Level4 cycle: paused 6 s, moving 6 s, then repeat. Level5 cycle: paused 5 s, moving
    		// 3 s.
    		transform.root.GetComponent<Animator>().enabled = false;
    		yield return new WaitForSeconds(6);
    		transform.root.GetComponent<Animator>().enabled = true;
			yield return new WaitForSeconds(6);
			once = false;
		
			}
		
		if(Application.loadedLevelName ==  "Level5")
    	{
    		transform.root.GetComponent<Animator>().enabled = false;
    		yield return new WaitForSeconds(5);
    		transform.root.GetComponent<Animator>().enabled = true;
			yield return new WaitForSeconds(3);
			once = false;
		}
    	
    }
 
	void OnTriggerEnter(Collider col)
	{
	  if(col.transform.root.tag == "Player" )
	  {
	  	// A pause that is still waiting would turn the Animator back on after the catch.
	  	StopAllCoroutines();
	  	col.transform.root.GetComponent<FPS_Controller_Handler>().forward_Movement_Up();
	  	
	  	// The Animator is frozen and the mesh hidden before the fail camera replaces the other
	  	// cameras.
	  	transform.root.GetComponent<Animator>().enabled = false;
	  	GetComponent<MeshRenderer>().enabled = false;
	  	
	  	fail_camera.SetActive(true);
	  	
	  	GameObject.Find("Gameplay Script").GetComponent<GamePlay_Script>().turn_off_all_cameras();
	  	GameObject.Find("Gameplay Script").GetComponent<GamePlay_Script>().hide_all_game_play_buttons();
	  	
	  	StartCoroutine ( delayed_fail());
	  }
	  
	}
	
	/// <summary>
	/// Timeline after the catch: click sound at 0 s, going-down sound at 1 s, fail dialog at 4 s.
	/// </summary>
	IEnumerator delayed_fail()
	{
		GameObject.Find ("Camera_Click").GetComponent<AudioSource>().Play();
	  	yield return new WaitForSeconds(1);
	  	GameObject.Find ("Going Down").GetComponent<AudioSource>().Play();
	  	yield return new WaitForSeconds(3);
	  	GameObject.Find ("Gameplay Script").GetComponent<GamePlay_Script>().level_fail_dailoug();
	}
}
