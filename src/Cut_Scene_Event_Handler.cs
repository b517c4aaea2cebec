using UnityEngine;
using System.Collections;

/// <summary>
/// Level6's opening cut scene. GamePlay_Script enables it once loading ends; it shows its camera for
/// cut_scene_length seconds, then gives back the main camera and the gameplay buttons and opens the
/// objective tab.
/// </summary>
public class Cut_Scene_Event_Handler : MonoBehaviour {

	public GameObject cut_scene_camera;
	public float cut_scene_length;

	void Start () {
		StartCoroutine (play_cut_scene ());
	}

	IEnumerator play_cut_scene ()
	{
		GameObject.Find ("Gameplay Script").GetComponent<GamePlay_Script> ().turn_off_all_cameras ();
		cut_scene_camera.SetActive (true);
		yield return new WaitForSeconds (cut_scene_length);
		cut_scene_camera.SetActive (false);
		GameObject.Find ("Gameplay Script").GetComponent<GamePlay_Script> ().main_camera.SetActive (true);
		GameObject.Find ("Gameplay Script").GetComponent<GamePlay_Script> ().show_all_game_play_buttons ();
		GameObject.Find ("Gameplay Script").GetComponent<GamePlay_Script> ().show_objective_tab_now ();
	}
}
