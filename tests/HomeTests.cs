/*
 * Drives the home screen through the host as a player would. Each test first writes save values
 * with PlayerPrefs or PlayerPrefsX, then calls ReachHome, because home reads those values when it
 * loads. It then sends commands and moves the clock with Wait before checking labels, panels and
 * saved values. The tests cover which levels may start, the five lives with their half-hour refill
 * and gem purchase, the pudding stock that fills in four-hour periods up to a cap, the pudding
 * tutorial and the priced pudding upgrades.
 */
using System;
using UnityEngine;
using Xunit;

public class HomeTests : GameTest
{
	// The saved start time of a timer, as if it had been started the given minutes ago. Written
	// right after the game starts, before home reads it.
	static void StartedMinutesAgo(string key, double minutes)
	{
		// Timer starts are saved as DateTime.ToBinary text, the form the half-hour test reads back
		// with FromBinary. For minutes 28, the saved start lies 28 minutes before now.
		PlayerPrefs.SetString(key, DateTime.Now.AddMinutes(-minutes).ToBinary().ToString());
	}

	[Fact]
	public void ANewPlayerStartsLevelOneButNotALockedLevel()
	{
		ReachHome();
		bool[] unlocked = PlayerPrefsX.GetBoolArray("unlockLevel_first");
		Assert.True(unlocked[0]);
		Assert.DoesNotContain(true, unlocked[1..]);

		Do("send levels level_btn levels/2");
		Wait(0.1f);
		Assert.Equal("home", Application.loadedLevelName);

		Do("send levels level_btn levels/1");
		Wait(0.1f);
		Assert.Equal(1, levelScreen_first.selectedLevel);
		Assert.Equal("PlayMode", Application.loadedLevelName);
	}

	[Fact]
	public void ALevelStartsOnlyWhenTheSavedGameUnlockedIt()
	{
		// Index n − 1 stands for level n, so with the first three true, level 4 (index 3) and
		// level 60 (index 59) stay locked.
		bool[] unlocked = new bool[61];
		unlocked[0] = unlocked[1] = unlocked[2] = true;
		PlayerPrefsX.SetBoolArray("unlockLevel_first", unlocked);
		ReachHome();

		Do("send levels level_btn levels/4", "send levels level_btn levels/60");
		Wait(0.1f);
		Assert.Equal("home", Application.loadedLevelName);

		Do("send levels level_btn levels/3");
		Wait(0.1f);
		Assert.Equal(3, levelScreen_first.selectedLevel);
		Assert.Equal("PlayMode", Application.loadedLevelName);
	}

	[Fact]
	public void WithNoLifeALevelButtonOpensTheLifePanelInstead()
	{
		PlayerPrefs.SetInt("lifeCount", 0);
		ReachHome();
		Assert.Equal("0/5", Text("life/count"));
		Do("send levels level_btn levels/1");
		Wait(0.1f);
		Assert.Equal("home", Application.loadedLevelName);
		Assert.True(Shown("life_panel"));
		Assert.Equal("Refill life", Text("life_panel/prompt/des"));
	}

