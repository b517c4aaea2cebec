using UnityEngine;

/// <summary>
/// On "Col Detector": once Police_Car_In_Waypoint has set not_in_waypoint, each hit by the "Police
/// Car" takes damage from the car's health while this is enabled.
/// </summary>
public class Collision_Detector : MonoBehaviour {

	public bool not_in_waypoint;
	public Player_Health_Script player_health;
	public int damage = 10;

	void OnTriggerEnter(Collider col)
	{
		if(enabled && not_in_waypoint && col.transform.root.name == "Police Car")
		{
			player_health.health_detector (damage);
		}
	}
}
