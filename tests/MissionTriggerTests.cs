/*
 * Exercises the mission triggers of the story levels. Each test loads a level by name, creates the
 * objects a trigger script looks up, sends OnTriggerEnter, Exit or Stay between two objects, and
 * then advances simulated time to check what turns on or off and when. Delayed outcomes are
 * checked on both sides of their delay, just before and just after, and level results are read
 * back from the log.
 */
using System;
using UnityEngine;
using Xunit;
using static Scene;

public class MissionTriggerTests
{
	[Fact]
	public void File_button_shows_in_range_with_tutorial_hint_and_level4_objective_giver_saves_once()
	{
		var gps = Level("Level1-New");
		var player = Player("Player_Controller_Level1-New").gameObject;
		var fil = player.AddComponent<Activate_Fil_Button>();
		fil.fil_button_cover = Obj("File Button Cover");
		fil.slider_filler = Hidden("File Slider Filler");
		var button = Obj("Active_Button");
		Play(2);
		Touch("OnTriggerEnter", player, button);
		Assert.True(!fil.fil_button_cover.activeSelf && fil.slider_filler.activeSelf && gps.tutorial_press_file.activeSelf);
		Touch("OnTriggerExit", player, button);
		// Leaving the button and waiting 4.1 s restores the cover and hides both the slider and
		// the hint.
		Play(4.1f);
		Assert.True(fil.fil_button_cover.activeSelf && !fil.slider_filler.activeSelf && !gps.tutorial_press_file.activeSelf);

		Level("Level4");
		var giver = Obj("Player_Controller_Level4").AddComponent<Activate_Fil_Button>();
		var objective_giver = Obj("New Objective_Giver");
		// Each pass gives the giver a fresh hidden text, so the second entry showing nothing
		// proves the objective is given only once.
		for (int entry = 0; entry < 2; entry++)
		{
			giver.new_objective_text = Hidden("New Objective Text");
			Touch("OnTriggerEnter", giver.gameObject, objective_giver);
			Assert.Equal(entry == 0, giver.new_objective_text.activeSelf);
		}
		// Even after two entries, the saved checkpoint is 1 and the objectives animator has
		// show_text set to 1.
		Assert.Equal(1, PlayerPrefs.GetInt("Checkpoint_Save"));
		Assert.Equal(1, GameObject.Find("Level 3,4,5 Objectives").GetComponent<Animator>().GetInteger("show_text"));
	}

