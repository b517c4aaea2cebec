/*
 * Tests Level1's boss run. A helper builds the boss with an Animator, a disabled splineMove and a
 * disabled Checkpoint_Check, two paths and three hidden cut-scene objects. The facts cover three
 * cases: four guard deaths starting the run, the side the player entered choosing the path, and a
 * restart from a saved checkpoint. Together they pin the timing: the cut scene shows at once, the
 * boss moves two seconds later, and he runs at speed 20 two seconds after that.
 */
using SWS;
using UnityEngine;
using Xunit;
using static Scene;

/// <summary>Level1's end: Boss_Runner_Script, Path_Selector_Final_Enemy and Checkpoint_Check.</summary>
public class BossRunTests
{
	static Boss_Runner_Script Level1_boss(out FPS_Controller_Handler player)
	{
		Level("Level1");
		player = Player("Player_Controller");
		player.gameObject.AddComponent<Path_Selector_Final_Enemy>();
		var boss = Obj("Standing_Drinking_Final_Dude", typeof(Animator), typeof(splineMove), typeof(Boss_Runner_Script), typeof(Checkpoint_Check));
		// Both components start disabled, so any enabled mover or checkpoint check must come from
		// the scripts under test.
		boss.GetComponent<splineMove>().enabled = boss.GetComponent<Checkpoint_Check>().enabled = false;
		var runner = boss.GetComponent<Boss_Runner_Script>();
		runner.left_path = Obj("Left Path").AddComponent<PathManager>();
		runner.right_path = Obj("Right Path").AddComponent<PathManager>();
		// The assignments inside the array initializer wire the runner's fields and hide each
		// object in the same pass.
		foreach (var g in new[] { runner.switch_camera = Obj("Cut Scene Camera"), runner.enemy_car = Obj("Enemy Car"), runner.currpt_text = Obj("Corrupt Text") })
			g.SetActive(false);
		return runner;
	}

	[Fact]
	public void Four_guard_deaths_play_cut_scene_then_boss_runs_and_speeds_up_2s_later()
	{
		var runner = Level1_boss(out var player);
		var move = runner.GetComponent<splineMove>();
		var animator = runner.GetComponent<Animator>();
		Play(2);
		Touch("OnTriggerEnter", player.gameObject, Obj("Entered_From_left_Side"));
		// Four deaths is the count the test uses to start the cut scene; the short play after it
		// lets the scripts react.
		player.set_Death_Counter(4);
		Play(0.1f);
		// The cut scene saves the level1 checkpoint, and main_camera can't be found until it ends.
		Assert.True(runner.switch_camera.activeSelf && !move.enabled && PlayerPrefs.GetString("level1_checkpoint") == "true" && GameObject.Find("main_camera") == null);
		Play(2);
		Assert.True(!runner.switch_camera.activeSelf && move.enabled && runner.enemy_car.activeSelf && runner.currpt_text.activeSelf);
		Assert.True(GameObject.Find("main_camera") != null && !animator.GetBool("time_to_run"));
		Assert.Equal("left", PlayerPrefs.GetString("Player_entered_position"));
		Assert.Equal(1, PlayerPrefs.GetInt("Saved_State"));
		Play(2);
		// The speed rise to 20, the run flag and root motion off come only after a further two
		// seconds.
		Assert.True(move.speed == 20 && animator.GetBool("time_to_run") && !animator.applyRootMotion);
	}

	[Fact]
	public void Selector_keeps_the_last_side_entered_and_the_boss_takes_the_opposite_path()
	{
		var runner = Level1_boss(out var player);
		var selector = player.GetComponent<Path_Selector_Final_Enemy>();
		Play(1);
		Touch("OnTriggerEnter", player.gameObject, Obj("Entered_From_left_Side"));
		// Entering right just after left must clear the left flag, so only the last side counts.
		Touch("OnTriggerEnter", player.gameObject, Obj("Entered_From_right_Side"));
		Assert.True(selector.player_entered_from_right && !selector.player_entered_from_left);
		player.set_Death_Counter(4);
		Play(2.1f);
		// Having entered from the right, the boss is expected on left_path, while the saved
		// position records right.
		Assert.Same(runner.left_path, runner.GetComponent<splineMove>().pathContainer);
		Assert.Equal("right", PlayerPrefs.GetString("Player_entered_position"));
	}

	[Fact]
	public void Saved_checkpoint_respawns_player_opposite_skips_the_guards_and_starts_the_boss_run()
	{
		var runner = Level1_boss(out var player);
		var check = runner.GetComponent<Checkpoint_Check>();
		check.player_spawn_left = Obj("Spawn Left");
		check.player_spawn_right = Obj("Spawn Right");
		check.player_spawn_right.transform.position = new Vector3(5, 0, 9);
		check.left_trigger = Obj("Entered_From_left_Side");
		check.right_trigger = Obj("Entered_From_right_Side");
		check.enemies = new[] { Obj("Security_Guard") };
		// These three keys make up the saved checkpoint; with position left, the player is
		// expected at the right spawn, x 5.
		PlayerPrefs.SetInt("Saved_State", 1);
		PlayerPrefs.SetString("level1_checkpoint", "true");
		PlayerPrefs.SetString("Player_entered_position", "left");
		Play(1.7f);
		// The checkpoint start sets the death counter to 4 and hides the guard and both side
		// triggers, as if the guards were already dealt with.
		Assert.True(player.transform.position.x == 5 && player.guard_death_counter == 4);
		Assert.False(check.left_trigger.activeSelf || check.right_trigger.activeSelf || check.enemies[0].activeSelf);
		Play(2.2f);
		var move = runner.GetComponent<splineMove>();
		// No cut scene runs here. The run starts at speed 20 on left_path, opposite the right
		// spawn the player was moved to.
		Assert.True(move.enabled && move.speed == 20 && runner.GetComponent<Animator>().GetBool("time_to_run"));
		Assert.Same(runner.left_path, move.pathContainer);
	}
}
