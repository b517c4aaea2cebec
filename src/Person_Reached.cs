/*
 * When a collider whose root is tagged Player enters this trigger, the script hides this object's
 * renderer and runs a timed sequence. The sequence swaps person_player for going_up_person under
 * the cut scene camera, then switches to the plane camera, starts the cargo plane's Animator, and
 * shows gp_1 and plane_controls.
 */
using UnityEngine;
using System.Collections;

public class Person_Reached : MonoBehaviour {


    public GameObject person_player;
    public GameObject cut_scene_camera;
    public GameObject going_up_person;
    public GameObject plane_camera;
    public GameObject plane_controls;
    public GameObject cargo_plane;
	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {	
	}

    void OnTriggerEnter(Collider col)
    {
        if (col.transform.root.tag == "Player")
        {
            renderer.enabled = false;
            StartCoroutine(delayed_cut_scene_event());
        }
    }

    IEnumerator delayed_cut_scene_event()
    {
        GameObject.Find("Gameplay Script").GetComponent<GamePlay_Script>().hide_all_game_play_buttons();
        cut_scene_camera.SetActive(true);
        person_player.SetActive(false);
        going_up_person.SetActive(true);
        // WaitForSeconds follows Time.timeScale, so the swap back from the cut scene camera comes
        // after 4 seconds of game time.
        yield return new WaitForSeconds(4f);
        going_up_person.SetActive(false);
        cut_scene_camera.SetActive(false);
        plane_camera.SetActive(true);
        cargo_plane.GetComponent<Animator>().enabled = true;
        // One more second passes after the plane animation starts before the gameplay object gp_1
        // and the plane controls appear.
        yield return new WaitForSeconds(1f);
        GameObject.Find("Gameplay Script").GetComponent<GamePlay_Script>().gp_1.SetActive(true);
        plane_controls.SetActive(true);

    }
}
