using UnityEngine;

public class Police_Car_In_Waypoint : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col){
		// Checking the root tag lets any child collider of the player count.
		if(col.transform.root.tag == "Player"){
			print ("i am in");
			GameObject.Find("Col Detector").GetComponent<Collision_Detector>().not_in_waypoint = true;
		} 
	}
}
