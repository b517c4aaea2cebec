/*
 * Runs a door-breaching sequence. When this object enters the left or right door detector while
 * Collect_Door_Opening_Bomb reports the bomb picked, it plants dynamite on that side and starts a
 * countdown of one tick per second. When timer_count reaches zero, the chosen door is pushed open
 * by physics and the level completes. If this object is still inside a blast radius at that
 * moment, the level fails instead. The trigger callbacks, the coroutines and Update share state
 * only through the public bool and float fields.
 */
using UnityEngine;
using System.Collections;

public class Plant_The_Bomb : MonoBehaviour {

    public GameObject left_door;
    public GameObject right_door;
    public GameObject explode_left;
    public GameObject explode_right;
    public GameObject blast_radius_left;
    public GameObject blast_radius_right;
    public GameObject stay_away_text;
    public GameObject timer_counter;
    public GameObject expolsion_camera_left;
    public GameObject expolsion_camera_right;
    public GameObject dynamite_door_left;
    public GameObject dynamite_door_right;

    public float thrust;
    public float  timer_count;

    public bool count_down_now;
    public bool explode_left_camera;
    public bool explode_right_camera;
    public bool bomb_has_planted;
    public bool once_call;
    public bool once_fail;
    public bool in_stay;
	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {	

        if (bomb_has_planted)
        {
            // After planting, the text on timer_counter's first child shows the remaining count
            // every frame.
            timer_counter.transform.GetChild(0).GetComponent<UnityEngine.UI.Text>().text = timer_count.ToString();
        }
        // This is the success path. It runs at most once, guarded by once_call, and waits while
        // in_stay is true; during that time OnTriggerStay decides failure.
        if (timer_count == 0 && once_call == false && in_stay == false)
        {
            // Clearing count_down_now before the check at the end of Update keeps a new time_count
            // coroutine from starting once the count is zero.
            count_down_now = false;
            once_call = true;
            timer_counter.SetActive(false);

            // At half speed, the 2-second wait in level_completed takes about 4 real seconds.
            Time.timeScale = 0.5f;

            GameObject.Find("Gameplay Script").GetComponent<GamePlay_Script>().hide_all_game_play_buttons();
            GameObject.Find("Gameplay Script").GetComponent<GamePlay_Script>().turn_off_all_cameras();
            GameObject.Find("Huge_Explosion").GetComponent<AudioSource>().Play();


            // OnTriggerEnter sets the side flags. If neither is true, no door is pushed, but the
            // level still completes.
            if (explode_left_camera == true && explode_right_camera == false)
            {
                expolsion_camera_left.SetActive(true);
                explode_left.SetActive(true);
                PlayerPrefs.SetString("Exploded_Door", "left");
                explode_door(left_door);

            }
            else if (explode_left_camera == false && explode_right_camera == true)
            {
                expolsion_camera_right.SetActive(true);
                explode_right.SetActive(true);
                PlayerPrefs.SetString("Exploded_Door", "right");
                explode_door(right_door);
            }
            StartCoroutine(level_completed());
        }
        if(count_down_now == true)
        {
            // time_count clears count_down_now at once and sets it again one second later, so only
            // one tick runs at a time. A timer_count of 5 reaches 0 after about 5 seconds.
            StartCoroutine(time_count());
        }
    }


    IEnumerator level_completed()
    {
        yield return new WaitForSeconds(2);
        GameObject.Find("Gameplay Script").GetComponent<GamePlay_Script>().level_complete_dailoug();
    }


    IEnumerator level_fail()
    {
        yield return new WaitForSeconds(2);
        GameObject.Find("Gameplay Script").GetComponent<GamePlay_Script>().level_fail_dailoug();
    }

