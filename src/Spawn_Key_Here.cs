using UnityEngine;

/// <summary>
/// On the Level4 police man that FPS_Controller_Handler picks: shows his key once he is killed (his
/// Animator's "kill_him").
/// </summary>
public class Spawn_Key_Here : MonoBehaviour {

	public GameObject key;
	bool once;

	void Update () {
		if (!once && GetComponent<Animator> ().GetBool ("kill_him")) {
			once = true;
			key.SetActive (true);
		}
	}
}
