/*
 * Checks sound and ad behaviour by driving scenes with Do commands and Wait, then asserting on
 * AudioSource state looked up by scene path and on lines in PlayerLoop.Output. The sound tests
 * follow the background source's clip, mute and volume across menus, a level, pause, the end of
 * time and the music_on and sound_on settings. They also watch the three kitchen loops that run
 * once cooking starts. The ad tests judge the banner by the most recent BannerView line and count
 * InterstitialAd lines across a loss and two wins.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SoundAdsTests : GameTest
{
	/// <summary>
	/// Scene paths used by the helpers below. TimerTrack names an object that tests find only while
	/// the last-ten-seconds track plays, so Find on it also checks that the track is absent.
	/// </summary>
	const string Background = "Engine/bgSound", TimerTrack = "MusicLoopInstance(TimerRemainingSound)";
	const string Smoke = "runTimeData/tikki/makingSmoke", Fill = "runTimeData/drink/fill_anim", Fry = "PlayMode/Fry_maker/fry_anim";

	static AudioSource Audio(string path) { return Get<AudioSource>(path); }

	/// <summary>
	/// True only when all three loops play. LoopsSilent is not its negation, since it needs all
	/// three stopped, so a kitchen with only some loops playing fails both.
	/// </summary>
	static bool LoopsPlaying() { return Audio(Smoke).isPlaying && Audio(Fill).isPlaying && Audio(Fry).isPlaying; }

	static bool LoopsSilent() { return !Audio(Smoke).isPlaying && !Audio(Fill).isPlaying && !Audio(Fry).isPlaying; }

	/// <summary>
	/// Takes the last line starting with "BannerView.", so a later hide outranks an earlier show.
	/// With no such line at all, LastOrDefault gives null and the banner counts as down.
	/// </summary>
	static bool BannerUp() { return PlayerLoop.Output.LastOrDefault(line => line.StartsWith("BannerView.")) == "BannerView.LoadAd: banner shown"; }

	// The fryer bought, so that all three looping kitchen sounds can run.
	static void BuyFryer()
	{
		PlayerPrefs.SetInt("FryCount_first", 1);
		PlayerPrefs.SetInt("fryMachineUpgradeNo_first", 1);
		PlayerPrefs.SetInt("fryUpdateNo_first", 1);
	}

	// Go, then a patty on the pan, a drink filling and fries in the fryer.
	static void StartCooking()
	{
		Do("send \"UI Root\" startLevel", "tap PlayMode/raw_tikki", "tap PlayMode/drink_machine", "tap PlayMode/Fry_maker");
		// Two seconds let the taps take effect before the callers assert on the loops.
		Wait(2f);
	}

	// Level 1 won as a player wins it: Go, a burger and a drink served to the first two customers,
	// then the level runs out of customers.
	static void WinLevelOne()
	{
		// The ingredient taps come first; their products are served once the 10 seconds have let
		// them cook.
		Do("send \"UI Root\" startLevel", "tap PlayMode/burger_bun", "tap PlayMode/raw_tikki", "tap PlayMode/drink_machine");
		Wait(10f);
		// Tap order follows the kitchen: the patty, then the burger+tikki it forms with the bun,
		// then the drink.
		Do("tap runTimeData/tikki", "tap runTimeData/burger+tikki", "tap runTimeData/drink");
		Wait(75f);
		Assert.True(Shown("UI Root/levelOver_panel/prompt_offline/next_btn"));
	}

	[Fact]
	public void TheLevelPlaysItsOwnTrackAndTheKitchenFallsSilentWhilePaused()
	{
		Wait(0.5f);
		// Before any level the menus' track, OuterBgSound, plays. A level swaps InnerBgSound onto
		// the same source.
		Assert.Equal("OuterBgSound", Audio(Background).clip.name);
		Assert.True(Audio(Background).isPlaying);
		BuyFryer();
		StartLevel(1);
		Assert.Equal("InnerBgSound", Audio(Background).clip.name);
		Assert.True(Audio(Background).isPlaying);
		StartCooking();
		Assert.True(Logged("sound ButtonSound"));
		Assert.True(Logged("sound FriesFrySound"));
		Assert.True(LoopsPlaying());
		Assert.False(Audio(Background).mute);

		// Pausing stops the three loops but only mutes the background rather than stopping it.
		Do("send \"UI Root\" pause_btn");
		Wait(0.1f);
		Assert.True(LoopsSilent());
		Assert.True(Audio(Background).mute);

		Do("send \"UI Root\" resume_btn");
		// Resume is given 1.1 seconds before the loops are checked, against the 0.1 seconds that
		// pause needs.
		Wait(1.1f);
		Assert.True(LoopsPlaying());
		Assert.False(Audio(Background).mute);
	}

	[Fact]
	public void TheLastTenSecondsTrackPausesWithTheGameAndStopsWhenTimeRunsOut()
	{
		StartLevel(10);
		Do("send \"UI Root\" startLevel");
		// On level 10, after 58.5 seconds the clock reads 00:11 and no timer track exists yet. One
		// more second brings the looping TimerRemainingSound.
		Wait(58.5f);
		Assert.Equal("00:11", Text("UI Root/hud/time/label"));
		Assert.Null(Find(TimerTrack));
		Wait(1f);
		AudioSource timer = Audio(TimerTrack);
		Assert.Equal("TimerRemainingSound", timer.clip.name);
		Assert.True(timer.isPlaying && timer.loop);

		Do("send \"UI Root\" pause_btn");
		// Two paused seconds leave the clock at 00:10, so the clock stops while paused.
		Wait(2f);
		Assert.Equal("00:10", Text("UI Root/hud/time/label"));
		Assert.False(timer.isPlaying);
		Assert.True(Audio(Background).mute);
		Do("send \"UI Root\" resume_btn");
		Assert.True(timer.isPlaying);
		Assert.False(Audio(Background).mute);

		// Eleven more seconds run the clock from 00:10 to 00:00. The timer track is gone and the
		// background stays muted.
		Wait(11f);
		Assert.Equal("00:00", Text("UI Root/hud/time/label"));
		Assert.Null(Find(TimerTrack));
		Assert.True(Audio(Background).mute);

		// Home brings the menus' track back, heard again.
		Do("send \"UI Root\" home_btn");
		Wait(0.1f);
		Assert.Equal("OuterBgSound", Audio(Background).clip.name);
		Assert.True(Audio(Background).isPlaying && !Audio(Background).mute);
	}

	[Fact]
	public void MusicOffSilencesTheEffectsAndKitchenLoopsButNotTheBackground()
	{
		// With music_on at 0, no effect and no kitchen loop plays, yet the background plays at
		// volume 1, unmuted.
		PlayerPrefs.SetInt("music_on", 0);
		BuyFryer();
		Restart();
		StartLevel(1);
		StartCooking();
		// No Output line starts with "sound ", so not even the button taps played an effect.
		Assert.DoesNotContain(PlayerLoop.Output, line => line.StartsWith("sound "));
		Assert.True(LoopsSilent());
		Assert.Equal("InnerBgSound", Audio(Background).clip.name);
		Assert.True(Audio(Background).isPlaying);
		Assert.Equal(1f, Audio(Background).volume);
		Assert.False(Audio(Background).mute);
	}

	[Fact]
	public void SoundOffKeepsTheBackgroundSilentButTheEffectsPlay()
	{
		// With sound_on at 0, the background has volume 0 and is muted, while the LoadingPageSound
		// effect still plays.
		PlayerPrefs.SetInt("sound_on", 0);
		Restart();
		Wait(0.5f);
		Assert.True(Logged("sound LoadingPageSound"));
		Assert.Equal(0f, Audio(Background).volume);
		Assert.True(Audio(Background).mute);

		// Go and resume ask for the background back; the setting keeps it muted.
		StartLevel(1);
		Do("send \"UI Root\" startLevel", "send \"UI Root\" pause_btn", "send \"UI Root\" resume_btn");
		Assert.Equal("InnerBgSound", Audio(Background).clip.name);
		Assert.Equal(0f, Audio(Background).volume);
		Assert.True(Audio(Background).mute);
		Assert.True(Logged("sound ButtonSound"));
	}

	[Fact]
	public void TheBannerShowsOnTheTargetPanelPauseAndLevelOverAndHidesOnResume()
	{
		StartLevel(1);
		Assert.True(Shown("UI Root/target_panel"));
		// The target panel and pause both show the banner, and resume hides it.
		Assert.True(BannerUp());
		Do("send \"UI Root\" startLevel", "send \"UI Root\" pause_btn");
		Assert.True(BannerUp());
		Do("send \"UI Root\" resume_btn");
		Assert.False(BannerUp());

		// Nobody served: the level is lost, the banner comes back, and no full-screen ad is fetched.
		Wait(85f);
		Assert.True(Shown("UI Root/levelOver_panel/prompt_offline/level_failed"));
		Assert.True(BannerUp());
		Assert.False(Logged("InterstitialAd.LoadAd"));
	}

	[Fact]
	public void AFullScreenAdIsFetchedAfterAWinAndShownOnlyAfterTheNextWin()
	{
		StartLevel(1);
		WinLevelOne();
		Wait(0.1f);
		// After the first win an interstitial is loaded but not shown.
		Assert.True(Logged("InterstitialAd.LoadAd"));
		Assert.False(Logged("InterstitialAd.Show"));

		Do("send \"UI Root\" restart_btn");
		Wait(0.1f);
		WinLevelOne();
		Wait(0.1f);
		Assert.True(Logged("InterstitialAd.Show"));
		// Only one load across two wins: the second win shows the ad fetched after the first.
		Assert.Equal(1, PlayerLoop.Output.Count(line => line == "InterstitialAd.LoadAd"));
	}
}
