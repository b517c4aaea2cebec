/*
 * Tests GamePlay_Script, the level-flow controller. It covers level start with the loading screen
 * and objective, per-level cut scenes, pause, fail and complete, unlock progress, challenge mode,
 * cameras, car and hack controls. Build wraps Scene.Level and adds the objects each level's start
 * uses; some are disabled components made through Off, so an assert can see the script enable
 * them. Tab and Said read the objective tab's animator and the dialog text. The order array gives
 * the level numbers that the start log, Next and unlock tests rely on.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GamePlay_ScriptTests
{
	[Fact]
	public void Level1New_complete_unlocks_level2_once()
	{
		var gps = Scene.Level("Level1-New");
		Scene.Play(3);
		gps.level_complete_dailoug();
		gps.level_complete_dailoug();
		gps.level_fail_dailoug();
		Assert.Equal(2, PlayerPrefs.GetInt("unlockLevel"));
		Assert.Equal(1, PlayerPrefs.GetInt("ready_to_unlock"));
		Assert.Equal(1, PlayerPrefs.GetInt("Tutorial_Display"));
		Assert.True(gps.level_complete.activeSelf);
		Assert.False(gps.level_fail.activeSelf);
		Assert.Equal(1, Scene.Logged("User Completed Level Number = 1"));
		Assert.Equal(0, Scene.Logged("User Failed"));
	}

	/// <summary>
	/// Index plus one is the level number in the logs: Level4 at index 6 logs 7, Level9 at index 11
	/// logs 12.
	/// </summary>
	static readonly string[] order = { "Level1-New", "Level3-New", "Level2-New", "Level1", "Level2", "Level3", "Level4", "Level5", "Level6", "Level7", "Level8", "Level9" };

	/// <summary>
	/// Adds T to a new object and disables it, so an enabled assert shows that the script under
	/// test switched it on.
	/// </summary>
	static T Off<T>(string name, params Type[] more) where T : Behaviour
	{
		var c = Scene.Obj(name, more).AddComponent<T>();
		c.enabled = false;
		return c;
	}

	static GameObject Player()
	{
		var p = Scene.Obj("Player");
		p.tag = "Player";
		return p;
	}

	static Animator Tab() => GameObject.Find("Level 3,4,5 Objectives").GetComponent<Animator>();

	/// <summary>
	/// The objective text sits two children deep under the dialog.
	/// </summary>
	static string Said(GamePlay_Script gps) => gps.objective_dailoug.transform.GetChild(0).GetChild(0).GetComponent<Text>().text;

	/// <summary>Scene.Level plus the objects the level's start looks up.</summary>
	static GamePlay_Script Build(string level)
	{
		var gps = Scene.Level(level);
		// Both arrays are set empty, since no test here supplies police or detection cameras.
		gps.police_person = gps.detection_bars_camera = new GameObject[0];
		if (level == "Level2")
		{
			Scene.Obj("pSphere1", typeof(MeshRenderer));
			Off<SWS.splineMove>("Pickup Truck (GTA style)");
			Scene.Obj("Directional light", typeof(Light));
			Scene.Obj("Cut_Scene_Level2");
		}
		if (level == "Level3-New")
			foreach (var name in new[] { "prisoner 2", "Police_Man 1", "Police_Man 2", "Police_Man 3" }) Off<SWS.splineMove>(name, typeof(Animator));
		if (level == "Level6")
		{
			var cut = Off<Cut_Scene_Event_Handler>("Cut_Scene For Current Level");
			// Level6's cut scene lasts 3 seconds, matching its entry in delay below.
			cut.cut_scene_camera = Scene.Hidden("Cut Camera");
			cut.cut_scene_length = 3;
		}
		if (level == "Level9") Off<Explosions_All_Over>("Player_Controller_Level9").explosions = new[] { Scene.Hidden("Blast 0"), Scene.Hidden("Blast 1") };
		return gps;
	}

	[Fact]
	public void Level_start_logs_play_order_runs_the_loading_screen_then_gives_the_controls_back()
	{
		// Seconds from the loading screen until the controls return, by play order; 0 means the
		// handover isn't checked for that level.
		float[] delay = { 2, 4, 0, 0, 0, 18, 1, 1, 3, 1, 1, 1 };
		for (int n = 1; n <= 12; n++)
		{
			var gps = Build(order[n - 1]);
			gps.gp_1.SetActive(true);
			// A tiny timeScale before the first frame shows that the start resets it to 1.
			Time.timeScale = 0.0000001f;
			Engine.Frame(1 / 60f);
			Assert.Contains("ConsoliAds.LogScreen User Started Playing Level Number = " + n, Engine.log);
			Assert.Equal(1, Scene.Logged("HideBanner"));
			Assert.Equal(1, Time.timeScale);
			var loading = gps.loading_screen.transform;
			// The loading screen lights one more of its eight children every 0.2 s, then hides.
			for (int shown = 1; shown <= 8; shown++, Scene.Play(0.2f))
				Assert.Equal(shown, Enumerable.Range(0, 8).Count(i => loading.GetChild(i).gameObject.activeSelf));
			Assert.False(gps.loading_screen.activeSelf);
			if (delay[n - 1] == 0) continue;
			Scene.Play(delay[n - 1] - 0.1f);
			Assert.False(gps.gp_1.activeSelf);
			// main_camera is already on before the handover for every level but number 9, Level6,
			// where the cut scene is still running.
			Assert.Equal(n != 9, gps.main_camera.activeSelf);
			Scene.Play(0.2f);
			Assert.True(gps.gp_1.activeSelf && gps.main_camera.activeSelf);
			Assert.Equal(1, Tab().GetInteger("show_text"));
		}
	}

	[Fact]
	public void Level_start_shows_the_objective_or_enables_the_Level1_checkpoint()
	{
		foreach (var (level, text) in new[] { ("Level1", "You have been given a hit"), ("Free Mode", "Carefully make"), ("Level2-New", "Follow the car"), ("Level2", "You have been setup") })
		{
			var gps = Build(level);
			PlayerPrefs.SetInt("show_skip_button", 1);
			Scene.Play(3);
			Assert.True(gps.objective_dailoug.activeSelf);
			Assert.StartsWith(text, Said(gps));
		}
		var level1 = Build("Level1");
		PlayerPrefs.SetString("level1_checkpoint", "true");
		// With the checkpoint saved, the start enables the boss's Checkpoint_Check and shows no
		// objective.
		var check = Off<Checkpoint_Check>("Standing_Drinking_Final_Dude");
		Scene.Play(3);
		Assert.True(check.enabled);
		Assert.False(level1.objective_dailoug.activeSelf);
	}

	[Fact]
	public void Level2_start_runs_the_car_cut_scene_then_the_objective()
	{
		var gps = Build("Level2");
		var marker = GameObject.Find("pSphere1").GetComponent<MeshRenderer>();
		var truck = GameObject.Find("Pickup Truck (GTA style)").GetComponent<SWS.splineMove>();
		// Level2's cut scene: the marker and cut view last until about 7.5 s, and the truck is off
		// briefly but enabled again by 8.7 s. The objective and main camera arrive by 11.2 s, with
		// the light at 0.3 and the cut-scene object gone.
		Scene.Play(7.5f);
		Assert.True(marker.enabled && !gps.main_camera.activeSelf);
		Scene.Play(0.2f);
		Assert.False(marker.enabled || truck.enabled);
		Scene.Play(1);
		Assert.True(truck.enabled);
		Assert.False(gps.objective_dailoug.activeSelf);
		Scene.Play(2.5f);
		Assert.True(gps.objective_dailoug.activeSelf && gps.main_camera.activeSelf);
		Assert.StartsWith("Go and meet up", Said(gps));
		Assert.Equal(0.3f, GameObject.Find("Directional light").GetComponent<Light>().intensity);
		Assert.Null(GameObject.Find("Cut_Scene_Level2"));
	}

	[Fact]
	public void Level9_start_without_a_save_sets_off_the_explosions_one_after_another()
	{
		Build("Level9");
		var blasts = GameObject.Find("Player_Controller_Level9").GetComponent<Explosions_All_Over>().explosions;
		// The first blast comes between 2.5 and 2.7 s, and the second within the next second.
		Scene.Play(2.5f);
		Assert.False(blasts[0].activeSelf);
		Scene.Play(0.2f);
		Assert.True(blasts[0].activeSelf && !blasts[1].activeSelf);
		Scene.Play(1);
		Assert.True(blasts[1].activeSelf);
	}

	[Fact]
	public void First_Level1New_start_shows_five_tutorial_hints_four_seconds_each_and_a_replay_none()
	{
		var gps = Build("Level1-New");
		var hints = new[] { gps.tutorial_drag_left, gps.tutorial_drag_right, gps.tutorial_press_forward, gps.tutorial_press_backward, gps.tutorial_press_objective };
		Scene.Play(1.7f);
		foreach (var hint in hints)
		{
			Assert.Same(hint, hints.Single(h => h.activeSelf));
			Scene.Play(4);
		}
		Assert.DoesNotContain(hints, h => h.activeSelf);
		// Watching all the hints doesn't mark the tutorial as played; the level end below does.
		Assert.Equal(0, PlayerPrefs.GetInt("Tutorial_Display"));
		gps.level_fail_dailoug();
		var played = PlayerPrefs.GetInt("Tutorial_Display");
		gps = Build("Level1-New");
		// The saved value is written again after Build, and with it the next start shows no hint.
		PlayerPrefs.SetInt("Tutorial_Display", played);
		Scene.Play(2);
		Assert.False(gps.tutorial_drag_left.activeSelf);
	}

	[Fact]
	public void Objective_ok_gives_the_controls_back_and_starts_the_Level2New_enemy_car()
	{
		var gps = Build("Level1");
		Scene.Play(2.2f);
		gps.Ok_dailoug_pressed();
		Assert.False(gps.objective_dailoug.activeSelf);
		// Ok hides the dialog at once, and the controls return between 0.4 and 0.6 s later.
		Scene.Play(0.4f);
		Assert.False(gps.gp_1.activeSelf);
		Scene.Play(0.2f);
		Assert.True(gps.gp_1.activeSelf);

		gps = Build("Level2-New");
		// Level2-New's ok enables the enemy car and shows its hint, which hides again after four
		// seconds.
		var car = Off<SWS.splineMove>("Enemy_Car", typeof(Following_AI_Car));
		var hint = car.GetComponent<Following_AI_Car>().tutorial = Scene.Hidden("Car Hint");
		Scene.Play(2.7f);
		gps.Ok_dailoug_pressed();
		Assert.True(car.enabled && hint.activeSelf);
		Scene.Play(0.2f);
		Assert.True(gps.gp_1.activeSelf);
		Scene.Play(4);
		Assert.False(hint.activeSelf);
	}

	[Fact]
	public void Objective_panel_cycles_its_tab_and_shows_a_given_objective()
	{
		var gps = Build("Level4");
		var sprite = gps.objective_show_button.GetComponent<Image>();
		Scene.Play(2.7f);
		gps.show_level_objective();
		// The press moves show_text from 1 to 2, shows button_sprite_2 and sets button_clicked; a
		// second later show_text is 0.
		Assert.Equal(2, Tab().GetInteger("show_text"));
		Assert.Same(gps.button_sprite_2, sprite.sprite);
		Assert.True(Tab().GetBool("button_clicked"));
		Scene.Play(1);
		Assert.Equal(0, Tab().GetInteger("show_text"));
		// A new objective puts the tab back at 1 with the first sprite and clears button_clicked.
		gps.give_player_new_objective();
		Assert.Equal(1, Tab().GetInteger("show_text"));
		Assert.Same(gps.button_sprite_1, sprite.sprite);
		Assert.False(Tab().GetBool("button_clicked"));
		gps.display_in_game_Objective("Find the key");
		Assert.True(gps.objective_dailoug.activeSelf);
		Assert.Equal("Find the key", Said(gps));
	}

	[Fact]
	public void Escape_pauses_the_game_during_loading_and_resume_undoes_each_part()
	{
		var gps = Build("Level4");
		Scene.Play(0.5f);
		var sound = GameObject.Find("GP");
		var listeners = new[] { gps.main_camera, gps.second_camera }.Select(c => c.GetComponent<AudioListener>()).ToArray();
		// Escape stays held from here on; only its first frame counts as a press, since down lasts
		// one frame.
		Input.SetKey(KeyCode.Escape, true);
		Engine.Frame(1 / 60f);
		Assert.Equal(1, Scene.Logged("showAd 3"));
		// Pausing mutes the game by hiding GP and disabling both cameras' audio listeners, and
		// hides the controls.
		Assert.False(sound.activeSelf || gps.gp_1.activeSelf || listeners.Any(l => l.enabled));
		Assert.True(Time.timeScale < 0.001f && gps.pause_dailoug.activeSelf);
		gps.resume_game_play();
		Assert.True(sound.activeSelf && gps.gp_1.activeSelf && listeners.All(l => l.enabled));
		Assert.True(Time.timeScale == 1 && !gps.pause_dailoug.activeSelf);
	}

	[Fact]
	public void Restart_reloads_the_level_and_home_loads_the_main_menu()
	{
		foreach (var home in new[] { false, true })
		{
			var gps = Build("Level4");
			Scene.Play(2.7f);
			// Restart and home from the pause screen both put timeScale back to 1 before loading.
			gps.pause_game_play();
			if (home) gps.home(); else gps.restart_game_play();
			Assert.Equal(1, Scene.Logged(home ? "User went Back to Main Menu" : "User restarted : Level4"));
			Assert.Equal(1, Time.timeScale);
			Assert.Equal("Application.LoadLevel " + (home ? "MainMenu" : "Level4"), Engine.log.Last());
		}
	}

	[Fact]
	public void Test_fail_saves_the_Level1_checkpoint_and_fails_Level9_with_the_backpack_screen()
	{
		var gps = Build("Level9");
		PlayerPrefs.SetString("has_picked_up_back_pack", "true");
		Scene.Play(3);
		var sound = GameObject.Find("GP");
		gps.test_fail = true;
		Engine.Frame(1 / 60f);
		// Failing writes the Level1 checkpoint keys even in Level9.
		Assert.Equal("left", PlayerPrefs.GetString("Player_entered_position"));
		Assert.Equal(1, PlayerPrefs.GetInt("Saved_State"));
		Assert.Equal("true", PlayerPrefs.GetString("level1_checkpoint"));
		Assert.Equal(1, Scene.Logged("User Failed Level Number = 12"));
		Assert.True(GameObject.Find("Level_fail").GetComponent<AudioSource>().isPlaying);
		// With the backpack saved, fail-screen child 4 shows and child 3 stays hidden.
		Assert.False(sound.activeSelf || gps.gp_1.activeSelf || gps.level_fail.transform.GetChild(3).gameObject.activeSelf);
		Assert.Equal(1, Scene.Logged("Handheld.Vibrate"));
		Assert.True(Time.timeScale < 0.001f && gps.level_fail.activeSelf && gps.level_fail.transform.GetChild(4).gameObject.activeSelf);
		// Escape on the fail screen must not open the pause dialog.
		Input.SetKey(KeyCode.Escape, true);
		Engine.Frame(1 / 60f);
		Assert.False(gps.pause_dailoug.activeSelf);
	}

	[Fact]
	public void Level4_complete_unlocks_level5_and_opens_the_challenge_and_rate_dialogs()
	{
		var gps = Build("Level4");
		// Completing number 7 raises ready_to_unlock from 6 to 7 and unlockLevel to 8, and clears
		// Checkpoint_Save.
		PlayerPrefs.SetInt("ready_to_unlock", 6);
		PlayerPrefs.SetInt("Checkpoint_Save", 1);
		Scene.Play(2.7f);
		gps.test_complete = true;
		Engine.Frame(1 / 60f);
		Assert.Equal(1, Scene.Logged("User Completed Level Number = 7"));
		foreach (var (key, value) in new[] { ("unlockLevel", 8), ("ready_to_unlock", 7), ("Checkpoint_Save", 0), ("unlock_challange", 1), ("rate_show", 1) })
			Assert.Equal(value, PlayerPrefs.GetInt(key));
		Assert.True(gps.challange_mode_unlock_dialoug.activeSelf && gps.rate_dailoug.activeSelf && gps.level_complete.activeSelf);
		Assert.True(GameObject.Find("Level_complete").GetComponent<AudioSource>().isPlaying && !gps.gp_1.activeSelf && Time.timeScale < 0.001f);
		Assert.Equal(1, Scene.Logged("Handheld.Vibrate"));
	}

	[Fact]
	public void Next_loads_the_next_level_in_play_order_then_level_selection()
	{
		// The eleven levels before Level9 load their successor; Level9 and both challenge modes
		// load LevelSelection.
		var from = order.Concat(new[] { "Challange Mode 1", "Challange Mode 2" }).ToArray();
		for (int i = 0; i < from.Length; i++)
		{
			Scene.Level(from[i]).next_button_pressed();
			Assert.Equal(i < 11 ? order[i + 1] : "LevelSelection", Application.loadedLevelName);
		}
	}

	[Fact]
	public void Challenge_mode_loads_and_its_finish_logs_the_time_and_unlocks_the_next_once()
	{
		var gps = Build("Level4");
		gps.moveTo_ChallangeMode();
		Assert.True(gps.loading_screen.activeSelf);
		Assert.Equal("Challange Mode 1", Application.loadedLevelName);
		gps = Build("Challange Mode 1");
		gps.challangeMode = true;
		var finish = Scene.Obj("Finish", typeof(ChallangeMode_Complete));
		finish.GetComponent<ChallangeMode_Complete>().gsh = gps;
		var player = Player();
		// 65.5 s of play logs as 1 : 5, whole minutes and seconds with no padding.
		Scene.Play(65.5f);
		Scene.Touch("OnTriggerEnter", finish, player);
		// The second touch of the finish must not log or unlock again.
		Scene.Touch("OnTriggerEnter", finish, player);
		Assert.Equal(1, Scene.Logged("(Pushing Time) = 1 : 5"));
		Assert.Equal(1, PlayerPrefs.GetInt("nextChallange_mode"));
		Assert.True(gps.level_complete.activeSelf && Time.timeScale < 0.001f);
	}

	[Fact]
	public void Camera_button_cycles_main_second_third_with_the_Level2_driver()
	{
		var gps = Build("Level2");
		Scene.Play(11.2f);
		var cameras = new[] { gps.main_camera, gps.second_camera, gps.third_camera };
		// Each press moves to the next camera, wrapping from third back to main; the driver is
		// hidden only in the third view.
		foreach (var (camera, driver) in new[] { (1, true), (2, false), (0, true) })
		{
			gps.change_camera_prespective();
			Assert.Same(cameras[camera], cameras.Single(c => c.activeSelf));
			Assert.Equal(driver, gps.driver.activeSelf);
		}
		gps.turn_off_all_cameras();
		Assert.DoesNotContain(cameras, c => c.activeSelf);
	}

	[Fact]
	public void Hand_brake_alternates_and_the_horn_lights_up()
	{
		var gps = Build("Level2");
		var car = Scene.Obj("MAIN", typeof(CarController)).GetComponent<CarController>();
		var brake = Scene.Obj("HB", typeof(Image)).GetComponent<Image>();
		Scene.Obj("Parking Area", typeof(Parking_Area));
		Scene.Play(11.2f);
		// Each press flips the car's handBrake flag and swaps the HB image between HB_down and
		// HB_up.
		gps.handBrake();
		Assert.True(car.handBrake);
		Assert.Same(gps.HB_down, brake.sprite);
		gps.handBrake();
		Assert.False(car.handBrake);
		Assert.Same(gps.HB_up, brake.sprite);
		gps.horn_sound();
		Assert.True(gps.headlights.activeSelf && GameObject.Find("Car Horn").GetComponent<AudioSource>().isPlaying);
		// The headlights come on with the horn and go out within half a second.
		Scene.Play(0.5f);
		Assert.False(gps.headlights.activeSelf);
	}

	[Fact]
	public void Level2_first_play_horns_in_the_parking_area_bring_the_setup_objective_whose_ok_starts_the_chase()
	{
		var gps = Build("Level2");
		var player = Player();
		player.transform.position = new Vector3(0, 0, 20);
		var area = Scene.Obj("Parking Area", typeof(Parking_Area));
		var police = Off<Nev_Mesh_Updater>("Police Car", typeof(NavMeshAgent)).gameObject;
		police.GetComponent<NavMeshAgent>().enabled = false;
		var detector = Off<Collision_Detector>("Col Detector");
		var health = detector.player_health = Scene.Obj("Car", typeof(Player_Health_Script)).GetComponent<Player_Health_Script>();
		health.health_bar = Scene.Bar("Car Health", 100);
		Scene.Play(11.2f);
		gps.Ok_dailoug_pressed();
		Scene.Play(0.6f);
		Assert.True(gps.gp_1.activeSelf);
		// The horn before entering the parking area doesn't count; the objective appears on the
		// third horn inside it.
		gps.horn_sound();
		Scene.Touch("OnTriggerEnter", area, player);
		gps.horn_sound();
		gps.horn_sound();
		Assert.False(gps.objective_dailoug.activeSelf || police.GetComponent<NavMeshAgent>().enabled);
		gps.horn_sound();
		Assert.True(gps.objective_dailoug.activeSelf);
		Assert.StartsWith("You have been setup", Said(gps));
		Assert.Equal(1, PlayerPrefs.GetInt("show_skip_button"));
		gps.Ok_dailoug_pressed();
		// After ok, the horn doesn't bring the objective back.
		gps.horn_sound();
		Assert.False(gps.objective_dailoug.activeSelf);
		Scene.Play(1);
		// A second after ok, the collision detector is on and the police car is at z 3.5.
		Assert.True(detector.enabled);
		Assert.Equal(3.5f, police.transform.position.z, 3);
		Scene.Touch("OnTriggerEnter", Scene.Obj("Waypoint", typeof(Police_Car_In_Waypoint)), player);
		Scene.Touch("OnTriggerEnter", detector.gameObject, police);
		// A police hit takes 10 off the car's 100 health.
		Assert.Equal(90, health.health_bar.value);
	}

	[Fact]
	public void Level5_hack_fills_while_held_and_at_100_turns_the_cameras_off()
	{
		var gps = Build("Level5");
		var hacker = Scene.Player("Player_Controller_Level5");
		var pose = hacker.transform.GetChild(0).GetComponent<Animator>();
		var turning = hacker.GetComponent<RotatePlayer>();
		var terminal = Scene.Obj("Hackable Terminal", typeof(BoxCollider)).GetComponent<BoxCollider>();
		var disable = Scene.Obj("Disable Cameras", typeof(Toggle)).GetComponent<Toggle>();
		// The single detection view must be hidden once the hack finishes.
		var view = (gps.detection_bars_camera = new[] { Scene.Obj("View") })[0];
		var bar = gps.hack_progress_bar.GetComponent<Slider>();
		var sound = GameObject.Find("Hacking").GetComponent<AudioSource>();
		gps.hack_button.SetActive(true);
		Scene.Play(2.7f);
		gps.hack_the_terminal_now_Down();
		Assert.True(gps.hack_progress_bar.activeSelf && sound.isPlaying && pose.GetBool("hack_terminal") && !turning.enableTouch);
		// One second held plus one released leaves the bar at 6, to three decimals.
		Scene.Play(1);
		gps.hack_the_terminal_now_Up();
		Assert.False(gps.hack_progress_bar.activeSelf || sound.isPlaying || pose.GetBool("hack_terminal") || !turning.enableTouch);
		Scene.Play(1);
		Assert.Equal(6, bar.value, 3);
		// Hiding these lets the asserts below show that the finished hack turns them back on.
		gps.main_camera.SetActive(false);
		gps.gp_1.SetActive(false);
		gps.hack_the_terminal_now_Down();
		// At 6 a second, the remaining 94 takes about 15.7 s, so the hack is unfinished at 15.6 s
		// and done by 15.8 s.
		Scene.Play(15.6f);
		Assert.True(gps.hack_button.activeSelf && terminal.enabled);
		Scene.Play(0.2f);
		Assert.Equal(1, PlayerPrefs.GetInt("Hack_Checkpoint"));
		Assert.False(gps.hack_progress_bar.activeSelf || gps.hack_button.activeSelf || terminal.enabled || sound.isPlaying);
		Scene.Play(1);
		Assert.True(gps.gp_1.activeSelf && gps.main_camera.activeSelf && disable.isOn && turning.enableTouch);
		Assert.False(view.activeSelf || pose.GetBool("hack_terminal"));
		Assert.Equal(1, Tab().GetInteger("show_text"));
	}

	[Fact]
	public void Paragliding_controls_show_and_hide_and_the_camera_smoothing_goes_off_then_on()
	{
		var gps = Build("Level9");
		var camera = gps.main_camera_paraglider.AddComponent<Paraglider_Camera>();
		camera.target = Scene.Obj("Glider").transform;
		Scene.Play(3);
		gps.show_paragliding_controls_all_Buttons();
		Assert.True(gps.paragliding_controls.activeSelf && gps.gp_1.activeSelf);
		gps.hide_paragliding_controls_all_Buttons();
		Assert.False(gps.paragliding_controls.activeSelf || gps.gp_1.activeSelf || gps.gp_2.activeSelf);
		// The first press turns smoothing off, so the camera reaches the target's z in the same
		// frame; the second press turns it back on and the camera lags behind.
		foreach (var rigid in new[] { true, false })
		{
			gps.camera_paragliding();
			camera.target.position = camera.target.position + new Vector3(0, 0, 10);
			Engine.Frame(1 / 60f);
			Assert.Equal(rigid, camera.transform.position.z == camera.target.position.z);
		}
	}

	[Fact]
	public void Rate_opens_the_rate_page_and_not_now_hides_the_dialog()
	{
		var gps = Build("Level4");
		gps.rate_dailoug.SetActive(true);
		gps.rateUSButton();
		Assert.Equal(1, Scene.Logged("User Rated from Gameplay"));
		// The rate button opens the store page through Application.OpenURL, which only logs here.
		Assert.Equal(1, Scene.Logged("Application.OpenURL market://details"));
		gps.notNow();
		Assert.False(gps.rate_dailoug.activeSelf);
	}

	[Fact]
	public void File_and_punch_hints_show_for_four_seconds()
	{
		var gps = Build("Level1-New");
		Scene.Play(2);
		gps.file_once();
		gps.punch_him();
		// Both hints last four seconds: still shown at 3.9 s and gone by 4.1 s.
		Scene.Play(3.9f);
		Assert.True(gps.tutorial_press_file.activeSelf && gps.tutorial_press_punch.activeSelf);
		Scene.Play(0.2f);
		Assert.False(gps.tutorial_press_file.activeSelf || gps.tutorial_press_punch.activeSelf);
	}

	[Fact]
	public void Only_the_first_of_fail_or_complete_counts_and_the_interstitial_shows_once_per_scene()
	{
		for (int first = 0; first < 3; first++)
		{
			var gps = Build("Level5");
			Engine.Frame(1 / 60f);
			// Whichever end runs first wins, and calling all three afterwards changes nothing; the
			// interstitial is logged once either way.
			var ends = new Action[] { gps.level_fail_dailoug, gps.level_complete_dailoug, gps.challangeComplete };
			ends[first]();
			foreach (var end in ends) end();
			Assert.Equal(first == 0, gps.level_fail.activeSelf);
			Assert.Equal(first != 0, gps.level_complete.activeSelf);
			Assert.Equal(first == 0 ? 1 : 0, Scene.Logged("User Failed"));
			Assert.Equal(first == 1 ? 1 : 0, Scene.Logged("User Completed"));
			Assert.Equal(first == 2 ? 1 : 0, Scene.Logged("Pushing Time"));
			Assert.Equal(1, Scene.Logged("showAd 2"));
		}
	}

	[Fact]
	public void Unlock_order_advances_only_in_play_order_and_never_lowers_progress()
	{
		// unlock and ready carry each result into the next run, so no completion may lower them.
		int unlock = 0, ready = 0, step = 0;
		// After the reversed pass, only Level1-New, played last, has counted, giving (2, 1); the
		// forward pass raises them to (11, 12), and the repeat leaves them there.
		foreach (var level in order.Reverse().Concat(order).Concat(order))
		{
			var gps = Scene.Level(level);
			PlayerPrefs.SetInt("unlockLevel", unlock);
			PlayerPrefs.SetInt("ready_to_unlock", ready);
			Engine.Frame(1 / 60f);
			gps.level_complete_dailoug();
			int u = PlayerPrefs.GetInt("unlockLevel"), r = PlayerPrefs.GetInt("ready_to_unlock");
			Assert.True(u >= unlock && r >= ready, level);
			(unlock, ready) = (u, r);
			if (++step == 12) Assert.Equal((2, 1), (unlock, ready));
		}
		Assert.Equal((11, 12), (unlock, ready));
	}
}
