/*
 * Exercises how a level ends in the play scene: wins with stars and rewards, losses for each
 * target type, item unlocks, lives and their refill clock, pause with confirmation, and boosters.
 * The helpers drive the game by sending messages to "UI Root" through Do, read saved state
 * straight from PlayerPrefs, and count lines in PlayerLoop.Output to check sounds. EndWith sets
 * whichever counter DataEntry.targetType names and calls the level check directly, so a test can
 * reach an end state without serving anyone. Each test calls StartLevel, then sends "startLevel"
 * to close the target panel before anything is played.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelOverTests : GameTest
{
	/// <summary>
	/// Paths are built by appending a child name to this prefix, so it keeps its trailing slash.
	/// </summary>
	const string Over = "UI Root/levelOver_panel/prompt_offline/";

	// A button of the level's UI; the button object under "UI Root" when the method takes one.
	static void Ui(string method, string button = null)
	{
		// For example, Ui("selectBooster", "target_panel/prompt/booster1") sends: send "UI Root"
		// selectBooster "UI Root/target_panel/prompt/booster1". With no button, only the method
		// name is sent.
		Do("send \"UI Root\" " + method + (button == null ? "" : " \"UI Root/" + button + "\""));
	}

	/// <summary>
	/// Read from the save on each access, so it shows whatever the game last wrote.
	/// </summary>
	static int Lives { get { return PlayerPrefs.GetInt("lifeCount"); } }

	/// <summary>
	/// Counts exact matches, so a test can tell one more play of a sound from a sound that was
	/// already logged earlier.
	/// </summary>
	static int Count(string line) { return PlayerLoop.Output.Count(l => l == line); }

	static string Art(string path) { return Get<SpriteRenderer>(path).sprite.name; }

	/// <summary>
	/// The sprite name of the second fail-condition icon gives the loss reason that tests compare,
	/// such as "noleftCust", "dishBurn" or "notTrash".
	/// </summary>
	static string FailIcon() { return Get<UI2DSprite>(Over + "failCondition2").sprite2D.name; }

	// The level's target counter set, then the level check that the last customer runs.
	static void EndWith(int counter)
	{
		// At most one of these branches matches. For any other targetType no counter is set, and
		// the check runs on the counters as they stand.
		if (DataEntry.targetType == 1) DataEntry.levelcurrent_earning = counter;
		if (DataEntry.targetType == 2) DataEntry.level_currentDish = counter;
		if (DataEntry.targetType == 3) DataEntry.levelcurrent_likes = counter;
		Get<GameUIHandling>("UI Root").checkForLevelOver(1);
	}

	static void Win()
	{
		// Exactly reaching the target counts as a win; the per-type test shows that one short
		// loses. The wait gives the end screen time to settle before anything is asserted.
		EndWith(DataEntry.leveltarget);
		Wait(4f);
	}

	[Fact]
	public void ALevelServedToTheEndShowsTheStarsEarningsAndGemsAndSavesTheWin()
	{
		StartLevel(1);
		Ui("startLevel");
		// Four customers: a burger, a drink, a burger, two drinks; one pan, one bun, one cup.
		for (int round = 0; round < 3 && !Shown("UI Root/levelOver_panel"); round++)
		{
			// Each round queues the taps, then polls every 0.02 s for up to 150 steps (3 s) until
			// the level-over panel shows. At most three rounds are played.
			Do("tap PlayMode/burger_bun", "tap PlayMode/raw_tikki", "tap PlayMode/drink_machine", "wait 7", "tap runTimeData/tikki", "wait 0.1", "tap runTimeData/burger+tikki", "tap runTimeData/drink");
			for (int i = 0; i < 150 && !Shown("UI Root/levelOver_panel"); i++) Wait(0.02f);
		}
		Assert.True(Logged("sound LevelCompleteSound"));
		// On a win the failed label never shows, and the home button is hidden while the stars are
		// still filling.
		Assert.False(Shown(Over + "level_failed"));
		Assert.False(Shown(Over + "home_btn"));
		Wait(0.55f);
		// At 0.55 s only the first star is filled and the gems label is not yet up; the third star
		// is filled 3.5 s later.
		Assert.True(Shown(Over + "star1/fill"));
		Assert.False(Shown(Over + "star2/fill"));
		Assert.False(Shown(Over + "gems_now_lbl"));
		Wait(3.5f);
		Assert.True(Shown(Over + "star3/fill"));
		int earned = DataEntry.levelcurrent_earning;
		Assert.Equal(earned.ToString(), Text(Over + "earn_now_lbl"));
		Assert.Equal("2", Text(Over + "gems_now_lbl"));
		// The saved gem total is checked as an absolute value, so it depends on how many gems the
		// save held before the level.
		Assert.Equal(52, PlayerPrefs.GetInt("Total_Gem"));
		Assert.Equal(DataEntry.level_comboAmount.ToString(), Text(Over + "combo_amount"));
		Assert.Equal(earned, PlayerPrefs.GetInt("highestScore"));
		// Index 0 of the star array is level 1's entry, and index 1 of the unlock array marks
		// level 2 as unlocked.
		Assert.Equal(1, PlayerPrefsX.GetIntArray("starLevel_first")[0]);
		Assert.True(PlayerPrefsX.GetBoolArray("unlockLevel_first")[1]);
		Assert.True(Shown(Over + "home_btn") && Shown(Over + "next_btn") && Shown(Over + "reload_btn"));
		// A won level takes no life.
		Assert.Equal(5, Lives);
	}

	[Fact]
	public void EachTargetTypeIsLostOneShortOfItsTargetAndWonOnIt()
	{
		// The test relies on these three levels to cover the target types that EndWith handles.
		foreach (int level in new[] { 1, 3, 16 })
		{
			StartLevel(level);
			Ui("startLevel");
			int lives = Lives, target = DataEntry.leveltarget;
			EndWith(target - 1);
			Assert.True(Shown(Over + "level_failed"));
			Assert.False(Shown(Over + "next_btn"));
			// With a target of 75, for example, the label reads "74/75".
			Assert.Equal((target - 1) + "/" + target, Text(Over + "failCondition1/Label"));
			Assert.Equal(lives - 1, Lives);

			// From the level-over screen restart and home act at once, with no life taken.
			Ui("restart_btn");
			Wait(0.1f);
			Assert.True(Shown("UI Root/target_panel"));
			Ui("startLevel");
			// Counting before and after makes the check independent of wins logged in earlier loop
			// passes.
			int wins = Count("sound LevelCompleteSound");
			EndWith(target);
			Assert.False(Shown(Over + "level_failed"));
			Assert.Equal(wins + 1, Count("sound LevelCompleteSound"));
			// Still one life down from the loss; restarting from the level-over screen took
			// nothing more.
			Assert.Equal(lives - 1, Lives);
			Ui("home_btn");
			Wait(0.1f);
			Assert.Equal("home", Application.loadedLevelName);
		}
	}

	[Fact]
	public void WinningLevels4_19_25_39_42UnlocksTheirItemOnceWithAPopup()
	{
		// Each tuple pairs a level with the save key its win sets. The popup child is named after
		// the next level, so level 4 shows open_item/5.
		var items = new[] { (4, "SauPanCount_first"), (19, "isSauceBought"), (25, "isLattuceBought"), (39, "isTomatoBought"), (42, "FryCount_first") };
		foreach (var (level, key) in items)
		{
			StartLevel(level);
			Ui("startLevel");
			Assert.Equal(0, PlayerPrefs.GetInt(key));
			Win();
			Assert.Equal(1, PlayerPrefs.GetInt(key));
			Assert.True(Shown(Over + "open_item/" + (level + 1)));
			Assert.True(Get<BoxCollider>(Over + "open_item/bg").enabled);
			Ui("OpenItemDisable");
			Assert.False(Shown(Over + "open_item"));
			Ui("home_btn");
		}
		// Winning level 4 also sets the sausage place count.
		Assert.Equal(1, PlayerPrefs.GetInt("SausagePlaceCount_first"));
		int sounds = Count("sound NewItemUnlockSound");
		// Replaying level 4 once the item is unlocked must show no popup and play no new unlock
		// sound.
		StartLevel(4);
		Ui("startLevel");
		Win();
		Assert.False(Shown(Over + "open_item"));
		Assert.Equal(sounds, Count("sound NewItemUnlockSound"));
	}

	[Fact]
	public void ALostLevelTakesOneLifeAndStartsTheRefillOnlyWhenLivesWereFull()
	{
		// Level 9 ends when a customer leaves unserved; both seated customers leave.
		StartLevel(9);
		string refill = PlayerPrefs.GetString("StartTimeNew_life");
		Ui("startLevel");
		// Patience is cut to 2 s so that both seated customers leave within the 12 s wait.
		DataEntry.customerWaitingTime = 2f;
		Wait(12f);
		Assert.True(Shown(Over + "level_failed"));
		Assert.Equal("noleftCust", FailIcon());
		// Lives go from 5 to 4, and the refill start time is rewritten with a full 1800 s
		// countdown because lives were full before the loss.
		Assert.Equal(4, Lives);
		Assert.Equal(1, Count("sound LevelFailTimeOutSound"));
		Assert.NotEqual(refill, PlayerPrefs.GetString("StartTimeNew_life"));
		Assert.Equal(1800, lifeHandling.remainingTime_life);

		// The second loss starts at 4 lives, so it takes one (down to 3) and leaves the refill
		// start time untouched.
		refill = PlayerPrefs.GetString("StartTimeNew_life");
		Ui("restart_btn");
		Wait(0.1f);
		Ui("startLevel");
		EndWith(0);
		Assert.Equal(3, Lives);
		Assert.Equal(refill, PlayerPrefs.GetString("StartTimeNew_life"));
	}

	[Fact]
	public void ABurntDishABinnedDishAndTheClockEndTheirLevels()
	{
		StartLevel(4);
		Ui("startLevel");
		Do("tap PlayMode/raw_tikki", "wait 8");
		// At 8 s the patty has not ended the level yet; by 18 s it is burnt and the level has
		// failed.
		Assert.False(Shown("UI Root/levelOver_panel"));
		Wait(10f);
		Assert.Equal("tikki_burnt", Art("runTimeData/tikki"));
		Assert.True(Shown(Over + "level_failed"));
		Assert.Equal("dishBurn", FailIcon());
		Ui("home_btn");

		StartLevel(13);
		Ui("startLevel");
		Do("tap PlayMode/burger_bun", "wait 0.5", "tap runTimeData/burger");
		// The first tap on the burger does not end the level; tapping it again bins it (dustbin
		// sound), and level 13 fails with "notTrash".
		Assert.False(Shown("UI Root/levelOver_panel"));
		Do("tap runTimeData/burger", "wait 1");
		Assert.True(Logged("sound DustbinSound"));
		Assert.True(Shown(Over + "level_failed"));
		Assert.Equal("notTrash", FailIcon());
		Ui("home_btn");

		// The clock runs out with two customers seated: the level ends when the last one leaves.
		StartLevel(10);
		Ui("startLevel");
		Wait(3f);
		// The remaining time is cut to 2 s after 3 s of play. After 2.5 s the clock reads "00:00"
		// and isTimeOver is set, but the panel waits for the seated customers.
		DataEntry.level_time = 2;
		Wait(2.5f);
		Assert.Equal("00:00", Text("UI Root/hud/time/label"));
		Assert.True(GameUIHandling.isTimeOver);
		Assert.False(Shown("UI Root/levelOver_panel"));
		DataEntry.customerWaitingTime = 2f;
		Wait(4f);
		Assert.True(Shown(Over + "level_failed"));
		Assert.True(Logged("sound LevelFailTimeOutSound"));
	}

	[Fact]
	public void PauseStopsTheClockAndLeavingFromPauseCostsALifeAfterConfirmation()
	{
		StartLevel(10);
		Ui("startLevel");
		Wait(2f);
		Ui("pause_btn");
		string clock = Text("UI Root/hud/time/label");
		Assert.True(Shown("UI Root/paused_panel"));
		// Level 10's target is 105, and nothing has been earned yet.
		Assert.Equal("105", Text("UI Root/paused_panel/prompt/target_lbl"));
		Assert.Equal("0", Text("UI Root/paused_panel/prompt/score_lbl"));
		Wait(3f);
		// The clock text does not move during 3 s of pause, and it changes within 1.1 s of
		// resuming.
		Assert.Equal(clock, Text("UI Root/hud/time/label"));
		Ui("resume_btn");
		Wait(1.1f);
		Assert.NotEqual(clock, Text("UI Root/hud/time/label"));
		Assert.False(Shown("UI Root/paused_panel"));

		Ui("pause_btn");
		Ui("home_btn");
		Assert.True(Shown("UI Root/confirmation_panel"));
		// Cancelling the confirmation closes it without taking a life.
		Ui("false_con");
		Assert.False(Shown("UI Root/confirmation_panel"));
		Assert.Equal(5, Lives);
		Ui("home_btn");
		// Confirming goes home, takes one life and sets Time.timeScale back to 1.
		Ui("confirmation_ok");
		Wait(0.1f);
		Assert.Equal("home", Application.loadedLevelName);
		Assert.Equal(4, Lives);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void NextGoesThroughTheLoadingScreenToTheNextLevel()
	{
		StartLevel(1);
		Ui("startLevel");
		Win();
		Ui("next_btn");
		Wait(0.1f);
		Assert.True(Shown("Engine/LoadingScreen"));
		// Waits out the loading screen's own time plus a margin.
		Wait(Scenes.LoadingTime + 1.2f);
		Assert.Equal("PlayMode", Application.loadedLevelName);
		Assert.False(Shown("Engine/LoadingScreen"));
		Assert.Equal("Level 2", Text("UI Root/target_panel/prompt/level_no"));
		Assert.Equal(75, DataEntry.leveltarget);
	}

	[Fact]
	public void HomeConfirmedAfterACancelledRestartGoesHome()
	{
		StartLevel(3);
		Ui("startLevel");
		Ui("pause_btn");
		// A confirmed restart from pause takes a life (5 to 4) and returns to the target panel.
		Ui("restart_btn");
		Ui("confirmation_ok");
		Wait(0.1f);
		Assert.True(Shown("UI Root/target_panel"));
		Assert.Equal(4, Lives);

		Ui("startLevel");
		Ui("pause_btn");
		Ui("restart_btn");
		// After the restart is cancelled, home still asks for confirmation; confirming takes
		// another life, leaving 3.
		Ui("false_con");
		Ui("home_btn");
		Ui("confirmation_ok");
		Wait(0.1f);
		Assert.Equal("home", Application.loadedLevelName);
		Assert.Equal(3, Lives);
	}

	[Fact]
	public void WithNoLivesLeftHomeAndRestartShowTheOutOfLivesPanel()
	{
		StartLevel(3);
		Ui("startLevel");
		// Lives are emptied during play, so both the home and restart buttons in pause show the
		// out-of-lives panel instead of the confirmation.
		PlayerPrefs.SetInt("lifeCount", 0);
		Ui("pause_btn");
		Ui("home_btn");
		Assert.True(Shown("UI Root/lifeOut_panel"));
		Assert.False(Shown("UI Root/confirmation_panel"));
		// The panel is hidden by hand so the restart check can see it open again.
		Find("UI Root/lifeOut_panel").SetActive(false);
		Ui("restart_btn");
		Assert.True(Shown("UI Root/lifeOut_panel"));
		Assert.False(Shown("UI Root/confirmation_panel"));
		Ui("gotoHome");
		Wait(0.1f);
		Assert.Equal("home", Application.loadedLevelName);
		Assert.Equal(0, Lives);
		// Home is not left frozen by the pause: the lives countdown runs.
		string countdown = Text("life/time");
		Wait(2f);
		Assert.NotEqual(countdown, Text("life/time"));

		// A lost level with the last life: restart shows the panel too.
		PlayerPrefs.SetInt("lifeCount", 1);
		StartLevel(3);
		Ui("startLevel");
		EndWith(0);
		// Losing with the last life leaves 0. Restart then stays in PlayMode and shows the
		// out-of-lives panel.
		Assert.Equal(0, Lives);
		Ui("restart_btn");
		Wait(0.1f);
		Assert.True(Shown("UI Root/lifeOut_panel"));
		Assert.Equal("PlayMode", Application.loadedLevelName);
	}

	[Fact]
	public void BoostersCookAtOnceKeepFoodFromBurningAndDoubleTheBill()
	{
		// These keys put the sausage pan, the sausage place and the fryer into the kitchen, with a
		// sausage pan upgrade.
		foreach (string key in new[] { "SauPanCount_first", "SausagePlaceCount_first", "sasPanUpgradeNo_first", "FryCount_first" }) PlayerPrefs.SetInt(key, 1);
		StartLevel(5);
		// Selecting each booster once takes one from its stock of 3, leaving 2.
		for (int i = 1; i <= 3; i++) Ui("selectBooster", "target_panel/prompt/booster" + i);
		for (int i = 1; i <= 3; i++)
		{
			Assert.Equal(2, PlayerPrefs.GetInt("boosterCount" + i));
			Assert.Equal("2", Text("UI Root/target_panel/prompt/booster" + i + "/Label"));
		}
		Ui("startLevel");
		Do("tap PlayMode/raw_tikki", "tap PlayMode/raw_sas", "tap PlayMode/drink_machine", "tap PlayMode/Fry_maker", "wait 0.5");
		// With boosters chosen, the patty and sausage are ready within 0.5 s, the drink can be
		// dragged and a fry has been spawned.
		Assert.Equal("tikki_ready", Art("runTimeData/tikki"));
		Assert.Equal("sas_ready", Art("runTimeData/sas"));
		Assert.True(Get<itemsHandling>("runTimeData/drink").isCanDrag);
		Assert.NotNull(Find("runTimeData/fry"));

		GameObject bill = Find("PlayMode/seat1/bill_amount");
		// The bill is set up by hand at 10. The coin booster doubles the level's earning to 20,
		// while the saved cash total rises by only 10.
		bill.GetComponent<onBillClick>().payAmount = 10;
		bill.GetComponent<onBillClick>().custNo = 1;
		bill.SetActive(true);
		int cash = PlayerPrefs.GetInt("Total_Cash");
		Do("tap PlayMode/seat1/bill_amount");
		Assert.Equal(20, DataEntry.levelcurrent_earning);
		Assert.Equal(cash + 10, PlayerPrefs.GetInt("Total_Cash"));

		// Level 5 ends on a burnt dish; with no-burn the patty and the sausage wait.
		Wait(20f);
		Assert.Equal("tikki_ready", Art("runTimeData/tikki"));
		Assert.Equal("sas_ready", Art("runTimeData/sas"));
		Assert.False(Shown("UI Root/levelOver_panel"));
	}

	[Fact]
	public void ABoosterIsTakenOnceAPlayAndNotAtAllWithoutStock()
	{
		PlayerPrefs.SetInt("boosterCount2", 0);
		StartLevel(3);
		Ui("selectBooster", "target_panel/prompt/booster1");
		// Selecting booster1 a second time takes no second unit; stock stays at 2.
		Ui("selectBooster", "target_panel/prompt/booster1");
		Assert.True(GameUIHandling.isNotBurnBoosterSelected);
		Assert.Equal(2, PlayerPrefs.GetInt("boosterCount1"));
		Assert.Equal("2", Text("UI Root/target_panel/prompt/booster1/Label"));
		Assert.False(Logged("sound LockFoodSound"));
		// With booster2's stock at 0, selecting it plays the lock sound and leaves it unselected.
		Ui("selectBooster", "target_panel/prompt/booster2");
		Assert.True(Logged("sound LockFoodSound"));
		Assert.False(GameUIHandling.isCoinBoosterSelected);
		Assert.Equal(0, PlayerPrefs.GetInt("boosterCount2"));
		Assert.Equal("0", Text("UI Root/target_panel/prompt/booster2/Label"));

		// A new play of the level starts with no booster chosen.
		Ui("startLevel");
		Ui("pause_btn");
		Ui("restart_btn");
		Ui("confirmation_ok");
		Wait(0.1f);
		Assert.False(GameUIHandling.isNotBurnBoosterSelected);
	}
}
