using UnityEngine;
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
		Assert.True(gps.level_complete.activeSelf);
		Assert.False(gps.level_fail.activeSelf);
		Assert.Equal(1, Scene.Logged("User Completed Level Number = 1"));
		Assert.Equal(0, Scene.Logged("User Failed"));
	}
}
