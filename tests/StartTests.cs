/*
 * Checks a first launch. The loading screen shows one of the Engine's tips, the loading sound
 * plays, billing and ads start, and the background plays before the home scene loads. After
 * ReachHome, PlayerPrefs must hold the starting coins, gems, lives and boosters, with every
 * tutorial flag on.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void ANewPlayerGetsTheDefaultsATipAndHome()
	{
		Wait(0.5f);
		Assert.True(Shown("Engine/LoadingScreen"));
		// Reads the Engine's non-public instance field text_lbl by reflection to get the tip array
		// that the shown text must belong to.
		string[] tips = (string[])typeof(Engine).GetField("text_lbl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Get<Engine>("Engine"));
		Assert.Contains(Text("Engine/LoadingScreen/text"), tips);
		Assert.True(Logged("sound LoadingPageSound"));
		Assert.True(Logged("GoogleIAB.init: billing stand-in, no store"));
		Assert.True(Logged("MobileAds.Initialize"));
		Assert.True(Get<AudioSource>("Engine/bgSound").isPlaying);
		Assert.NotEqual("home", Application.loadedLevelName);

		ReachHome();
		Assert.False(Shown("Engine/LoadingScreen"));
		Assert.Equal(1000, PlayerPrefs.GetInt("Total_Cash"));
		Assert.Equal(50, PlayerPrefs.GetInt("Total_Gem"));
		Assert.Equal(5, PlayerPrefs.GetInt("lifeCount"));
		for (int i = 1; i <= 3; i++) Assert.Equal(3, PlayerPrefs.GetInt("boosterCount" + i));
		Assert.True(PlayerPrefsX.GetBool("isTuotialActive"));
		Assert.True(PlayerPrefsX.GetBool("isBoostTutActive"));
		Assert.True(PlayerPrefsX.GetBool("isPuddingTutActive"));
		Assert.True(PlayerPrefsX.GetBool("isPuddingHomeTutActive"));
	}
}
