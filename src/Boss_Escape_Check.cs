/*
 * When an object whose root is tagged Level1_Boss enters, the first child is shown. Two seconds
 * later the gameplay buttons are hidden and the level-fail dialog opens.
 */
using UnityEngine;
using System.Collections;

public class Boss_Escape_Check : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	void OnTriggerEnter(Collider col)
	{
		if(col.transform.root.tag == "Level1_Boss")
		{
			StartCoroutine ( level_failed());
		}
	}
	
	IEnumerator level_failed ()
		{ 
			transform.GetChild(0).gameObject.SetActive(true);
			yield return new WaitForSeconds(2);
			GameObject.Find ("Gameplay Script").GetComponent<GamePlay_Script>().hide_all_game_play_buttons();
			GameObject.Find ("Gameplay Script").GetComponent<GamePlay_Script>().level_fail_dailoug ();
		}
}
