/*
 * Runs Level8's door-bomb sequence through one shared setup. The setup builds the player, fills
 * every GameObject field of Plant_The_Bomb by name and plants the bomb at the left door. It checks
 * pickup, holding, door choice and the countdown start as it goes. The two facts then differ only
 * in whether the player stays inside the blast zone.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scene;

/// <summary>Level8's door bomb: Collect_Door_Opening_Bomb and Plant_The_Bomb on the player.</summary>
public class BombTests
{
	static Plant_The_Bomb Planted_at_left_door()
	{
		var gps = Level("Level8");
		var player = Player("Player_Controller_Level8").gameObject;
		var pick = player.AddComponent<Collect_Door_Opening_Bomb>();
		var bomb = player.AddComponent<Plant_The_Bomb>();
		// Each GameObject field gets the object Obj returns for the field's own name, except
		// blast_radius_left, which takes left_Door_Blast_Radius.
		foreach (var f in typeof(Plant_The_Bomb).GetFields().Where(f => f.FieldType == typeof(GameObject)))
			f.SetValue(bomb, Obj(f.Name.Replace("blast_radius_left", "left_Door_Blast_Radius")));
		// The door starts kinematic, so the later asserts can tell whether the blast released it.
		bomb.left_door.AddComponent<Rigidbody>().isKinematic = true;
		Child(bomb.timer_counter, "Count", typeof(Text));
		bomb.thrust = 500;
		bomb.timer_count = 3;
		pick.original_sticks = Obj("TNT");
		pick.dynamite_sticks_in_hand = Obj("Sticks In Hand");
		// These objects start hidden, so each later activeSelf assert shows a change made by the
		// scripts.
		foreach (var g in new[] { pick.dynamite_sticks_in_hand, bomb.timer_counter, bomb.dynamite_door_left, bomb.explode_left, bomb.stay_away_text })
			g.SetActive(false);
		var right_detector = Obj("At_Door_Detector_Right").AddComponent<BoxCollider>();
		Play(2);
		Touch("OnTriggerEnter", player, pick.original_sticks);
		Assert.True(!pick.original_sticks.activeSelf && pick.dynamite_sticks_in_hand.activeSelf && !gps.gp_1.activeSelf);
		Play(3.1f);
		Assert.True(pick.has_bomb_picked && gps.gp_1.activeSelf && GameObject.Find("Voice Over_Blow").GetComponent<AudioSource>().isPlaying);
		// Before the bomb is planted, standing in the blast radius must not raise the stay-away
		// warning.
		Touch("OnTriggerStay", player, bomb.blast_radius_left);
		Assert.False(bomb.stay_away_text.activeSelf);
		Touch("OnTriggerEnter", player, Obj("At_Door_Detector_Left"));
		Assert.True(!right_detector.enabled && !bomb.blast_radius_right.activeSelf && bomb.blast_radius_left.activeSelf);
		Play(2.1f);
		Assert.True(!pick.dynamite_sticks_in_hand.activeSelf && bomb.dynamite_door_left.activeSelf && bomb.timer_counter.activeSelf);
		return bomb;
	}

	[Fact]
	public void Bomb_planted_at_a_door_counts_down_each_second_and_blows_it_open_with_the_player_outside()
	{
		var bomb = Planted_at_left_door();
		// The bomb's object is the player's, because both components were added to the player in
		// the setup.
		Touch("OnTriggerStay", bomb.gameObject, bomb.blast_radius_left);
		Assert.True(bomb.stay_away_text.activeSelf);
		Touch("OnTriggerExit", bomb.gameObject, bomb.blast_radius_left);
		// The counter started at timer_count 3, so one second later the child Text reads 2.
		Play(1);
		Assert.Equal("2", bomb.timer_counter.transform.GetChild(0).GetComponent<Text>().text);
		Play(2.1f);
		var door = bomb.left_door.rigidbody;
		Assert.True(!bomb.stay_away_text.activeSelf && !bomb.timer_counter.activeSelf && bomb.explode_left.activeSelf && bomb.expolsion_camera_left.activeSelf);
		// The door gets velocity.z equal to thrust, 500, but completion is only logged after the
		// further 4.1 s wait below.
		Assert.True(!door.isKinematic && door.velocity.z == 500 && Logged("User Completed") == 0);
		Assert.Equal("left", PlayerPrefs.GetString("Exploded_Door"));
		Play(4.1f);
		Assert.Equal(1, Logged("User Completed Level Number = 11"));
	}

	[Fact]
	public void Bomb_fails_the_level_with_the_player_inside_the_blast_zone_at_zero()
	{
		var bomb = Planted_at_left_door();
		// 600 frames of 1/60 s make ten seconds, well past the 3-second countdown, with the player
		// reported inside the radius every frame.
		for (int frame = 0; frame < 600; frame++)
		{
			Touch("OnTriggerStay", bomb.gameObject, bomb.blast_radius_left);
			Engine.Frame(1 / 60f);
		}
		Assert.True(bomb.left_door.rigidbody.isKinematic && Logged("User Completed") == 0);
		Assert.Equal(1, Logged("User Failed Level Number = 11"));
	}
}
