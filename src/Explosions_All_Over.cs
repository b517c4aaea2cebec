using UnityEngine;
using System.Collections;

/// <summary>
/// Level9: once GamePlay_Script enables it, sets off its explosion objects one after another, delay
/// seconds apart.
/// </summary>
public class Explosions_All_Over : MonoBehaviour {

	public GameObject[] explosions;
	public float delay = 1.0f;

	void Start () {
		StartCoroutine (set_off_explosions ());
	}

	IEnumerator set_off_explosions ()
	{
		for (int i = 0; i < explosions.Length; i++) {
			explosions[i].SetActive (true);
			yield return new WaitForSeconds (delay);
		}
	}
}
