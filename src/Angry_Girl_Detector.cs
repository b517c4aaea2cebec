/*
 * When a collider named with Waypoint 2 enters, walking stops, and one second later this object is
 * turned to zero rotation.
 */
using UnityEngine;
using System.Collections;

public class Angry_Girl_Detector : MonoBehaviour {
	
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
		 
		if(col.transform.name.Contains("Waypoint 2"))
		{
			StartCoroutine ( delayed());
		}
		
	}

	IEnumerator delayed ()
	{

		gameObject.GetComponent<Animator>().SetBool("start_walking",false);
		
		// After the wait, the argument voice-over plays and the argument animation starts.
		yield return new WaitForSeconds(1);
		
		transform.eulerAngles = new Vector3(0,0,0);
		
		GameObject.Find ("Voice Over_Argument").GetComponent<AudioSource>().Play ();
		
		gameObject.GetComponent<Animator>().SetBool("stop_walking_agru_start",true);
	}

}
