/*
 * Tests FPS_Controller_Handler's touch controls level by level: sneaking, walking, attacks on
 * guards and police, the Level6 door kicks, filing the jail bars, health and the Level4 key. Load
 * builds a level, its player and the sneak toggle image, and stores them in the gps and player
 * fields. Enemy builds an enemy with the components the attack code reaches, including a deep
 * child collider and a hidden key. Each attack test calls Reach before attack_button_down, so the
 * player is in range when the button is pressed.
 */
using System;
using System.Linq;
using SWS;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FPS_Controller_HandlerTests
{
	GamePlay_Script gps;
	FPS_Controller_Handler player;

	/// <summary>
	/// The model's Animator sits on the player's first child; the walk, sneak, filing and death
	/// flags are read there.
	/// </summary>
	Animator Model => player.transform.GetChild(0).GetComponent<Animator>();
	static AudioSource Sound(string name) => GameObject.Find(name).GetComponent<AudioSource>();

	void Load(string level, string name = "Player")
	{
		gps = Scene.Level(level);
		player = Scene.Player(name);
		// The sneak test later finds this image by name to check the sprite that sneek_toggle
		// sets.
		Scene.Obj("Sneek Toggle", typeof(Image));
	}

	/// <summary>An enemy with its range trigger, the parts the Level4 attack reaches and a hidden key.</summary>
	static GameObject Enemy(string name, params Type[] more)
	{
		var e = Scene.Obj(name, more.Concat(new[] { typeof(Enemy_Detector), typeof(Animator), typeof(BoxCollider), typeof(SphereCollider), typeof(splineMove), typeof(Spawn_Key_Here) }).ToArray());
		var part = e;
		// Builds placeholder children so that GetChild(5).GetChild(2).GetChild(1) exists. There
		// are 10 children under the enemy, 3 under its child 5 and 2 under that one's child 2, and
		// part ends at child 1 of the last. The 10 top children also give the GetChild(9) checked
		// in the attack theory.
		foreach (var (count, next) in new[] { (10, 5), (3, 2), (2, 1) })
		{
			for (int i = 0; i < count; i++) Scene.Child(part, "Part " + i);
			part = part.transform.GetChild(next).gameObject;
		}
		// The deep collider starts disabled, so the attack theory can see Level4 switch it on.
		part.AddComponent<SphereCollider>().enabled = false;
		var spawn = e.GetComponent<Spawn_Key_Here>();
		(spawn.enabled, spawn.key) = (false, Scene.Child(e, "Key"));
		spawn.key.SetActive(false);
		return e;
	}

	/// <summary>The player enters the enemy's range trigger.</summary>
	void Reach(GameObject enemy) => Scene.Touch("OnTriggerEnter", enemy, player.gameObject);

	static bool Key_shown(GameObject police) => police.GetComponent<Spawn_Key_Here>().key.activeSelf;

	/// <summary>
	/// unlockLevel is set before the level's first frame, because the choice of police that carries
	/// the key depends on it.
	/// </summary>
	GameObject[] Level4_police(int unlock_level)
	{
		Load("Level4");
		PlayerPrefs.SetInt("unlockLevel", unlock_level);
		var police = Enumerable.Range(1, 3).Select(i => Enemy("Police_Man_Inside_Level4 " + i)).ToArray();
		(player.police1, player.police2, player.police3) = (police[0], police[1], police[2]);
		Scene.Play(0.1f);
		return police;
	}

	[Fact]
	public void Sneak_toggle_shrinks_the_detection_cones_then_restores_them()
	{
		Load("Level1");
		(player.sneek_on, player.sneek_off) = (new Sprite(), new Sprite());
		var cone = Scene.Obj("Cone", typeof(BoxCollider)).GetComponent<BoxCollider>();
		cone.tag = "Det_Cone";
		var toggle = GameObject.Find("Sneek Toggle").GetComponent<Image>();
		player.sneek_toggle();
		Assert.True(toggle.sprite == player.sneek_on && player.sneeking && Model.GetBool("Toggle_sneek"));
		Assert.Equal(0.1334386f, cone.size.z);
		player.sneek_toggle();
		Assert.True(toggle.sprite == player.sneek_off && !player.sneeking && !Model.GetBool("Toggle_sneek"));
		Assert.Equal(0.2739903f, cone.size.z);
		// The log must hold no "no receiver" line after the two toggles.
		Assert.Equal(0, Scene.Logged("no receiver"));
	}

	[Fact]
	public void Forward_and_backward_move_the_player_while_held_slower_when_sneaking()
	{
		Load("Level1");
		var walking = Sound("Walking Sound");
		player.forward_Movement_Down();
		Assert.True(Model.GetBool("start_walkin") && walking.isPlaying);
		Scene.Play(1);
		player.forward_Movement_Up();
		Scene.Play(1);
		// Forward ends at z 2, to two decimals; the sneaking backward pass below moves it back
		// only to 1, half that distance.
		Assert.Equal(2, player.transform.position.z, 2);
		Assert.False(Model.GetBool("start_walkin") || walking.isPlaying);
		player.sneek_toggle();
		player.backward_Movement_Down();
		// Sneaking backward uses sneek_reverse_walk with root motion off, while the walking sound
		// still plays.
		Assert.True(Model.GetBool("sneek_reverse_walk") && !Model.applyRootMotion && walking.isPlaying);
		Scene.Play(1);
		player.backward_Movement_Up();
		Scene.Play(1);
		Assert.Equal(1, player.transform.position.z, 2);
		Assert.False(Model.GetBool("sneek_reverse_walk") || walking.isPlaying);
	}

	[Fact]
	public void Level1_guard_attack_kills_him_counts_the_death_and_resumes_the_guards()
	{
		Load("Level1");
		// A second guard is stopped on a path toward the player from z 10. Its z dropping below 10
		// shows that the kill resumes the other guards.
		var other = Scene.Obj("Security_Guard 2", typeof(splineMove), typeof(PathManager));
		other.GetComponent<PathManager>().waypoints = new[] { player.transform };
		other.GetComponent<splineMove>().SetPath(other.GetComponent<PathManager>());
		other.GetComponent<splineMove>().Stop();
		other.transform.position = new Vector3(0, 0, 10);
		var guard = Enemy("Security_Guard 1");
		guard.tag = other.tag = "Security_Guard";
		Reach(guard);
		player.attack_button_down();
		Scene.Play(3.1f);
		Assert.True(guard.GetComponent<Animator>().GetBool("now_kill_it"));
		Assert.Equal(1, player.get_Death_Counter());
		// The killed guard is gone from the scene and the gp_1 controls show again.
		Assert.True(GameObject.Find("Security_Guard 1") == null && other.transform.position.z < 10 && gps.gp_1.activeSelf);
	}

	[Theory]
	[InlineData("Level1", "Standing_Drinking_Final_Dude", false, "4")]
	[InlineData("Level3", "Police_Man_Inside", false, "6")]
	[InlineData("Level1-New", "Police_Man_Inside", false, "1")]
	[InlineData("Level4", "Police_Man_Inside_Level4_End", false, "7")]
	[InlineData("Level4", "Police_Man_Inside_Level4", false, null)]
	[InlineData("Level5", "Police_Man_Inside_Level5", false, null)]
	[InlineData("Challange Mode 1", "Police_Man_Inside_Level4", true, null)]
	[InlineData("Free Mode", "Police_Man_Inside_FreeMode", false, null)]
	public void Attack_kills_the_handed_on_enemy_and_the_boss_jailer_or_end_man_completes(string level, string name, bool challenge, string completed)
	{
		Load(level);
		var enemy = Enemy(name);
		// All three police fields point at one enemy, so whichever field a level's attack code
		// reads finds it.
		player.police1 = player.police2 = player.police3 = enemy;
		player.challangeMode = challenge;
		Reach(enemy);
		player.attack_button_down();
		Scene.Play(6);
		// Level1's boss falls flat; every other enemy here plays kill_him.
		Assert.True(enemy.GetComponent<Animator>().GetBool(level == "Level1" ? "fall_flat" : "kill_him"));
		Assert.False(player.done_animating);
		// Only Level4 enables the deep child collider that Enemy built.
		Assert.Equal(level == "Level4", enemy.transform.GetChild(5).GetChild(2).GetChild(1).GetComponent<SphereCollider>().enabled);
		// Child 9 is shown after the kill, except in challenge mode.
		Assert.Equal(!challenge, enemy.transform.GetChild(9).gameObject.activeSelf);
		// With completed null, the text becomes "User Completed Level Number = " and must not
		// appear at all.
		Assert.Equal(completed == null ? 0 : 1, Scene.Logged("User Completed Level Number = " + completed));
	}

	[Theory]
	[InlineData("Level7", "10")]
	[InlineData("Level3-New", "2")]
	public void Third_police_kill_completes_the_level(string level, string number)
	{
		Load(level, "Player_Controller_Level7");
		// These named objects are built before the level start, each with a splineMove and an
		// Animator.
		foreach (var name in "prisoner 2,Police_Man 1,Police_Man 2,Police_Man 3".Split(',')) Scene.Obj(name, typeof(splineMove), typeof(Animator));
		gps.police_person = Enumerable.Range(1, 3).Select(i => Enemy("Police_Man_Inside_Level7 " + i,
			typeof(Police_Man_Collided_With_Now_HIt), typeof(NavMeshAgent), typeof(Nev_Mesh_Updater))).ToArray();
		Scene.Play(3);
		foreach (var police in gps.police_person)
		{
			Assert.Equal(0, Scene.Logged("User Completed"));
			Reach(police);
			player.attack_button_down();
			Scene.Play(2.1f);
			// Each kill removes that police's NavMeshAgent; completion is expected only after the
			// third.
			Assert.True(police.GetComponent<Animator>().GetBool("kill_him") && police.GetComponent<NavMeshAgent>() == null);
		}
		Assert.Equal(1, Scene.Logged("User Completed Level Number = " + number));
	}

	[Fact]
	public void Level6_fifth_kick_not_the_fourth_busts_the_door_and_loads_Level7()
	{
		Load("Level6");
		var cut = Scene.Obj("Cut_Scene For Current Level", typeof(Cut_Scene_Event_Handler)).GetComponent<Cut_Scene_Event_Handler>();
		(cut.enabled, cut.cut_scene_camera) = (false, gps.third_camera);
		var kick_button = (player.kick_button_editor = Scene.Obj("Kick", typeof(Button))).GetComponent<Button>();
		var plane = Scene.Obj("AirPlane_01", typeof(Animator)).GetComponent<Animator>();
		var pivot = Scene.Obj("Open_Door_Pivot");
		var tick = GameObject.Find("Tick").GetComponent<Toggle>();
		// Kicks one to four must not open the door. Each kick disables the button for about two
		// seconds and plays one of two voice lines in turn: odd kicks WhatsDoing, even kicks
		// WhatsWrong.
		for (int kick = 1; kick <= 4; kick++)
		{
			player.kick_button_down();
			Assert.False(kick_button.interactable);
			Scene.Play(2.1f);
			var voice = Sound(kick % 2 == 1 ? "Voice Over_WhatsDoing" : "Voice Over_WhatsWrong");
			Assert.True(voice.isPlaying && kick_button.interactable);
			voice.Stop();
		}
		Assert.False(plane.GetBool("bust_the_door_open") || tick.isOn);
		// The wait shows that the fourth kick doesn't load the next level.
		Scene.Play(1);
		Assert.Equal("Level6", Application.loadedLevelName);
		player.kick_button_down();
		Scene.Play(2.1f);
		// The fifth kick sets the plane's flag, ticks the Tick toggle and turns the door pivot
		// past 12 degrees on x; Level7 loads a second later.
		Assert.True(plane.GetBool("bust_the_door_open") && tick.isOn && pivot.transform.eulerAngles.x > 12);
		Scene.Play(1);
		Assert.Equal("Level7", Application.loadedLevelName);
	}

	[Theory]
	[InlineData("Level3")]
	[InlineData("Level1-New")]
	public void Filing_the_jail_bars_to_100_opens_the_door_and_release_pauses(string level)
	{
		Load(level);
		var eye = Scene.Obj("Eye_Detection", typeof(MeshCollider), typeof(Break_Out_Detection));
		// Both parts of the eye detection start off; only Level3 expects them switched on when the
		// door opens.
		eye.GetComponent<MeshCollider>().enabled = eye.GetComponent<Break_Out_Detection>().enabled = false;
		var lock_button = Scene.Obj("Lock_Button");
		var door = Scene.Obj("Door_to_open", typeof(Animator)).GetComponent<Animator>();
		var slider = player.slider_fil.GetComponent<Slider>();
		player.fil_the_jail_bars_down();
		Assert.True(Model.GetBool("fil_it_now") && Sound("Filing Sound").isPlaying);
		Scene.Play(5);
		player.fil_the_jail_bars_up();
		Scene.Play(1);
		// Five seconds held plus one released leaves the bar at 30, compared to whole numbers, and
		// filing stops on release.
		Assert.Equal(30, slider.value, 0);
		Assert.False(Model.GetBool("fil_it_now") || Sound("Filing Sound").isPlaying || door.GetBool("open_door"));
		player.fil_the_jail_bars_down();
		Scene.Play(12);
		// The Slider setter clamps to maxValue, so the long hold leaves the bar at exactly 100.
		Assert.Equal(100, slider.value);
		Assert.True(door.GetBool("open_door") && player.open_door_bool && !lock_button.activeSelf && Sound("Jail Door Slide").isPlaying);
		Assert.Equal(level == "Level3", eye.GetComponent<MeshCollider>().enabled && eye.GetComponent<Break_Out_Detection>().enabled);
	}

	[Theory]
	[InlineData("Level7", "10")]
	[InlineData("Level3-New", "2")]
	public void Health_at_zero_kills_the_player_and_fails_a_second_later(string level, string number)
	{
		Load(level);
		gps.police_person = new GameObject[0];
		Scene.Play(3);
		gps.show_all_game_play_buttons();
		// 60 damage then 40 takes the bar from 100 to 40 and then to 0.
		player.deduct_health(60);
		Scene.Play(1);
		Assert.Equal(40, player.player_health_bar.GetComponent<Slider>().value);
		player.deduct_health(40);
		Scene.Play(0.5f);
		// Death sets die and hides the controls within half a second, while the fail screen
		// appears only after more than a second.
		Assert.True(Model.GetBool("die") && !gps.gp_1.activeSelf && !gps.level_fail.activeSelf);
		Scene.Play(0.6f);
		Assert.True(gps.level_fail.activeSelf);
		Assert.Equal(1, Scene.Logged("User Failed Level Number = " + number));
	}

	[Fact]
	public void Level4_key_shows_once_the_police_picked_for_it_is_killed()
	{
		var police = Level4_police(5);
		// With unlockLevel 5, exactly one police has its key spawner enabled; the test finds that
		// one instead of assuming which.
		var picked = police.Single(p => p.GetComponent<Spawn_Key_Here>().enabled);
		Reach(picked);
		Assert.False(Key_shown(picked));
		player.attack_button_down();
		Scene.Play(1.1f);
		// Only the killed, picked police shows its key.
		Assert.Equal(police.Select(p => p == picked), police.Select(Key_shown));
	}

	[Fact]
	public void Level4_key_goes_to_police3_below_unlockLevel_5()
	{
		var police = Level4_police(4);
		// At unlockLevel 4 the key goes to the third police only.
		Assert.Equal(new[] { false, false, true }, police.Select(p => p.GetComponent<Spawn_Key_Here>().enabled));
	}

	[Fact]
	public void Guard_cone_catches_the_player_and_a_caught_player_attack_does_not_kill()
	{
		Load("Level1");
		var guard = Enemy("Security_Guard 1");
		guard.tag = "Security_Guard";
		var cone = Scene.Child(guard, "Cone", typeof(BoxCollider), typeof(Guard_Cone_Detection));
		cone.tag = "Det_Cone";
		Scene.Play(2);
		// The cone touching its own guard must not count as a catch; only the player entering it
		// does.
		Scene.Touch("OnTriggerEnter", cone, guard);
		player.forward_Movement_Down();
		Assert.False(player.caught || gps.level_fail.activeSelf);
		Scene.Touch("OnTriggerEnter", cone, player.gameObject);
		Assert.True(player.caught && !Model.GetBool("start_walkin") && gps.level_fail.activeSelf);
		Assert.Equal(1, Scene.Logged("User Failed Level Number = 4"));
		// The fail screen slows time, so timeScale is put back by hand before the attack check.
		Time.timeScale = 1;
		Reach(guard);
		player.attack_button_down();
		Scene.Play(3.1f);
		Assert.False(guard.GetComponent<Animator>().GetBool("now_kill_it"));
	}

	[Fact]
	public void A_second_attack_waits_for_the_first()
	{
		Load("Level1");
		var first = Enemy("Security_Guard 1");
		var second = Enemy("Security_Guard 2");
		var button = player.attack_button.GetComponent<Button>();
		first.tag = second.tag = "Security_Guard";
		Reach(first);
		player.attack_button_down();
		// The button is off during the first attack and comes back only while an enemy is in
		// range, as the exit and re-entry below check.
		Assert.False(button.interactable);
		Scene.Play(4);
		Reach(second);
		Assert.True(button.interactable);
		Scene.Touch("OnTriggerExit", second, player.gameObject);
		Assert.False(button.interactable);
		Reach(second);
		player.attack_button_down();
		Scene.Play(4);
		Assert.Equal(1, player.get_Death_Counter());
		// After the second guard's first press and four seconds the count is still 1; it reaches 2
		// only after another press.
		player.attack_button_down();
		Scene.Play(3.1f);
		Assert.Equal(2, player.get_Death_Counter());
	}
}