	[Fact]
	public void LivesCountDownAddALifeAndCanBeBoughtFull()
	{
		PlayerPrefs.SetInt("lifeCount", 3);
		// Each life takes half an hour. Started 28 minutes ago, about two minutes are left, and
		// ReachHome has already spent LoadingTime plus 1.2 s, so the label reads 01:5x.
		StartedMinutesAgo("StartTimeNew_life", 28);
		ReachHome();
		Assert.Equal("3/5", Text("life/count"));
		Assert.StartsWith("01:5", Text("life/time"));
		Assert.False(Shown("life_panel"));

		// One minute later, less than a minute is left and the label switches to a seconds form.
		// After another minute the fourth life arrives and a fresh countdown starts at 29:xx.
		Wait(60f);
		Assert.EndsWith("sec", Text("life/time"));
		Wait(60f);
		Assert.Equal("4/5", Text("life/count"));
		Assert.StartsWith("29:", Text("life/time"));

		Do("send life open_lifePanel");
		Assert.Equal("Refill life", Text("life_panel/prompt/des"));
		Assert.True(Shown("life_panel/prompt/yesBtn"));
		Do("send life buyLife life_panel/prompt/yesBtn");
		Assert.Equal(0, PlayerPrefs.GetInt("Total_Gem"));
		Assert.Equal(5, PlayerPrefs.GetInt("lifeCount"));
		Assert.Equal("5/5", Text("life/count"));
		Assert.Equal("Close", Get<Animator>("life_panel/prompt").state);
		Wait(0.6f);
		Assert.False(Shown("life_panel"));

		Do("send life open_lifePanel");
		Assert.Equal("Life Full", Text("life_panel/prompt/des"));
		Assert.False(Shown("life_panel/prompt/yesBtn"));
		Assert.False(Shown("life_panel/prompt/time"));
		// Cancel hides the panel between 0.4 and 0.6 s later, so a check at 0.4 s still sees it.
		Do("send life cancel_btn life_panel/prompt/noBtn");
		Assert.True(Logged("sound ButtonSound"));
		Wait(0.4f);
		Assert.True(Shown("life_panel"));
		Wait(0.2f);
		Assert.False(Shown("life_panel"));
	}

