/*
 * On Level7 and Level3-New, this trigger runs a timed attack while the player is inside it. The
 * attack plays this object's kick animation and the hit animation on child 0 of
 * Player_Controller_Level7. One second later it plays a sound and sets Got_Hit. After two more
 * seconds it removes 15 health, and after half a second more it clears the flags. delayed_Call
 * blocks a new run until the current one ends. Update clears Got_Hit once police_man_dead is set.
 */
using UnityEngine;
using System.Collections;

public class Police_Man_Collided_With_Now_HIt : MonoBehaviour {
	public bool delayed_Call = false, exited_trigger = false, police_man_dead = false;
	public bool once = false;
	void Start () {
		
	}
	
	void Update () {
		if(Application.loadedLevelName == "Level7" || Application.loadedLevelName == "Level3-New" ){
			// once makes the Got_Hit reset happen on a single frame only, not on every frame after
			// the death.
			if(police_man_dead && once == false){
				once = true;
				GameObject.Find("Player_Controller_Level7").transform.GetChild(0).GetComponent<Animator>().SetBool("Got_Hit", false);
			}
		}
	}
	void OnTriggerEnter(Collider col){

		if(Application.loadedLevelName == "Level7" || Application.loadedLevelName == "Level3-New" ){
			if(col.transform.tag == "Player" && police_man_dead == false && delayed_Call == false){
				exited_trigger = false;
				StartCoroutine(delayed_health_deduction());
			}
			
		}
		
	}
	/// <summary>
	/// Each run takes 3.5 seconds. While the player stays inside, OnTriggerStay starts the next
	/// run, so 15 health is lost about every 3.5 seconds.
	/// </summary>
	IEnumerator delayed_health_deduction(){
		if(Application.loadedLevelName == "Level7" || Application.loadedLevelName == "Level3-New" ){
			// Both callers clear exited_trigger just before StartCoroutine, and the body runs at
			// once up to the first yield, so this test passes for them.
			if(exited_trigger == false){
				exited_trigger = true;
				// This keeps OnTriggerEnter and OnTriggerStay from starting another run until this one ends.
				delayed_Call = true;
				GetComponent<Animator>().SetBool("kick_him_now", true);
				GameObject.Find("Player_Controller_Level7").transform.GetChild(0).GetComponent<Animator>().SetBool("hit_him", true);
				yield return new WaitForSeconds(1);
				GameObject.Find("Hero Got Hit").GetComponent<AudioSource> ().Play ();
				GameObject.Find("Player_Controller_Level7").transform.GetChild(0).GetComponent<Animator>().SetBool("Got_Hit", true);
				yield return new WaitForSeconds(2);
				GameObject.Find("Player_Controller_Level7").GetComponent<FPS_Controller_Handler>().deduct_health(15);
				yield return new WaitForSeconds(0.5f);
				GameObject.Find("Player_Controller_Level7").transform.GetChild(0).GetComponent<Animator>().SetBool("Got_Hit", false);
				exited_trigger = false;
				delayed_Call = false;
			}
			
		}
		
		
	}
	void OnTriggerStay(Collider col){

		if(Application.loadedLevelName == "Level7" || Application.loadedLevelName == "Level3-New" ){
			if(col.transform.tag == "Player" && police_man_dead == false && delayed_Call == false){
				exited_trigger = false;
				StartCoroutine(delayed_health_deduction());
			}
		}
	}
	/// <summary>
	/// Leaving only stops the kick animation. A run already past its first yield keeps going and
	/// still removes the health.
	/// </summary>
	void OnTriggerExit(Collider col){
		if(Application.loadedLevelName == "Level7" || Application.loadedLevelName == "Level3-New" ){
			if(col.transform.tag == "Player"&& police_man_dead == false){
				GetComponent<Animator>().SetBool("kick_him_now", false);
				exited_trigger = true;
				
			}
		}
		
	}
}