	[Fact]
	public void Angry_girl_stops_at_waypoint_2_turns_after_1s_and_argues()
	{
		Level("Level2-New");
		var girl = Obj("Angry Girl", typeof(Animator), typeof(Angry_Girl_Detector));
		var animator = girl.GetComponent<Animator>();
		animator.SetBool("start_walking", true);
		// Starting at yaw 90 makes the later turn to 0 visible.
		girl.transform.eulerAngles = new Vector3(0, 90, 0);
		Play(1);
		Touch("OnTriggerEnter", girl, Obj("Waypoint 2"));
		// 0.9 s after waypoint 2 she has stopped walking but not yet turned. At 1.1 s she faces
		// yaw 0, starts arguing, and the argument voice-over plays.
		Play(0.9f);
		Assert.True(!animator.GetBool("start_walking") && girl.transform.eulerAngles.y == 90);
		Play(0.2f);
		Assert.True(girl.transform.eulerAngles.y == 0 && animator.GetBool("stop_walking_agru_start") && GameObject.Find("Voice Over_Argument").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void Door_opens_for_player_and_level5_exit_door_gives_hack_objective_2s_later_once()
	{
		Level("Level5");
		var player = Player("Player_Controller_Level5").gameObject;
		var detection = Obj("Door Trigger").AddComponent<Animation_Event_Detection>();
		var door = Obj("2nd Exit Door").AddComponent<Animator>();
		detection.door = door.gameObject;
		detection.give_objective = Hidden("Hack Objective");
		var terminal = Obj("Hackable Terminal").AddComponent<BoxCollider>();
		terminal.enabled = false;
		var arrow = detection.arrow_animation_hack = Child(terminal.gameObject, "Hack Arrow");
		arrow.SetActive(false);
		Play(2);
		// The door opens for the player's Hand child, and the player leaving turns open_door back
		// off.
		Touch("OnTriggerEnter", detection.gameObject, Child(player, "Hand"));
		var opened = door.GetBool("open_door");
		Touch("OnTriggerExit", detection.gameObject, player);
		Assert.True(opened && !door.GetBool("open_door"));
		// The hack arrow, the terminal collider and the objective all appear between 1.9 s and 2.1
		// s after the door trigger.
		Play(1.9f);
		Assert.False(arrow.activeSelf);
		Play(0.2f);
		Assert.True(arrow.activeSelf && terminal.enabled && detection.give_objective.activeSelf);
		// After the objective is hidden, entering again must not bring it back, so the objective
		// is handed out only once.
		detection.give_objective.SetActive(false);
		Touch("OnTriggerEnter", detection.gameObject, player);
		Play(2.1f);
		Assert.False(detection.give_objective.activeSelf);
	}

	[Fact]
	public void Angry_girl_arriving_turns_on_hero_and_cut_scene_camera()
	{
		Level("Level2-New");
		var trigger = Obj("Cut Scene Trigger").AddComponent<Animation_Trigger>();
		trigger.hero = Hidden("Hero");
		trigger.cut_scene_camera = Hidden("Cut Scene Camera");
		var girl = Obj("Angry Girl");
		girl.tag = "Angry Girl";
		// The trigger is entered by a child of the object tagged Angry Girl, not by the tagged
		// object itself.
		Touch("OnTriggerEnter", trigger.gameObject, Child(girl, "Body"));
		Assert.True(trigger.hero.activeSelf && trigger.cut_scene_camera.activeSelf);
	}

	[Fact]
	public void Boss_reaching_the_escape_fails_level1_2s_later()
	{
		var gps = Level("Level1");
		var escape = Obj("Boss Escape", typeof(Boss_Escape_Check));
		var escaped_view = Child(escape, "Escaped View");
		escaped_view.SetActive(false);
		var boss = Obj("Boss");
		boss.tag = "Level1_Boss";
		Play(2);
		Touch("OnTriggerEnter", escape, Child(boss, "Body"));
		// At 1.9 s the escaped view is shown but the fail screen is not. By 2.1 s the failure has
		// been logged once, with level number 4.
		Play(1.9f);
		Assert.True(escaped_view.activeSelf && !gps.level_fail.activeSelf);
		Play(0.2f);
		Assert.Equal(1, Logged("User Failed Level Number = 4"));
	}

	[Fact]
	public void Level3_break_out_fails_once_the_door_is_open_even_while_already_inside()
	{
		Level("Level3");
		var player = Player("Player_Controller_Level3");
		var eye = Obj("Eye_Detection", typeof(MeshCollider), typeof(Break_Out_Detection));
		// The detection collider and script start disabled, so entering before the door opens logs
		// no failure.
		eye.GetComponent<MeshCollider>().enabled = eye.GetComponent<Break_Out_Detection>().enabled = false;
		Obj("Lock_Button");
		Obj("Door_to_open", typeof(Animator));
		Play(1);
		Touch("OnTriggerEnter", eye, player.gameObject);
		Assert.Equal(0, Logged("User Failed"));
		// Opening the jail bars and then playing 17 s arms the detection. A Stay message alone,
		// with no new Enter, then fails level 6.
		player.fil_the_jail_bars_down();
		Play(17);
		Touch("OnTriggerStay", eye, player.gameObject);
		Assert.Equal(1, Logged("User Failed Level Number = 6"));
	}

	[Fact]
	public void Security_camera_sweeps_by_level_and_catching_player_stops_him_and_fails_4s_later()
	{
		Animator sweep = null;
		GameObject cone = null;
		// For each level, the sweep animator stays off for the pause in seconds and then runs: 6 s
		// for Level4 and 5 s for Level5. Only the Level5 camera and cone are kept for the rest of
		// the test.
		foreach (var (level, pause, run) in new[] { ("Level4", 6, 6), ("Level5", 5, 3) })
		{
			Level(level);
			sweep = Obj("Security Camera").AddComponent<Animator>();
			cone = Child(sweep.gameObject, "Detection Cone", typeof(MeshRenderer), typeof(Camera_Detection));
			Play(pause - 0.1f);
			Assert.False(sweep.enabled);
			Play(run);
			Assert.True(sweep.enabled);
		}
		var fail_camera = cone.GetComponent<Camera_Detection>().fail_camera = Hidden("Fail Camera");
		var player = Player("Player_Controller_Level5");
		Play(5);
		// The player walks forward first, so a frozen position can be told apart from one that was
		// never moving.
		player.forward_Movement_Down();
		Play(0.5f);
		Touch("OnTriggerEnter", cone, player.gameObject);
		var caught_at = player.transform.position.z;
		Assert.True(caught_at > 0 && fail_camera.activeSelf && !sweep.enabled && !cone.GetComponent<MeshRenderer>().enabled && GameObject.Find("main_camera") == null);
		// The player stays put through the 4 s wait, and the failure for level 8 is logged only
		// once the wait is over.
		Play(3.9f);
		Assert.True(player.transform.position.z == caught_at && Logged("User Failed") == 0);
		Play(0.2f);
		Assert.Equal(1, Logged("User Failed Level Number = 8"));
	}

	[Fact]
	public void Reaching_the_car_explodes_it_stops_MAIN_and_completes_4s_later()
	{
		Level("Level2-New");
		var detector = Obj("Car Detector", typeof(Car_Detector));
		var blast = Child(detector, "Blast");
		blast.SetActive(false);
		var explosion = detector.GetComponent<Car_Detector>().explosion = Hidden("Explosion");
		var car = Obj("MAIN").AddComponent<CarController>();
		car.tag = "Player";
		Play(2);
		Touch("OnTriggerEnter", detector, Child(car.gameObject, "Body"));
		Play(3.9f);
		// By 3.9 s the blast and explosion are shown and the car is braking and steering left.
		// Completion is logged only after 4 s, with level number 3.
		Assert.True(blast.activeSelf && explosion.activeSelf && car.handBrake && car.steerLeft && Logged("User Completed") == 0);
		Play(0.2f);
		Assert.Equal(1, Logged("User Completed Level Number = 3"));
		// No message sent during the sequence may go without a receiver.
		Assert.Equal(0, Logged("has no receiver"));
	}

	[Fact]
	public void Reaching_the_person_plays_free_mode_cut_scene_to_the_plane()
	{
		var gps = Level("Free Mode");
		var marker = Obj("Person Marker", typeof(MeshRenderer), typeof(Person_Reached));
		var reached = marker.GetComponent<Person_Reached>();
		// Every GameObject field of Person_Reached gets a hidden object with an Animator, named
		// after the field.
		foreach (var f in typeof(Person_Reached).GetFields())
			if (f.FieldType == typeof(GameObject)) f.SetValue(reached, Hidden(f.Name, typeof(Animator)));
		reached.person_player.SetActive(true);
		var plane = reached.cargo_plane.GetComponent<Animator>();
		// The plane animator starts disabled, so the cut scene enabling it can be observed.
		plane.enabled = false;
		Play(2);
		// The dialog is dismissed before the marker is reached.
		gps.Ok_dailoug_pressed();
		Play(1);
		Touch("OnTriggerEnter", marker, Player("Player_Controller_FreeMode").gameObject);
		Assert.False(marker.GetComponent<MeshRenderer>().enabled || gps.gp_1.activeSelf || reached.person_player.activeSelf);
		Assert.True(reached.cut_scene_camera.activeSelf && reached.going_up_person.activeSelf);
		// After 4.1 s the cut scene hands over to the plane camera and starts the plane while its
		// controls stay hidden. One more second shows the controls and gp_1.
		Play(4.1f);
		Assert.True(!reached.going_up_person.activeSelf && !reached.cut_scene_camera.activeSelf && reached.plane_camera.activeSelf && plane.enabled && !reached.plane_controls.activeSelf);
		Play(1);
		Assert.True(gps.gp_1.activeSelf && reached.plane_controls.activeSelf);
	}
}
