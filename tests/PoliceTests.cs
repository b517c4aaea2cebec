/*
 * Builds each scene through two helpers, which load the level, wire up the health bars, detectors
 * and player, and play 2 s before returning. Damage comes either from trigger messages between
 * named objects or from direct calls to the health and attack methods. It is then checked on the
 * slider values after simulated time.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scene;

/// <summary>The Level2 police chase and the Level7 police men.</summary>
public class PoliceTests
{
	static Player_Health_Script Level2_chase()
	{
		Level("Level2");
		PlayerPrefs.SetInt("show_skip_button", 1);
		var car = Obj("MAIN", typeof(CarController), typeof(Player_Health_Script));
		car.tag = "Player";
		var health = car.GetComponent<Player_Health_Script>();
		// The car's bar starts at 100, and each hit below counts down from there.
		health.health_bar = Bar("Car Health", 100);
		health.explosion_spawn = Obj("Car Explosion");
		health.explosion_spawn.SetActive(false);
		Obj("Col Detector").AddComponent<Collision_Detector>().player_health = health;
		Play(2);
		return health;
	}

	static Police_Man_Collided_With_Now_HIt Level7_police_man(out FPS_Controller_Handler player)
	{
		Level("Level7").police_person = new GameObject[0];
		player = Player("Player_Controller_Level7");
		var police = Obj("Police_Man_Inside_Level7", typeof(Animator), typeof(BoxCollider), typeof(SphereCollider), typeof(Police_Man_Collided_With_Now_HIt));
		Play(2);
		return police.GetComponent<Police_Man_Collided_With_Now_HIt>();
	}

	[Fact]
	public void Player_entering_waypoint_arms_the_detector_so_police_car_hits_take_health()
	{
		var health = Level2_chase();
		var detector = GameObject.Find("Col Detector");
		var bumper = Child(Obj("Police Car"), "Bumper");
		// A bumper hit before the car has entered the waypoint takes no health.
		Touch("OnTriggerEnter", detector, bumper);
		Touch("OnTriggerEnter", Obj("Waypoint", typeof(Police_Car_In_Waypoint)), Child(health.gameObject, "Body"));
		Assert.True(health.health_bar.value == 100 && detector.GetComponent<Collision_Detector>().not_in_waypoint);
		Touch("OnTriggerEnter", detector, bumper);
		// Once the detector is armed, the same hit takes 10, so 100 becomes 90.
		Assert.Equal(90, health.health_bar.value);
	}

	[Fact]
	public void Car_health_at_zero_brakes_steers_away_explodes_and_completes_4s_later()
	{
		var health = Level2_chase();
		var car = health.GetComponent<CarController>();
		// Two hits of 60 exceed the 100 on the bar. After only the first, 0.1 s of play shows no
		// brake and no explosion.
		health.health_detector(60);
		Play(0.1f);
		Assert.False(car.handBrake || health.explosion_spawn.activeSelf);
		health.health_detector(60);
		Play(3.9f);
		Assert.True(car.handBrake && car.steerLeft && health.explosion_spawn.activeSelf && Logged("User Completed") == 0);
		// Completion, with level number 5, is logged only after 4 s.
		Play(0.2f);
		Assert.Equal(1, Logged("User Completed Level Number = 5"));
	}

	[Fact]
	public void Police_man_kicks_player_in_reach_taking_15_health_after_3s_and_again_while_staying()
	{
		var police = Level7_police_man(out var player);
		var model = player.transform.GetChild(0).GetComponent<Animator>();
		var health = player.player_health_bar.GetComponent<Slider>();
		Touch("OnTriggerEnter", police.gameObject, player.gameObject);
		Assert.True(police.GetComponent<Animator>().GetBool("kick_him_now") && model.GetBool("hit_him"));
		// Leaving and re-entering restarts the approach. At 2.95 s health is still 100 with the
		// hit animation and sound on, and by 3.55 s it is 85 and Got_Hit is cleared.
		Touch("OnTriggerExit", police.gameObject, player.gameObject);
		Touch("OnTriggerEnter", police.gameObject, player.gameObject);
		Play(2.95f);
		Assert.True(health.value == 100 && model.GetBool("Got_Hit") && GameObject.Find("Hero Got Hit").GetComponent<AudioSource>().isPlaying);
		Play(0.6f);
		Assert.True(health.value == 85 && !model.GetBool("Got_Hit"));
		// Staying in reach repeats the kick: 3.1 s later, health is 70.
		Touch("OnTriggerStay", police.gameObject, player.gameObject);
		Play(3.1f);
		Assert.Equal(70, health.value);
	}

	[Fact]
	public void Police_man_killed_by_the_attack_no_longer_kicks()
	{
		var police = Level7_police_man(out var player);
		// The player attacks this police man, and 2.1 s later he is dead.
		player.set_enemy_collided(police.gameObject);
		player.attack_button_down();
		Play(2.1f);
		Assert.True(police.police_man_dead);
		Touch("OnTriggerEnter", police.gameObject, player.gameObject);
		Touch("OnTriggerStay", police.gameObject, player.gameObject);
		// Four seconds is longer than the kick delay, yet health stays at 100 and neither animator
		// flag is set.
		Play(4);
		Assert.Equal(100, player.player_health_bar.GetComponent<Slider>().value);
		Assert.False(police.GetComponent<Animator>().GetBool("kick_him_now") || player.transform.GetChild(0).GetComponent<Animator>().GetBool("Got_Hit"));
	}
}
