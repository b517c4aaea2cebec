using UnityEngine;

/// <summary>
/// While enabled, sends its NavMeshAgent after the player (the object tagged "Player").
/// </summary>
public class Nev_Mesh_Updater : MonoBehaviour {

	Transform player;

	void Start () {
		player = GameObject.FindGameObjectsWithTag ("Player") [0].transform;
	}

	void Update () {
		GetComponent<NavMeshAgent> ().destination = player.position;
	}
}