	[Fact]
	public void NinetyFiveMinutesAwayGiveThreeLivesAndANewHalfHour()
	{
		PlayerPrefs.SetInt("lifeCount", 1);
		StartedMinutesAgo("StartTimeNew_life", 95);
		ReachHome();
		Assert.Equal("4/5", Text("life/count"));
		Assert.Equal(4, PlayerPrefs.GetInt("lifeCount"));
		// The five minutes past the third half hour are dropped: the countdown starts afresh.
		Assert.StartsWith("29:5", Text("life/time"));
		// Ninety-five minutes hold three whole half hours, so one saved life becomes four. The
		// saved start is then within a minute of now, which covers the load time: it was rewritten
		// at load, not moved forward by 90 minutes.
		TimeSpan since = DateTime.Now - DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString("StartTimeNew_life")));
		Assert.InRange(since.TotalSeconds, 0, 60);
	}

	[Fact]
	public void TheLifeAfterARefillTakesAnotherHalfHourAndFiveStopsTheClock()
	{
		PlayerPrefs.SetInt("lifeCount", 3);
		// With 29 minutes 50 seconds gone, the half hour ends during the load or the first ten
		// seconds at home, and the next one starts from that moment.
		StartedMinutesAgo("StartTimeNew_life", 29 + 50 / 60.0);
		ReachHome();
		Wait(10f);
		Assert.Equal("4/5", Text("life/count"));

		// Half way through the next half hour the fourth life is still being waited for.
		Wait(1000f);
		Assert.Equal(4, PlayerPrefs.GetInt("lifeCount"));
		// About 1010 s after the refill, 1800 − 1010 = 790 s remain, roughly 13 minutes.
		Assert.StartsWith("13:", Text("life/time"));

		Wait(800f);
		// About 1810 s after the refill the fifth life arrives, and at five the clock stops on
		// full.
		Assert.Equal(5, PlayerPrefs.GetInt("lifeCount"));
		Assert.Equal("5/5", Text("life/count"));
		Assert.Equal("full", Text("life/time"));
		Wait(2f);
		Assert.Equal("full", Text("life/time"));
	}

	[Fact]
	public void TooFewGemsShowTheNoCoinNoticeAndKeepTheLives()
	{
		PlayerPrefs.SetInt("lifeCount", 2);
		PlayerPrefs.SetInt("Total_Gem", 49);
		// Ten minutes into the half hour, with the load time spent, the label reads 19:5x.
		StartedMinutesAgo("StartTimeNew_life", 10);
		ReachHome();
		Assert.StartsWith("19:5", Text("life/time"));

		Do("send life open_lifePanel", "send life buyLife life_panel/prompt/yesBtn");
		Assert.True(Shown("life_panel/prompt/yesBtn/noCoin"));
		Assert.Equal(49, PlayerPrefs.GetInt("Total_Gem"));
		Assert.Equal(2, PlayerPrefs.GetInt("lifeCount"));
		Assert.Equal("2/5", Text("life/count"));
		Assert.True(Shown("life_panel"));
	}

	[Fact]
	public void TheHomePuddingTutorialCollectsTheCupcakesAndRestartsTheTimer()
	{
		// Only the main tutorial is turned off. The pudding home tutorial flag stays as a new save
		// has it, so home opens with five puddings ready, the black screen and tutorial step 1.
		PlayerPrefsX.SetBool("isTuotialActive", false);
		ReachHome();
		Assert.Equal("Collect", Text("pudding/time"));
		Assert.Equal("5", Text("pudding/collect/count"));
		Assert.True(Shown("pudding/collect"));
		Assert.True(Shown("pudding/black_screen"));
		Assert.True(Shown("tutorial_panel/tut1"));

		Do("send pudding openCollectPrompt");
		Assert.False(Shown("tutorial_panel/tut1"));
		Assert.True(Shown("tutorial_panel/tut2"));
		Assert.False(Shown("pudding/black_screen"));
		Assert.Equal("X 5", Text("collectPudding_panel/prompt/description"));
		Assert.False(Shown("collectPudding_panel/prompt/noBtn"));

		// Collecting moves the five stored puddings to cupcake1_count and ends the pudding
		// tutorial, and a four-hour period starts. The label shows hours and minutes left,
		// truncated, so 1.1 s in, with 3 h 59 min 58.9 s left, it reads 03:59.
		Do("send pudding Collect_pudding");
		Assert.Equal(5, PlayerPrefs.GetInt("cupcake1_count"));
		Assert.Equal(0, PlayerPrefs.GetInt("cupcake1_count_Store"));
		Assert.Equal(1, PlayerPrefs.GetInt("isCupcake1Bought"));
		Assert.False(PlayerPrefsX.GetBool("isPuddingHomeTutActive"));
		Assert.False(Shown("collectPudding_panel"));
		Assert.False(Shown("tutorial_panel/tut2"));
		Assert.False(Shown("pudding/collect"));
		Wait(1.1f);
		Assert.Equal("03:59", Text("pudding/time"));

		Do("send pudding open_puddinfPanel");
		Assert.Equal("Upgraded Level 1", Text("pudding_panel/prompt/up_lvl"));
		Assert.Equal("5 to 7", Text("pudding_panel/prompt/description2"));
		Assert.Equal("140", Text("pudding_panel/prompt/yesBtn/Label"));
		Assert.Equal("5", Text("pudding_panel/prompt/value"));
		Do("send pudding cancel_btn pudding_panel/prompt/noBtn");
		Wait(0.6f);
		Assert.False(Shown("pudding_panel"));
	}

	[Fact]
	public void PuddingsMadeWhileAwayFillTheStockUpToTheCap()
	{
		// Nine hours away hold more than two four-hour periods, yet the stock stops at the saved
		// cap of 7 and shows no countdown while full.
		PlayerPrefsX.SetBool("isTuotialActive", false);
		PlayerPrefsX.SetBool("isPuddingHomeTutActive", false);
		PlayerPrefs.SetInt("cupcake1_count_Store", 0);
		PlayerPrefs.SetInt("PuddingUpgradeNo", 3);
		PlayerPrefs.SetInt("puddingMaxQuantity", 7);
		StartedMinutesAgo("StartTimeNew", 9 * 60);
		ReachHome();
		Assert.Equal(7, PlayerPrefs.GetInt("cupcake1_count_Store"));
		Assert.Equal("7", Text("pudding/collect/count"));
		Assert.Equal("Collect", Text("pudding/time"));
		Assert.True(Shown("pudding/collect"));
		Assert.False(Shown("tutorial_panel/tut1"));
		Wait(2f);
		Assert.Equal("Collect", Text("pudding/time"));

		Do("send pudding openCollectPrompt");
		Assert.True(Shown("collectPudding_panel/prompt/noBtn"));
	}

	[Fact]
	public void APeriodEndingBelowTheCapRefillsAndTheNextCountsDownOnceASecond()
	{
		PlayerPrefsX.SetBool("isTuotialActive", false);
		PlayerPrefsX.SetBool("isPuddingHomeTutActive", false);
		PlayerPrefs.SetInt("cupcake1_count_Store", 0);
		PlayerPrefs.SetInt("PuddingUpgradeNo", 1);
		PlayerPrefs.SetInt("puddingMaxQuantity", 7);
		// Ten seconds short of four hours, the period ends within the load and the 12 s that
		// follow. At level 1 it yields 5, below the cap of 7, and the next four-hour period reads
		// 03:58 once more than a minute has passed.
		StartedMinutesAgo("StartTimeNew", 4 * 60 - 10 / 60.0);
		ReachHome();
		Wait(12f);
		Assert.Equal(5, PlayerPrefs.GetInt("cupcake1_count_Store"));
		Wait(61f);
		Assert.Equal("03:58", Text("pudding/time"));
	}

	[Fact]
	public void PuddingUpgradesCostTheirPricesUpToLevelFive()
	{
		PlayerPrefsX.SetBool("isTuotialActive", false);
		PlayerPrefs.SetInt("PuddingUpgradeNo", 0);
		PlayerPrefs.SetInt("Total_Cash", 69);
		ReachHome();
		Do("send pudding open_puddinfPanel", "send pudding upgradePudding pudding_panel/prompt/yesBtn");
		Assert.True(Shown("pudding_panel/prompt/yesBtn/noCoin"));
		Assert.Equal(0, PlayerPrefs.GetInt("PuddingUpgradeNo"));
		Assert.Equal(69, PlayerPrefs.GetInt("Total_Cash"));

		Find("pudding_panel/prompt/yesBtn/noCoin").SetActive(false);
		// 4060 covers the five prices, 70 + 140 + 350 + 700 + 1400 = 2660, and leaves 1400.
		PlayerPrefs.SetInt("Total_Cash", 4060);
		int[] prices = { 70, 140, 350, 700, 1400 };
		int[] most = { 5, 7, 10, 12, 15 };
		int cash = 4060;
		for (int level = 1; level <= 5; level++)
		{
			Do("send pudding upgradePudding pudding_panel/prompt/yesBtn");
			cash -= prices[level - 1];
			Assert.Equal(cash, PlayerPrefs.GetInt("Total_Cash"));
			Assert.Equal(level, PlayerPrefs.GetInt("PuddingUpgradeNo"));
			Assert.Equal(most[level - 1], PlayerPrefs.GetInt("puddingMaxQuantity"));
			Assert.Equal("Upgraded Level " + level, Text("pudding_panel/prompt/up_lvl"));
			// After level n the button shows the price of level n + 1, prices[level], and at level
			// 5 it shows Upgraded.
			Assert.Equal(level < 5 ? prices[level].ToString() : "Upgraded", Text("pudding_panel/prompt/yesBtn/Label"));
		}
		Assert.True(Shown("pudding_panel/prompt/yesBtn/tick"));
		Assert.False(Get<BoxCollider>("pudding_panel/prompt/yesBtn").enabled);
		Assert.False(Shown("pudding_panel/prompt/yesBtn/noCoin"));

		// The disabled collider does not stop a message sent straight to the handler. The game
		// answers with the no-coin notice and changes neither the level nor the remaining 1400.
		Do("send pudding upgradePudding pudding_panel/prompt/yesBtn");
		Assert.True(Shown("pudding_panel/prompt/yesBtn/noCoin"));
		Assert.Equal(5, PlayerPrefs.GetInt("PuddingUpgradeNo"));
		Assert.Equal(1400, PlayerPrefs.GetInt("Total_Cash"));
	}
}
