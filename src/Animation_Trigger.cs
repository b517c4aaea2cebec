/*
 * When an object whose root is tagged Angry Girl enters, the hero and the cut-scene camera are
 * activated.
 */
using UnityEngine;

public class Animation_Trigger : MonoBehaviour {
	
	public GameObject hero;
	public GameObject cut_scene_camera;
	
	 
	 void OnTriggerEnter ( Collider col  ){
				 
		if(col.transform.root.tag == "Angry Girl")
		{
			hero.SetActive (true);
			cut_scene_camera.SetActive (true);
		}
		
	 }
}
