/*
 * Checks the first-run setup: the first call seeds default PlayerPrefs, and a later run over the
 * same saved data keeps the values the player changed.
 */
using UnityEngine;
using Xunit;

public class FirstRunTests : GameTest
{
	[Fact]
	public void FirstRunSeedsTheDefaultsAndALaterRunKeepsProgress()
	{
		StaticManager.itsFirstTime();
		Assert.Equal(1, PlayerPrefs.GetInt("set"));
		Assert.Equal(5, PlayerPrefs.GetInt("sright"));
		Assert.Equal(1, PlayerPrefs.GetInt("0_0"));
		Assert.Equal(1, PlayerPrefs.GetInt("90_0"));
		Assert.Equal(0, PlayerPrefs.GetInt("0_1"));
		Assert.True(PlayerPrefs.HasKey("lang"));

		PlayerPrefs.SetInt("0_1", 1);
		PlayerPrefs.SetInt("sright", 2);
		// Restart resets static fields but keeps this test's data path, so the next itsFirstTime
		// call finds the saved keys as a returning run would.
		Restart();
		StaticManager.itsFirstTime();
		Assert.Equal(1, PlayerPrefs.GetInt("0_1"));
		Assert.Equal(2, PlayerPrefs.GetInt("sright"));

		// An install from before the VIP theme gets its levels with the first one open.
		PlayerPrefs.DeleteKey("90_0");
		// The CloudManagerTest2 variant is expected to reseed only the missing theme 90 keys,
		// leaving 90_1 at 0.
		CloudManagerTest2.itsFirstTime();
		Assert.Equal((1, 0), (PlayerPrefs.GetInt("90_0"), PlayerPrefs.GetInt("90_1")));
	}
}
