using UnityEngine;

/// <summary>
/// Level2's parking area: entered is true while the player is inside its trigger, so that
/// GamePlay_Script counts the horns sounded there.
/// </summary>
public class Parking_Area : MonoBehaviour {

	public bool entered;

	void OnTriggerEnter(Collider col)
	{
		if(col.transform.root.tag == "Player")
		{
			entered = true;
		}
	}

	void OnTriggerExit(Collider col)
	{
		if(col.transform.root.tag == "Player")
		{
			entered = false;
		}
	}
}