    void OnTriggerEnter(Collider col)
    {

        // Entering one detector disables the opposite detector's BoxCollider, so the other door
        // can no longer be chosen. It also picks the matching blast radius and explosion side.
        // Entering without the bomb picked does nothing.
        if (col.transform.name.Contains("At_Door_Detector_Left") && GetComponent<Collect_Door_Opening_Bomb>().has_bomb_picked == true)
        {
            StartCoroutine(plant_the_bomb_left());
            GameObject.Find("At_Door_Detector_Right").GetComponent<BoxCollider>().enabled = false;

            blast_radius_left.SetActive(true);
            blast_radius_right.SetActive(false);
            explode_left_camera = true;
            explode_right_camera = false;
        }

        else if (col.transform.name.Contains("At_Door_Detector_Right") && GetComponent<Collect_Door_Opening_Bomb>().has_bomb_picked == true)
        {
            StartCoroutine(plant_the_bomb_right());
            GameObject.Find("At_Door_Detector_Left").GetComponent<BoxCollider>().enabled = false;

            blast_radius_left.SetActive(false);
            blast_radius_right.SetActive(true);
            explode_left_camera = false;
            explode_right_camera = true;
        }
    }

    /// <summary>
    /// The steps run in this order: pick-up pose, a two-second wait, hide the dynamite in hand,
    /// stand up, show the dynamite on the door. Only after these does the countdown start and the
    /// timer appear.
    /// </summary>
    IEnumerator plant_the_bomb_right()
    {
        GetComponent<FPS_Controller_Handler>().pick_tnt_dynamite_sticks();
        yield return new WaitForSeconds(2);
        GetComponent<Collect_Door_Opening_Bomb>().dynamite_sticks_in_hand.SetActive(false);
        GameObject.Find("Voice Over_GetBack").GetComponent<AudioSource>().Play();
        GetComponent<FPS_Controller_Handler>().stand_up_after_pick_up();
        dynamite_door_right.SetActive(true);
        bomb_has_planted = true;

        count_down_now = true;
        timer_counter.SetActive(true);
    }

    /// <summary>
    /// This matches the right-side version except for the door it marks and the order of the
    /// stand-up and voice-over calls.
    /// </summary>
    IEnumerator plant_the_bomb_left()
    {

        GetComponent<FPS_Controller_Handler>().pick_tnt_dynamite_sticks();
        yield return new WaitForSeconds(2);
        GetComponent<Collect_Door_Opening_Bomb>().dynamite_sticks_in_hand.SetActive(false);
        GetComponent<FPS_Controller_Handler>().stand_up_after_pick_up();
        GameObject.Find("Voice Over_GetBack").GetComponent<AudioSource>().Play();
        dynamite_door_left.SetActive(true);
        bomb_has_planted = true;

        count_down_now = true;
        timer_counter.SetActive(true);
    }


    /// <summary>
    /// While this object stays in either blast radius after planting, the warning shows and in_stay
    /// holds off the success path. If the count reaches zero during the stay, the level fails once,
    /// guarded by once_fail.
    /// </summary>
    void OnTriggerStay(Collider col)
    {
        // Either blast zone warns only once the bomb has been planted.
        if ((col.transform.name.Contains("left_Door_Blast_Radius") || col.transform.name.Contains("Right_Door_Blast_Radius")) && bomb_has_planted == true)
        {
            stay_away_text.SetActive(true);
            in_stay = true;
            if (once_fail == false && timer_count == 0)
            {
                once_fail = true;
                GameObject.Find("Gameplay Script").GetComponent<GamePlay_Script>().hide_all_game_play_buttons();
                StartCoroutine(level_fail());
            }
        }
    }

    /// <summary>
    /// Leaving a blast radius hides the warning and clears in_stay, which lets Update's success
    /// path run once the count is zero.
    /// </summary>
    void OnTriggerExit(Collider col)
    {
        if (col.transform.name.Contains("left_Door_Blast_Radius") || col.transform.name.Contains("Right_Door_Blast_Radius"))
        {
            stay_away_text.SetActive(false);
            in_stay = false;
        }
    }


    public void explode_door(GameObject door)
    {
        // Turning off isKinematic hands the door to physics, so the force along this object's
        // forward direction, scaled by thrust, can move it.
        door.rigidbody.isKinematic = false;
        door.rigidbody.AddForce(transform.forward * thrust);
    }


    IEnumerator time_count()
    {
        count_down_now = false;
        yield return new WaitForSeconds(1);
        timer_count -= 1;
        count_down_now = true;

    }

}
