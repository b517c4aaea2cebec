using UnityEngine;
using System.Collections;

/// <summary>
/// Level2-New's enemy car; call_tutorial shows its hint for 4 seconds, as GamePlay_Script.file_once
/// does.
/// </summary>
public class Following_AI_Car : MonoBehaviour {

	public GameObject tutorial;

	public void call_tutorial()
	{
		StartCoroutine (show_tutorial ());
	}

	IEnumerator show_tutorial()
	{
		tutorial.SetActive (true);
		yield return new WaitForSeconds (4.0f);
		tutorial.SetActive (false);
	}
}
