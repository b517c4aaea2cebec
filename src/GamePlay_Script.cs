/*
 * Runs one gameplay scene from loading to its end. Awake logs the level start, caches the scene's
 * audio listeners and starts loadingScreen, which shows the loading panel and then, by scene name,
 * starts that level's intro, objective dialog or delayed reveal of the controls. UI buttons call
 * the public methods for pause, camera switching, hand brake, horn, hacking and the objective tab,
 * and these show or hide the same gp_1, gp_2 and gp_3 groups and a few per-level extras. Update
 * polls the inspector test flags and, in Level5, fills the hack bar while the hack button is held.
 * Every level end passes a once-only guard that logs the result, slows time to almost zero, shows
 * the end panel and requests one ad; progress between sessions is kept in PlayerPrefs keys such as
 * unlockLevel, ready_to_unlock, show_skip_button and the checkpoint flags.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Most methods branch on Application.loadedLevelName, so renaming a scene means changing every
/// matching string here. Many steps look up scene objects by name with GameObject.Find, which
/// returns null when the object is missing or inactive, so the GetComponent call after it then
/// throws.
/// </summary>
public class GamePlay_Script : MonoBehaviour {

	public GameObject objective_dailoug;
	public GameObject gp_1;
	public GameObject gp_2;
	public GameObject gp_3;
	public GameObject sneek_button;
	public GameObject skip_button;
	public GameObject player_health;
	public GameObject paragliding_controls;
	public GameObject main_camera;
	public GameObject second_camera;
	public GameObject third_camera;
	public GameObject loading_screen;
	public GameObject pause_dailoug;
	public GameObject level_fail;
	public GameObject level_complete;
	/// <summary>
	/// Found by the name GP in Awake. Pause and both end panels deactivate it, and resume activates
	/// it again.
	/// </summary>
	GameObject GP_sound;

	/// <summary>
	/// The first call to level_fail_dailoug, level_complete_dailoug or challangeComplete sets this,
	/// which turns later calls to all three into no-ops. It also stops Escape from opening the
	/// pause panel over an end panel.
	/// </summary>
	public bool level_complete_or_fail_event = false;
	/// <summary>
	/// Lets showAds request at most one ad per scene load, because each new scene starts with a
	/// fresh component where this is false.
	/// </summary>
	public bool displayAdsOnce = false;

	public bool using_trafficSystem = false;
	/// <summary>
	/// In Level2 this stays false until the first objective is confirmed, and once it is true the
	/// next OK starts the police chase. Awake sets it to true on a replay (show_skip_button is 1),
	/// so the first OK starts the chase and objective_text keeps the setup text.
	/// </summary>
	public bool obj_disp = false;

	public int random_loading_number;
	public int length_loading_game_object;

	/// <summary>
	/// All listeners here are disabled on pause and enabled again on resume.
	/// </summary>
	AudioListener[] audio;
	
	public string my_vehicle_tag;
	/// <summary>
	/// Counts hand-brake presses in a cycle of two: 1 means the brake is down, and 2 means it is up
	/// and the count goes back to 0.
	/// </summary>
	private int breakCounter = 0;

	public Sprite HB_down;
	public Sprite HB_up;
	public GameObject headlights;

	/// <summary>
	/// Counts horn presses inside the Level2 parking area; Start resets it to 0 in Level2.
	/// </summary>
	public int horn_counter;
	/// <summary>The horns sounded in the Level2 parking area that bring the setup objective.</summary>
	public int horns_for_setup = 3;
	public GameObject driver;

	/// <summary>
	/// Update polls this and test_complete every frame, so ticking one in the inspector ends the
	/// level once and the flag clears itself.
	/// </summary>
	public bool test_fail;
	/// <summary>
	/// When true, loadingScreen leaves the gameplay buttons visible instead of hiding them for the
	/// intro.
	/// </summary>
	public bool challangeMode = false;
	public bool test_complete = false;

	public Sprite button_sprite_1;
	public Sprite button_sprite_2;
	public GameObject objective_show_button;
	public GameObject objective_show_3_4_5;

	public GameObject hack_progress_bar;
	public GameObject hack_button;
	/// <summary>
	/// True while the hack button is held; during that time Update adds 0.1 to the hack bar each
	/// frame.
	/// </summary>
	public bool is_hack = false;
	/// <summary>
	/// Stops the finished-hack sequence from starting again on later frames while the bar stays at
	/// 100.
	/// </summary>
	public bool once_hack_bar = false;
	/// <summary>
	/// The Level3-New intro checks this before and after its 4-second wait. When it is set, the
	/// prisoner and police walks are not started.
	/// </summary>
	public bool skip_pressed = false;

	public GameObject[] detection_bars_camera;

	public GameObject[] police_person;

	/// <summary>
	/// Alternates 1 and 2 to turn paraglider camera smoothing off and on; Awake resets it in
	/// Level9.
	/// </summary>
	public int camera_paraglider_counter;
	public GameObject level_2_cut_camera;
	public GameObject main_camera_paraglider;

	public GameObject tutorial_drag_left;
	public GameObject tutorial_drag_right;
	public GameObject tutorial_press_forward;
	public GameObject tutorial_press_backward;
	public GameObject tutorial_press_file;
	public GameObject tutorial_press_punch;
	public GameObject tutorial_press_objective;


	public GameObject rate_dailoug;
	public GameObject challange_mode_unlock_dialoug;
	public GameObject levelCompleteTime_Text;
	public TimeScript tsc;

	void Awake()
	{
		PlayerPrefs.SetInt ("ChartBoastPart", 1);
		forGame_Logs_GameStart ();
		ConsoliAds.Instance.HideBanner ();
		// A pause or end panel in the previous scene may have left the time scale near zero, so it
		// is set back to 1 here.
		Time.timeScale = 1;

		if (Application.loadedLevelName == "Level9") {
			camera_paraglider_counter = 0;
		}

		// This runs before loadingScreen starts, so on a Level2 replay obj_disp is already true
		// when objective_text runs, and the setup text written here stays on the dialog.
		if (Application.loadedLevelName == "Level2" && PlayerPrefs.GetInt ("show_skip_button") == 1) {
			obj_disp = true;
			display_in_game_Objective ("You have been setup make a run to the bridge and escape");
		}
		// The scene must contain an object named GP; otherwise Find returns null and the
		// .gameObject access throws.
		GP_sound = GameObject.Find ("GP").gameObject;
		audio = FindObjectsOfType (typeof(AudioListener)) as AudioListener[];
		StartCoroutine (loadingScreen ());
	}
	/// <summary>
	/// Reports the level start to ConsoliAds by play order, not by scene name. Level1-New is play
	/// 1, Level3-New is play 2, Level2-New is play 3, and Level1 to Level9 are plays 4 to 12, which
	/// is the order next_button_pressed loads them in. Scenes not listed log nothing.
	/// </summary>
	void forGame_Logs_GameStart()
	{
		if (Application.loadedLevelName == "Level1-New") {
			ConsoliAds.Instance.LogScreen ("User Started Playing Level Number = 1");
		} else if (Application.loadedLevelName == "Level3-New") {
			ConsoliAds.Instance.LogScreen ("User Started Playing Level Number = 2");
		} else if (Application.loadedLevelName == "Level2-New") {
			ConsoliAds.Instance.LogScreen ("User Started Playing Level Number = 3");
		} else if (Application.loadedLevelName == "Level1") {
			ConsoliAds.Instance.LogScreen ("User Started Playing Level Number = 4");
		} else if (Application.loadedLevelName == "Level2") {
			ConsoliAds.Instance.LogScreen ("User Started Playing Level Number = 5");
		} else if (Application.loadedLevelName == "Level3") {
			ConsoliAds.Instance.LogScreen ("User Started Playing Level Number = 6");
		} else if (Application.loadedLevelName == "Level4") {
			ConsoliAds.Instance.LogScreen ("User Started Playing Level Number = 7");
		} else if (Application.loadedLevelName == "Level5") {
			ConsoliAds.Instance.LogScreen ("User Started Playing Level Number = 8");
		} else if (Application.loadedLevelName == "Level6") {
			ConsoliAds.Instance.LogScreen ("User Started Playing Level Number = 9");
		} else if (Application.loadedLevelName == "Level7") {
			ConsoliAds.Instance.LogScreen ("User Started Playing Level Number = 10");
		} else if (Application.loadedLevelName == "Level8") {
			ConsoliAds.Instance.LogScreen ("User Started Playing Level Number = 11");
		} else if (Application.loadedLevelName == "Level9") {
			ConsoliAds.Instance.LogScreen ("User Started Playing Level Number = 12");
		} else if (Application.loadedLevelName == "Free Mode") {
			ConsoliAds.Instance.LogScreen ("User Started Playing Free Mode");
		}
	}
	/// <summary>
	/// Uses the same mapping as forGame_Logs_GameStart for a failed level. level_fail_dailoug calls
	/// it once, behind the end-of-play guard.
	/// </summary>
	void forGame_Logs_GameFail()
	{
		if (Application.loadedLevelName == "Level1-New") {
			ConsoliAds.Instance.LogScreen ("User Failed Level Number = 1");
		} else if (Application.loadedLevelName == "Level3-New") {
			ConsoliAds.Instance.LogScreen ("User Failed Level Number = 2");
		} else if (Application.loadedLevelName == "Level2-New") {
			ConsoliAds.Instance.LogScreen ("User Failed Level Number = 3");
		} else if (Application.loadedLevelName == "Level1") {
			ConsoliAds.Instance.LogScreen ("User Failed Level Number = 4");
		} else if (Application.loadedLevelName == "Level2") {
			ConsoliAds.Instance.LogScreen ("User Failed Level Number = 5");
		} else if (Application.loadedLevelName == "Level3") {
			ConsoliAds.Instance.LogScreen ("User Failed Level Number = 6");
		} else if (Application.loadedLevelName == "Level4") {
			ConsoliAds.Instance.LogScreen ("User Failed Level Number = 7");
		} else if (Application.loadedLevelName == "Level5") {
			ConsoliAds.Instance.LogScreen ("User Failed Level Number = 8");
		} else if (Application.loadedLevelName == "Level6") {
			ConsoliAds.Instance.LogScreen ("User Failed Level Number = 9");
		} else if (Application.loadedLevelName == "Level7") {
			ConsoliAds.Instance.LogScreen ("User Failed Level Number = 10");
		} else if (Application.loadedLevelName == "Level8") {
			ConsoliAds.Instance.LogScreen ("User Failed Level Number = 11");
		} else if (Application.loadedLevelName == "Level9") {
			ConsoliAds.Instance.LogScreen ("User Failed Level Number = 12");
		} else if (Application.loadedLevelName == "Free Mode") {
			ConsoliAds.Instance.LogScreen ("User Failed Free Mode");
		}
	}
	/// <summary>
	/// Uses the same mapping for a completed level and is called from level_complete_dailoug. Any
	/// scene not listed, Free Mode included, logs nothing.
	/// </summary>
	void forGame_Logs_GameComplete()
	{
		if (Application.loadedLevelName == "Level1-New") {
			ConsoliAds.Instance.LogScreen ("User Completed Level Number = 1");
		} else if (Application.loadedLevelName == "Level3-New") {
			ConsoliAds.Instance.LogScreen ("User Completed Level Number = 2");
		} else if (Application.loadedLevelName == "Level2-New") {
			ConsoliAds.Instance.LogScreen ("User Completed Level Number = 3");
		} else if (Application.loadedLevelName == "Level1") {
			ConsoliAds.Instance.LogScreen ("User Completed Level Number = 4");
		} else if (Application.loadedLevelName == "Level2") {
			ConsoliAds.Instance.LogScreen ("User Completed Level Number = 5");
		} else if (Application.loadedLevelName == "Level3") {
			ConsoliAds.Instance.LogScreen ("User Completed Level Number = 6");
		} else if (Application.loadedLevelName == "Level4") {
			ConsoliAds.Instance.LogScreen ("User Completed Level Number = 7");
		} else if ( Application.loadedLevelName ==  "Level5") {
			ConsoliAds.Instance.LogScreen ("User Completed Level Number = 8");
		} else if (Application.loadedLevelName == "Level6") {
			ConsoliAds.Instance.LogScreen ("User Completed Level Number = 9");
		} else if (Application.loadedLevelName == "Level7") {
			ConsoliAds.Instance.LogScreen ("User Completed Level Number = 10");
		} else if (Application.loadedLevelName == "Level8") {
			ConsoliAds.Instance.LogScreen ("User Completed Level Number = 11");
		} else if (Application.loadedLevelName == "Level9") {
			ConsoliAds.Instance.LogScreen ("User Completed Level Number = 12");
		}
	}

	/// <summary>
	/// Runs five hints of 4 seconds each, one after another, 20 seconds in total. It is started
	/// only on the first Level1-New session, while Tutorial_Display is 0; the end of that play, failed
	/// or completed, sets it to 1.
	/// </summary>
	IEnumerator tutorial_level1()
	{
		tutorial_drag_left.SetActive (true);
		yield return new WaitForSeconds (4.0f);

		tutorial_drag_left.SetActive (false);
		tutorial_drag_right.SetActive (true);

		yield return new WaitForSeconds (4.0f);
		tutorial_drag_right.SetActive (false);
		tutorial_press_forward.SetActive (true);

		yield return new WaitForSeconds (4.0f);
		tutorial_press_forward.SetActive (false);
		tutorial_press_backward.SetActive (true);

		yield return new WaitForSeconds (4.0f);
		tutorial_press_backward.SetActive (false);
		tutorial_press_objective.SetActive (true);

		yield return new WaitForSeconds (4.0f);
		tutorial_press_objective.SetActive (false);
	}

	/// <summary>
	/// Shows the file hint for 4 seconds. Each call starts its own coroutine, so if a second call
	/// comes 2 seconds after the first, the first coroutine hides the hint 2 seconds later.
	/// </summary>
	public void file_once()
	{
		StartCoroutine (file_it ());
	}

	IEnumerator file_it()
	{
		tutorial_press_file.SetActive (true);
		yield return new WaitForSeconds (4.0f);
		tutorial_press_file.SetActive (false);
	}

	/// <summary>
	/// Shows the punch hint with the same 4-second pattern as file_once.
	/// </summary>
	public void punch_him()
	{
		StartCoroutine (punch_it ());
	}

	IEnumerator punch_it()
	{
		tutorial_press_punch.SetActive (true);
		yield return new WaitForSeconds (4.0f);
		tutorial_press_punch.SetActive (false);
	}

	void Start(){

		// Level2 counts horn presses from zero in each scene load.
		if (Application.loadedLevelName == "Level2" ) {
			horn_counter = 0;
		}

		StartCoroutine (destory_all_type_of_banners ());

	}

	IEnumerator destory_all_type_of_banners()
	{
		yield return new WaitForSeconds (0.5f);
	}

	void Update()
	{

		// Unity maps the Android back key to Escape. Either key opens the pause panel only while
		// the level is still running.
		if (Input.GetKeyDown(KeyCode.Escape) && !level_complete_or_fail_event)
		{
			pause_game_play ();
		}
		// A simulated failure first writes the checkpoint keys. On the next Level1 load,
		// loadingScreen then takes the checkpoint branch instead of showing the opening objective.
		// Completing Level2 deletes the same keys.
		if (test_fail) {
			test_fail = false;
			PlayerPrefs.SetString ("Player_entered_position", "left");
			PlayerPrefs.SetInt ("Saved_State",1);
			PlayerPrefs.SetString ("level1_checkpoint", "true");
			level_fail_dailoug ();  
		}

		if (test_complete) {
			test_complete = false;
			level_complete_dailoug(); 
		}

		if (Application.loadedLevelName == "Level5") {
			if (is_hack) {
				// The bar rises by 0.1 per frame while the button is held, so going from 0 to 100
				// takes 1000 held frames, about 17 seconds at 60 frames per second. Releasing the
				// button does not reset the value, so progress carries over between presses.
				hack_progress_bar.GetComponent<Slider> ().value = hack_progress_bar.GetComponent<Slider> ().value + 0.1f;
			}

			// When the bar reaches 100, hack_done_wait starts once; once_hack_bar blocks it on
			// later frames.
			if (hack_progress_bar.GetComponent<Slider> ().value == 100 && !once_hack_bar) {
				once_hack_bar = true;
				GameObject.Find ("Hacking").GetComponent<AudioSource> ().Stop ();	
				StartCoroutine (hack_done_wait ());
			}

	
		}
	}

	/// <summary>
	/// Finishes the Level5 hack. It hides the bar and button, saves Hack_Checkpoint (deleted when
	/// Level5 is completed) and disables the terminal's BoxCollider. One second later it restores
	/// the buttons, the standing animation, the main camera and touch rotation, clears the
	/// detection bars, turns on the Disable Cameras toggle and opens the objective tab again.
	/// </summary>
	IEnumerator hack_done_wait()
	{
		hack_progress_bar.SetActive (false);
		PlayerPrefs.SetInt ("Hack_Checkpoint", 1);
		hack_button.SetActive (false);
		GameObject.Find ("Hackable Terminal").GetComponent<BoxCollider>().enabled=false;
		yield return new WaitForSeconds (1.0f);
		show_all_game_play_buttons ();
		GameObject.Find ("Player_Controller_Level5").transform.GetChild (0).GetComponent<Animator> ().SetBool("hack_terminal",false);
		main_camera.SetActive (true);
		turn_off_camera_detection_views ();
		GameObject.Find ("Disable Cameras").GetComponent<Toggle> ().isOn = true;
		give_player_new_objective ();
		GameObject.Find ("Player_Controller_Level5").GetComponent<RotatePlayer> ().enableTouch = true;
	}

	public void turn_off_camera_detection_views()
	{
		// Every entry of detection_bars_camera must be assigned, because each one is deactivated
		// here.
		for (int i = 0; i < detection_bars_camera.Length; i++) {
			detection_bars_camera[i].SetActive(false);
		}
	}

	/// <summary>
	/// Hides the three control groups on every level. It also hides the objective tab on Level1-New
	/// and Level3 to Level9, and the sneak button on Level3, Level7 and Level1-New.
	/// show_all_game_play_buttons is its counterpart, and pause, the end panels and the intros use
	/// the two as a pair.
	/// </summary>
	public void hide_all_game_play_buttons()
	{
		gp_1.SetActive (false);
		gp_2.SetActive (false);
		gp_3.SetActive (false);

		if (Application.loadedLevelName == "Level3" || Application.loadedLevelName == "Level7" || Application.loadedLevelName == "Level1-New") {
			sneek_button.SetActive(false);
			objective_show_3_4_5.SetActive(false);
		}
		if (Application.loadedLevelName == "Level4" || Application.loadedLevelName == "Level5" || Application.loadedLevelName == "Level6" || Application.loadedLevelName == "Level8" || Application.loadedLevelName == "Level9") {
			objective_show_3_4_5.SetActive(false);
		}
		// Level7 also hides the health bar. Showing the buttons brings the bar back and enables
		// the police agents.
		if (Application.loadedLevelName == "Level7") {
			player_health.SetActive(false);
		}
	}

	/// <summary>
	/// Hides gp_1, gp_2 and the paragliding controls.
	/// </summary>
	public void hide_paragliding_controls_all_Buttons()
	{
		gp_1.SetActive (false);
		gp_2.SetActive (false);
		paragliding_controls.SetActive (false);
	}

	/// <summary>
	/// Shows gp_1 and the paragliding controls; gp_2 stays as it was.
	/// </summary>
	public void show_paragliding_controls_all_Buttons()
	{
		gp_1.SetActive (true);
		
		paragliding_controls.SetActive (true);
	}

	/// <summary>
	/// The first press sends Change_Camera_Smooth_off and the second sends Change_Camera_Smooth_on
	/// and resets the counter, so presses alternate off, on, off. SendMessage logs an error when no
	/// component on that object has the named method.
	/// </summary>
	public void camera_paragliding()
	{
		camera_paraglider_counter++;
		if (camera_paraglider_counter == 1) {
			main_camera_paraglider.SendMessage("Change_Camera_Smooth_off");
		}
		if (camera_paraglider_counter == 2) {
			main_camera_paraglider.SendMessage("Change_Camera_Smooth_on");
			camera_paraglider_counter = 0;
		}
	}

	public void show_all_game_play_buttons()
	{
		gp_1.SetActive (true);
	
		gp_2.SetActive (true);
		gp_3.SetActive (true);

		if (Application.loadedLevelName == "Level3" || Application.loadedLevelName == "Level7" || Application.loadedLevelName == "Level1-New") {
			sneek_button.SetActive(false);
			objective_show_3_4_5.SetActive(true);

		}
		if (Application.loadedLevelName == "Level4" || Application.loadedLevelName == "Level5" || Application.loadedLevelName == "Level6"|| Application.loadedLevelName == "Level8" || Application.loadedLevelName == "Level9") {
			objective_show_3_4_5.SetActive(true);
		
		}
		// In Level7 each police NavMeshAgent and Nev_Mesh_Updater is enabled here whenever the
		// buttons are shown, both after the intro and after resume.
		if (Application.loadedLevelName == "Level7") {
			player_health.SetActive(true);
			for(int i=0;i<police_person.Length;i++)
			{
				police_person[i].GetComponent<NavMeshAgent>().enabled=true;
				police_person[i].GetComponent<Nev_Mesh_Updater>().enabled=true;
			}
		}
	}

	/// <summary>
	/// Shows the loading panel for 1.6 seconds by activating its first eight children 0.2 seconds
	/// apart, so the panel needs at least eight children. It then starts the scene's intro by name.
	/// The else-if branches are exclusive: Level1 and Level2 choose their path by checkpoint or
	/// replay key, Level6 enables its cut-scene handler, and the listed levels go through
	/// dummy_delay.
	/// </summary>
	IEnumerator loadingScreen()
	{
		if (!challangeMode) {
			hide_all_game_play_buttons ();
		
		}
		loading_screen.SetActive (true);
		for (int i = 0; i < 8; i++) {
			loading_screen.transform.GetChild(i).gameObject.SetActive(true);
			yield return new WaitForSeconds (0.2f);
		}

		// AudioListeners are cached again after loading; Awake caches them first, so that a pause
		// during loading works too.
		audio = FindObjectsOfType (typeof(AudioListener)) as AudioListener[];
		loading_screen.SetActive (false);
		// The tutorial runs alongside the level's own intro and is skipped once Tutorial_Display
		// is 1.
		if (Application.loadedLevelName == "Level1-New" && PlayerPrefs.GetInt("Tutorial_Display")==0)
		{
			StartCoroutine(tutorial_level1());
		}
		// With level1_checkpoint set to "true", the opening objective is skipped and the
		// checkpoint script on the named object takes over.
		if (Application.loadedLevelName == "Level1") {
			if (PlayerPrefs.GetString ("level1_checkpoint") != "true") {
				StartCoroutine (display_objective_dailoug (0.5f));
			} else {
        GameObject.Find ("Standing_Drinking_Final_Dude").GetComponent<Checkpoint_Check> ().enabled=true;
			}
		} else if (Application.loadedLevelName == "Level2" && PlayerPrefs.GetInt ("show_skip_button") != 1) {
			turn_off_all_cameras ();
		
			StartCoroutine (run_away_car ());
		} else if (Application.loadedLevelName == "Free Mode") {
			StartCoroutine (display_objective_dailoug (0.5f));
		}else if (Application.loadedLevelName == "Level2" && PlayerPrefs.GetInt ("show_skip_button") == 1) {
			StartCoroutine (display_objective_dailoug (0.1f));
		}else if (Application.loadedLevelName == "Level2-New") {
			StartCoroutine (display_objective_dailoug (1.0f));
		} else if (Application.loadedLevelName == "Level3" || Application.loadedLevelName == "Level4" || Application.loadedLevelName == "Level5" || Application.loadedLevelName == "Level7" || Application.loadedLevelName == "Level8" || Application.loadedLevelName == "Level9" || Application.loadedLevelName == "Level1-New" || Application.loadedLevelName == "Level3-New") {
			StartCoroutine (dummy_delay());
		} else if (Application.loadedLevelName == "Level6") {
				GameObject.Find ("Cut_Scene For Current Level").GetComponent<Cut_Scene_Event_Handler> ().enabled=true;
		}
	}

	/// <summary>
	/// Runs the first-play Level2 cut scene: wait 6 s, hide pSphere1, wait 1 s, start the pickup
	/// truck's spline, wait 2 s, then show the objective dialog after another 0.5 s, 9.5 s in all.
	/// display_objective_dailoug then turns back on the main camera that loadingScreen turned off.
	/// </summary>
	IEnumerator run_away_car()
	{
		yield return new WaitForSeconds (6.0f);
		GameObject.Find ("pSphere1").GetComponent<MeshRenderer> ().enabled = false;
		yield return new WaitForSeconds(1.0f);
		GameObject.Find ("Pickup Truck (GTA style)").GetComponent<SWS.splineMove> ().enabled = true;
		yield return new WaitForSeconds(2.0f);
		StartCoroutine (display_objective_dailoug (0.5f));
	}

	/// <summary>
	/// The tab's Animator integer show_text steps from 0 to 1 (button shows button_sprite_1) and
	/// from 1 to 2 (button_sprite_2). set_integer_value puts it back to 0 one second later, so
	/// presses go open, close, open. A press while show_text is 2 changes nothing except
	/// button_clicked.
	/// </summary>
	public void show_level_objective()
	{
		if (Application.loadedLevelName == "Level3" || Application.loadedLevelName == "Level4" || Application.loadedLevelName == "Level5" || Application.loadedLevelName == "Level6" || Application.loadedLevelName == "Level7" || Application.loadedLevelName == "Level8" || Application.loadedLevelName == "Level9" || Application.loadedLevelName == "Level1-New" || Application.loadedLevelName == "Level3-New") {
						GameObject.Find ("Level 3,4,5 Objectives").GetComponent<Animator> ().SetBool ("button_clicked", true);
		}

		if (GameObject.Find ("Level 3,4,5 Objectives").GetComponent<Animator> ().GetInteger ("show_text") == 0) {
			GameObject.Find ("Level 3,4,5 Objectives").GetComponent<Animator> ().SetInteger ("show_text", 1);
			objective_show_button.GetComponent<Image>().sprite=button_sprite_1;
		} else if (GameObject.Find ("Level 3,4,5 Objectives").GetComponent<Animator> ().GetInteger ("show_text") == 1) {
			GameObject.Find ("Level 3,4,5 Objectives").GetComponent<Animator> ().SetInteger ("show_text", 2);
			objective_show_button.GetComponent<Image>().sprite=button_sprite_2;
			StartCoroutine(set_integer_value());
		}
	}

	/// <summary>
	/// Clears button_clicked unless the tab is already open (show_text 1), then forces the tab
	/// open. It is used when a new objective starts, for example after the Level5 hack.
	/// </summary>
	public void give_player_new_objective()
	{
		if (GameObject.Find ("Level 3,4,5 Objectives").GetComponent<Animator> ().GetInteger ("show_text") != 1) {
			GameObject.Find ("Level 3,4,5 Objectives").GetComponent<Animator> ().SetBool ("button_clicked", false);
		}
		show_objective_tab_now ();
	}

	/// <summary>
	/// Returns the tab to its closed state 1 second of scaled time after it was closed, so the next
	/// press opens it again.
	/// </summary>
	IEnumerator set_integer_value()
	{
		yield return new WaitForSeconds (1.0f);
		GameObject.Find ("Level 3,4,5 Objectives").GetComponent<Animator> ().SetInteger ("show_text", 0);
	}

	/// <summary>
	/// Sets the per-level intro delays before the controls appear. The if blocks are not exclusive:
	/// Level1-New passes both the first block and the objective block, so show_objective_tab_now
	/// runs twice. Level3 waits 18 s, then saves Skip_level3 and hides the skip button.
	/// </summary>
	IEnumerator dummy_delay()
	{
		if (Application.loadedLevelName == "Level1-New") {
						yield return new WaitForSeconds (2.0f);
						show_all_game_play_buttons ();
						give_player_new_objective ();
		}
		if (Application.loadedLevelName == "Level3") {
				yield return new WaitForSeconds (18.0f);
				show_all_game_play_buttons ();
				PlayerPrefs.SetInt ("Skip_level3",1);
				skip_button.SetActive(false);
		}
		// Level4, Level5, Level7, Level8 and Level9 show the controls after 1 s. Level8 also plays
		// its voice line, and Level9 starts the explosions unless Game_Saved_level9 is 1.
		if (Application.loadedLevelName == "Level4" || Application.loadedLevelName == "Level5" || Application.loadedLevelName == "Level7" || Application.loadedLevelName == "Level8"|| Application.loadedLevelName == "Level9") {
				yield return new WaitForSeconds (1.0f);
			
				if (Application.loadedLevelName == "Level8") {
					GameObject.Find ("Need to get out").GetComponent<AudioSource> ().Play();
				}
				show_all_game_play_buttons ();
				if (Application.loadedLevelName == "Level9" && PlayerPrefs.GetInt("Game_Saved_level9")!=1) {
						GameObject.Find ("Player_Controller_Level9").GetComponent<Explosions_All_Over>().enabled=true;
				}
		}
		if (Application.loadedLevelName == "Level3" || Application.loadedLevelName == "Level4" || Application.loadedLevelName == "Level5" || Application.loadedLevelName == "Level6" || Application.loadedLevelName == "Level7" || Application.loadedLevelName == "Level8"|| Application.loadedLevelName == "Level9" || Application.loadedLevelName == "Level1-New") {
			show_objective_tab_now ();
		}

		// Level3-New hides the controls for the voice-over. After 4 s it starts the prisoner and
		// the three police walks unless skip was pressed in the meantime. The controls and the tab
		// come back either way.
		if (Application.loadedLevelName == "Level3-New" && !skip_pressed) {
			hide_all_game_play_buttons();
			GameObject.Find("Voice Over_Maximum").GetComponent<AudioSource>().Play();
			yield return new WaitForSeconds (4.0f);

			if (!skip_pressed) {
				GameObject.Find ("prisoner 2").GetComponent<SWS.splineMove> ().enabled = true;
				GameObject.Find ("prisoner 2").GetComponent<Animator> ().SetBool ("now_walk_him",true);
				// i runs from 1 to 3, so the scene needs objects named Police_Man 1, Police_Man 2
				// and Police_Man 3.
				for (int i = 1; i < 4; i++) {
					GameObject.Find ("Police_Man "+i).GetComponent<SWS.splineMove> ().enabled = true;
					GameObject.Find ("Police_Man "+i).GetComponent<Animator>().SetBool("idle_to_walk",true);
				}
			}
			show_all_game_play_buttons ();
			show_objective_tab_now ();
		}
	}

	/// <summary>
	/// Opens the tab and sets the open sprite without touching button_clicked.
	/// </summary>
	public void show_objective_tab_now()
	{
		GameObject.Find ("Level 3,4,5 Objectives").GetComponent<Animator> ().SetInteger ("show_text", 1);
		objective_show_button.GetComponent<Image>().sprite=button_sprite_1;
	}

	public void display_in_game_Objective(string objective)
	{
		objective_dailoug.SetActive (true);
		// The text label must be the first child of the dialog's first child; objective_text uses
		// the same path.
		objective_dailoug.transform.GetChild (0).GetChild (0).GetComponent<Text> ().text = objective;
	}

	/// <summary>
	/// Toggles on every press. Press 1 shows HB_down and sends HandBrakeDown to MAIN; press 2 shows
	/// HB_up, sends HandBrakeUp and resets the counter.
	/// </summary>
	public void handBrake()
	{
		breakCounter++;
		if (breakCounter == 1) {
			GameObject.Find ("HB").GetComponent<Image> ().sprite = HB_down;
			GameObject.Find ("MAIN").SendMessage("HandBrakeDown");
		} else if (breakCounter == 2) {
			GameObject.Find ("HB").GetComponent<Image> ().sprite = HB_up;
			GameObject.Find ("MAIN").SendMessage("HandBrakeUp");
			breakCounter = 0;
		}
	}
	/// <summary>
	/// Waits, shows the objective dialog and fills in its text. On a first Level2 play it also ends
	/// the cut scene: it turns the main camera back on, sets the directional light to 0.3 and
	/// deactivates Cut_Scene_Level2.
	/// </summary>
	IEnumerator display_objective_dailoug(float time)
	{
		yield return new WaitForSeconds (time);
		objective_dailoug.SetActive (true);
		objective_text ();
		if (Application.loadedLevelName == "Level2" && PlayerPrefs.GetInt ("show_skip_button") != 1) {
			main_camera.SetActive (true);
			GameObject.Find ("Directional light").GetComponent<Light>().intensity=0.3f;
			GameObject.Find ("Cut_Scene_Level2").gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Writes the opening objective for Level1, Level2 (first play only), Level2-New and Free Mode.
	/// Other scenes keep whatever text the dialog already has.
	/// </summary>
	void objective_text()
	{
		if (Application.loadedLevelName == "Level1") {
			
			objective_dailoug.transform.GetChild (0).GetChild (0).GetComponent<Text> ().text = "You have been given a hit to take out the corrupt politician but first take out his security detail.";
		}
		if (Application.loadedLevelName == "Level2" && !obj_disp) {
			objective_dailoug.transform.GetChild (0).GetChild (0).GetComponent<Text> ().text = "Go and meet up with the person who hired you.";
		}
		if (Application.loadedLevelName == "Level2-New") {
			objective_dailoug.transform.GetChild (0).GetChild (0).GetComponent<Text> ().text = "Follow the car do not let him out your sight.";
		}
		if (Application.loadedLevelName == "Free Mode") {
			objective_dailoug.transform.GetChild (0).GetChild (0).GetComponent<Text> ().text = "Carefully make your way to the plane and steal it.";
		}
	}

	public void horn_sound()
	{
		// Only horns sounded inside the Level2 parking area are counted. Lights and sound still
		// play anywhere.
		// On a first play, reaching horns_for_setup shows the setup objective once and saves
		// show_skip_button, so that a replay starts here.
		if (Application.loadedLevelName == "Level2" && GameObject.Find ("Parking Area").GetComponent<Parking_Area> ().entered == true) {
			horn_counter++;
			// With the default horns_for_setup of 3, presses 1 and 2 only add to the count and
			// press 3 triggers; later presses go past the equality.
			if (horn_counter == horns_for_setup && PlayerPrefs.GetInt ("show_skip_button") != 1) {
				PlayerPrefs.SetInt ("show_skip_button", 1);
				display_in_game_Objective ("You have been setup make a run to the bridge and escape");
			}
		}
		StartCoroutine (turn_off_lights_horn());
	}
	
	/// <summary>
	/// Plays the Car Horn source and turns the headlights on for half a second of scaled time.
	/// </summary>
	IEnumerator turn_off_lights_horn()
	{
		GameObject.Find ("Car Horn").GetComponent<AudioSource> ().Play ();
		headlights.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		headlights.SetActive (false);
	}


	/// <summary>
	/// Closes the objective dialog and starts what comes next. Level1 and Free Mode show the
	/// controls after 0.5 s. In Level2 the first OK does the same and sets obj_disp, while a later
	/// OK enables the police car's navigation and the collision detector and shows the controls at
	/// once. Level2-New shows the controls after 0.1 s and starts the enemy car on its spline along
	/// with its tutorial.
	/// </summary>
	public void Ok_dailoug_pressed()
	{
		objective_dailoug.SetActive (false);
		
		if (Application.loadedLevelName == "Level1" || Application.loadedLevelName == "Free Mode") {
			StartCoroutine (disable_game_play_buttons_on_start (0.5f));
			
		} else if (Application.loadedLevelName == "Level2") {
			if (obj_disp == false) {
				obj_disp=true;
				StartCoroutine (disable_game_play_buttons_on_start(0.5f));
			} else if( obj_disp == true)
			{
				GameObject.Find("Police Car").GetComponent<Nev_Mesh_Updater>().enabled=true;
				GameObject.Find("Police Car").GetComponent<NavMeshAgent>().enabled=true;
				GameObject.Find("Col Detector").GetComponent<Collision_Detector>().enabled=true;
				show_all_game_play_buttons();
			}
		}else if (Application.loadedLevelName == "Level2-New") {
				StartCoroutine (disable_game_play_buttons_on_start (0.1f));
				GameObject.Find("Enemy_Car").GetComponent<SWS.splineMove>().enabled = true;
				GameObject.Find ("Enemy_Car").GetComponent<Following_AI_Car>().call_tutorial();
		}
	}

	/// <summary>
	/// Waits disable_time seconds of scaled time, then shows the gameplay buttons.
	/// </summary>
	IEnumerator disable_game_play_buttons_on_start(float disable_time)
	{
		yield return new WaitForSeconds (disable_time);
		show_all_game_play_buttons ();
	}

	/// <summary>
	/// Handles the pointer-down half of the hack button. It starts the bar filling in Update, plays
	/// the hacking sound and animation, and locks touch rotation. hack_the_terminal_now_Up undoes
	/// each of these except the bar's value.
	/// </summary>
	public void hack_the_terminal_now_Down ()
	{
		is_hack = true;
		hack_progress_bar.SetActive (true);
		GameObject.Find ("Hacking").GetComponent<AudioSource> ().Play ();	
		GameObject.Find ("Player_Controller_Level5").transform.GetChild (0).GetComponent<Animator> ().SetBool("hack_terminal",true);
		GameObject.Find ("Player_Controller_Level5").GetComponent<RotatePlayer> ().enableTouch = false;
	}

	public void hack_the_terminal_now_Up()
	{
		is_hack = false;
		hack_progress_bar.SetActive (false);
		GameObject.Find ("Hacking").GetComponent<AudioSource> ().Stop ();	
		GameObject.Find ("Player_Controller_Level5").transform.GetChild (0).GetComponent<Animator> ().SetBool("hack_terminal",false);
		GameObject.Find ("Player_Controller_Level5").GetComponent<RotatePlayer> ().enableTouch = true;
	}
	/// <summary>
	/// Cycles through the main, second and third cameras and back to main; if none of the three is
	/// active, nothing changes. In Level2 the driver model is shown with the second and main
	/// cameras and hidden with the third.
	/// </summary>
	public void change_camera_prespective()
	{
		GameObject.Find ("Button").GetComponent<AudioSource> ().Play ();	
		if (main_camera.activeSelf) {
			main_camera.SetActive (false);
			if (Application.loadedLevelName == "Level2") {
				driver.SetActive(true);
			}
			second_camera.SetActive (true);
			third_camera.SetActive (false);
		} else if (second_camera.activeSelf) {
			main_camera.SetActive (false);
			if (Application.loadedLevelName == "Level2") {
				driver.SetActive(false);
			}
			second_camera.SetActive (false);
			third_camera.SetActive (true);
		} else if (third_camera.activeSelf) {
			main_camera.SetActive (true);
			if (Application.loadedLevelName == "Level2") {
				driver.SetActive(true);
			}
			second_camera.SetActive (false);
			third_camera.SetActive (false);
		}
	}

	/// <summary>
	/// Turns off all three cameras for the Level2 cut scene. display_objective_dailoug turns the
	/// main camera back on later.
	/// </summary>
	public void turn_off_all_cameras()
	{
		main_camera.SetActive (false);
		second_camera.SetActive (false);
		third_camera.SetActive (false);
	}

	/// <summary>
	/// Time is slowed to 0.0000001 rather than 0. At that scale, coroutines waiting with
	/// WaitForSeconds effectively stall until resume sets the scale back to 1.
	/// </summary>
	public void pause_game_play()
	{
		GameObject.Find ("Button").GetComponent<AudioSource> ().Play ();
		ConsoliGSSUtills.showAd (3);
		GP_sound.SetActive (false);
		foreach (AudioListener listener in audio) 
		{
			listener.enabled=false;
		}
		// The second camera's listener is set directly, because FindObjectsOfType skips inactive
		// objects and so the cached array lacks this listener if that camera was inactive when it
		// was cached.
		second_camera.GetComponent<AudioListener> ().enabled = false;
		hide_all_game_play_buttons ();
		Time.timeScale = 0.0000001f;
		pause_dailoug.SetActive (true);
	}

	/// <summary>
	/// Reverses pause_game_play step by step and restores full time scale. It shows the gameplay
	/// buttons whatever was visible before the pause.
	/// </summary>
	public void resume_game_play()
	{
		GameObject.Find ("Button").GetComponent<AudioSource> ().Play ();
		foreach (AudioListener listener in audio) 
		{
			listener.enabled=true;
		}
		second_camera.GetComponent<AudioListener> ().enabled = true;
		GP_sound.SetActive (true);
		show_all_game_play_buttons ();
		Time.timeScale = 1;
		pause_dailoug.SetActive (false);
	}

	public void restart_game_play()
	{
		ConsoliAds.Instance.LogScreen ("User restarted : " + Application.loadedLevelName);
		GameObject.Find ("Button").GetComponent<AudioSource> ().Play ();
		// The time scale is reset before reloading, because a pause or end panel leaves it near
		// zero.
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevelName);
	}

	public void home()
	{
		ConsoliAds.Instance.LogScreen ("User went Back to Main Menu");
		GameObject.Find ("Button").GetComponent<AudioSource> ().Play ();
		Time.timeScale = 1;
		Application.LoadLevel ("MainMenu");
	}

	/// <summary>
	/// Runs once per scene because of level_complete_or_fail_event, and the first Level1-New end
	/// marks the tutorial as seen. In Level9 the panel's child at index 3 or index 4 is shown when
	/// has_picked_up_back_pack is "false" or "true"; any other value, including unset, shows
	/// neither.
	/// </summary>
	public void level_fail_dailoug()
	{
		
			if(!level_complete_or_fail_event){
				level_complete_or_fail_event = true;
				forGame_Logs_GameFail();
				if (Application.loadedLevelName == "Level1-New") {
					PlayerPrefs.SetInt ("Tutorial_Display", 1);
				}
				GP_sound.SetActive (false);
				GameObject.Find ("Level_fail").GetComponent<AudioSource> ().Play ();
				hide_all_game_play_buttons ();
				Handheld.Vibrate ();
				Time.timeScale = 0.0000001f;
				level_fail.SetActive (true);
				if (Application.loadedLevelName == "Level9" && PlayerPrefs.GetString ("has_picked_up_back_pack") == "false") {
					level_fail.transform.GetChild(3).gameObject.SetActive(true);
				}
				if (Application.loadedLevelName == "Level9" && PlayerPrefs.GetString ("has_picked_up_back_pack") == "true") {
					level_fail.transform.GetChild(4).gameObject.SetActive(true);
				}

				showAds();
			}
			
	}

	/// <summary>
	/// Shows the loading panel, then loads the first challenge scene.
	/// </summary>
	public void moveTo_ChallangeMode()
	{
		loading_screen.SetActive(true);
		Application.LoadLevel("Challange Mode 1");
	}

	public void notNow()
	{
		rate_dailoug.SetActive (false);
	}
	
	/// <summary>
	/// Unlocks follow a chain. Each branch runs only when the scene matches and ready_to_unlock
	/// still holds the value the previous step left, so replaying a finished level does not move
	/// progress. For example, finishing Level3 with ready_to_unlock at 5 sets unlockLevel to 7 and
	/// ready_to_unlock to 6; finishing Level3 again later finds 6 and changes nothing.
	/// </summary>
	public void level_complete_dailoug()
		{
			if(!level_complete_or_fail_event){
				level_complete_or_fail_event = true;
				forGame_Logs_GameComplete();
				if (Application.loadedLevelName == "Level1-New") {
					PlayerPrefs.SetInt ("Tutorial_Display", 1);
				}
				if (Application.loadedLevelName == "Level1-New" && PlayerPrefs.GetInt ("ready_to_unlock") == 0) {
					PlayerPrefs.SetInt ("unlockLevel", 2);
					PlayerPrefs.SetInt ("ready_to_unlock", 1);
				} else if (Application.loadedLevelName == "Level3-New"  && PlayerPrefs.GetInt ("ready_to_unlock") == 1) {
					PlayerPrefs.SetInt ("unlockLevel", 3);
					PlayerPrefs.SetInt ("ready_to_unlock", 2);
				} else if (Application.loadedLevelName == "Level2-New"  && PlayerPrefs.GetInt ("ready_to_unlock") == 2) {
					PlayerPrefs.SetInt ("unlockLevel", 4);
					PlayerPrefs.SetInt ("ready_to_unlock", 3);
				} else if (Application.loadedLevelName == "Level1" && PlayerPrefs.GetInt ("ready_to_unlock") == 3) {
					PlayerPrefs.SetInt ("unlockLevel", 5);
					PlayerPrefs.SetInt ("ready_to_unlock", 4);
					PlayerPrefs.SetInt ("unlock_level4", 1);
				} else if (Application.loadedLevelName == "Level2" && PlayerPrefs.GetInt ("ready_to_unlock") == 4) {
					// Completing Level2 clears the checkpoint keys that test_fail writes.
					PlayerPrefs.DeleteKey ("Player_entered_position");
					PlayerPrefs.DeleteKey ("Saved_State");
					PlayerPrefs.DeleteKey ("level1_checkpoint");
					PlayerPrefs.SetInt ("unlockLevel", 6);
					PlayerPrefs.SetInt ("ready_to_unlock", 5);
				} else if (Application.loadedLevelName == "Level3" && PlayerPrefs.GetInt ("ready_to_unlock") == 5) {
					PlayerPrefs.SetInt ("unlockLevel", 7);
					PlayerPrefs.SetInt ("ready_to_unlock", 6);
				} else if (Application.loadedLevelName == "Level4" && PlayerPrefs.GetInt ("ready_to_unlock") == 6) {
					// Completing Level4 also clears Checkpoint_Save. The first time through it
					// opens the challenge-unlock dialog, and while rate_show is 0 it shows the
					// rate dialog once.
					PlayerPrefs.DeleteKey ("Checkpoint_Save");
					PlayerPrefs.SetInt ("unlockLevel", 8);
					PlayerPrefs.SetInt ("ready_to_unlock", 7);
					if (PlayerPrefs.GetInt ("unlock_challange") != 1) {
						PlayerPrefs.SetInt ("unlock_challange", 1);
						challange_mode_unlock_dialoug.SetActive (true);
					}


					if (Application.loadedLevelName == "Level4" && PlayerPrefs.GetInt ("rate_show") == 0) { 
						PlayerPrefs.SetInt ("rate_show", 1);
						rate_dailoug.SetActive (true);
					}
				} else if (Application.loadedLevelName == "Level5" && PlayerPrefs.GetInt ("ready_to_unlock") == 7) {
					// Hack_Checkpoint, saved by hack_done_wait, is removed once Level5 is
					// completed.
					PlayerPrefs.DeleteKey ("Hack_Checkpoint");
					PlayerPrefs.SetInt ("unlockLevel", 9);
					PlayerPrefs.SetInt ("ready_to_unlock", 8);
				} else if (Application.loadedLevelName == "Level7" && PlayerPrefs.GetInt ("ready_to_unlock") == 8) {
					PlayerPrefs.SetInt ("unlockLevel", 10);
					PlayerPrefs.SetInt ("ready_to_unlock", 9);
				} else if (Application.loadedLevelName == "Level8" && PlayerPrefs.GetInt ("ready_to_unlock") == 9) {
					PlayerPrefs.SetInt ("unlockLevel", 11);
					PlayerPrefs.SetInt ("ready_to_unlock", 10);
				} else if (Application.loadedLevelName == "Level9" && PlayerPrefs.GetInt ("ready_to_unlock") == 10) {
					PlayerPrefs.SetInt ("unlockLevel", 11);
					PlayerPrefs.SetInt ("ready_to_unlock", 12);
				}
				Debug.Log ("Player Prefs : unlockLevel = " + PlayerPrefs.GetInt ("unlockLevel")+"Player Prefs : ready_to_unlock = " + PlayerPrefs.GetInt ("ready_to_unlock"));
				
				GP_sound.SetActive (false);
				Handheld.Vibrate ();
				GameObject.Find ("Level_complete").GetComponent<AudioSource> ().Play ();
				hide_all_game_play_buttons ();
				Time.timeScale = 0.0000001f;
				level_complete.SetActive (true);
				showAds();
				
			}
		}






	public void rateUSButton()
	{
		ConsoliAds.Instance.LogScreen ("User Rated from Gameplay");
		// Opens the URL that ConsoliAds.Instance.RateUsURL returns.
		Application.OpenURL(ConsoliAds.Instance.RateUsURL());
		
	}

	/// <summary>
	/// Loads the next scene in the same play order the logs use. Level9 and both challenge scenes
	/// return to LevelSelection; any other scene, such as Free Mode, loads nothing.
	/// </summary>
	public void next_button_pressed()
		{
		GameObject.Find ("Button").GetComponent<AudioSource> ().Play ();
		
		if (Application.loadedLevelName == "Level1-New") {
			Application.LoadLevel ("Level3-New");
		} else if (Application.loadedLevelName == "Level3-New") {
			Application.LoadLevel ("Level2-New");
		} else if (Application.loadedLevelName == "Level2-New") {
			Application.LoadLevel ("Level1");
		} else if (Application.loadedLevelName == "Level1") {
			Application.LoadLevel ("Level2");
		} else if (Application.loadedLevelName == "Level2") {
			Application.LoadLevel ("Level3");
		} else if (Application.loadedLevelName == "Level3") {
			Application.LoadLevel ("Level4");
		} else if (Application.loadedLevelName == "Level4") {
			Application.LoadLevel ("Level5");
		} else if (Application.loadedLevelName == "Level5") {
			Application.LoadLevel ("Level6");
		} else if (Application.loadedLevelName == "Level6") {
			Application.LoadLevel ("Level7");
		} else if (Application.loadedLevelName == "Level7") {
			Application.LoadLevel ("Level8");
		} else if (Application.loadedLevelName == "Level8") {
			Application.LoadLevel ("Level9");
		} else if (Application.loadedLevelName == "Level9" || Application.loadedLevelName == "Challange Mode 1" || Application.loadedLevelName == "Challange Mode 2") {
			Application.LoadLevel ("LevelSelection");
		}
	}

	/// <summary>
	/// Ends a challenge with the same once-only guard, freeze, panel and ad as
	/// level_complete_dailoug. It also logs the TimeScript minutes and seconds (so tsc must be
	/// assigned) and sets nextChallange_mode to 1, while leaving the unlock keys and GP_sound
	/// untouched.
	/// </summary>
	public void challangeComplete()
	{
		if (!level_complete_or_fail_event) {
			level_complete_or_fail_event = true;

			Debug.Log ("(Pushing Time) = "+tsc.minutes.ToString ()+" : "+tsc.seconds.ToString ());
			if (PlayerPrefs.GetInt ("nextChallange_mode") != 1) {
				PlayerPrefs.SetInt ("nextChallange_mode",1);
			}

			Handheld.Vibrate ();
			GameObject.Find ("Level_complete").GetComponent<AudioSource> ().Play ();
			hide_all_game_play_buttons ();
			Time.timeScale = 0.0000001f;
			level_complete.SetActive (true);
			showAds();
	
		}

	}
	
	/// <summary>
	/// Also sets ChartBoastPart to 1 again, as Awake does, before the single ad request.
	/// </summary>
	void showAds()
	{
		if (!displayAdsOnce) {
			displayAdsOnce =true;

			PlayerPrefs.SetInt ("ChartBoastPart", 1);
			Debug.Log ("***************** Show Interstitial GamePlay********************");
			ConsoliGSSUtills.showAd(2);
			
		}
	}
}
