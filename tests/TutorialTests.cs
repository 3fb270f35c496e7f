/*
 * Plays the first-level tutorial and the later tutorials for boosters, target tips and the cupcake
 * shelf, checking which tut panel under tutorial_panel shows after each tap. Step presses a
 * numbered step's btn through tutorialHandle. Customer reads a seat of generatedCustomer, which is
 * null until a customer arrives. Shelf marks cupcake1 bought with a given count. Shelf tests drag
 * and tap the cupcake at Cake and compare the stored count with the TextMesh label.
 */
using UnityEngine;
using Xunit;

public class TutorialTests : GameTest
{
	const string Tut = "UI Root/tutorial_panel/";
	const string Cake = "readyToServe/cupcake1/place/cupcake1";

	static void Step(int n) { Do("send \"UI Root\" tutorialHandle \"" + Tut + "tut" + n + "/btn\""); }

	static GameObject Customer(int seat) { return Get<CustomerGenration>("PlayMode/CustomerGeneration").generatedCustomer[seat]; }

	/// <summary>
	/// Quoted so a drag command takes the path as one argument.
	/// </summary>
	static string PathOf(GameObject customer) { return "\"PlayMode/CustomerGeneration/" + customer.name + "\""; }

	static void Shelf(int count)
	{
		PlayerPrefs.SetInt("isCupcake1Bought", 1);
		PlayerPrefs.SetInt("cupcake1_count", count);
	}

	[Fact]
	public void ANewPlayersFirstLevelTeachesABurgerAndADrinkAndEndsInAWin()
	{
		StartLevel(1, tutorial: true);
		Assert.True(Shown(Tut + "tut1"));
		// With the tutorial on, the patty and drink colliders start disabled and no target panel
		// shows.
		Assert.False(Get<BoxCollider>("PlayMode/raw_tikki").enabled);
		Assert.False(Get<BoxCollider>("PlayMode/drink_machine").enabled);
		Assert.False(Shown("UI Root/target_panel"));
		Step(1);
		Step(2);
		Do("tap PlayMode/burger_bun", "tap PlayMode/raw_tikki");
		Assert.True(Shown(Tut + "tut5"));
		// Long past the burn time: the patty is cooked and stays so.
		Wait(30f);
		Assert.True(Shown(Tut + "tut6"));
		Assert.Equal("tikki_ready", Get<SpriteRenderer>("runTimeData/tikki").sprite.name);
		Do("tap runTimeData/tikki");
		Wait(4f);
		GameObject first = Customer(0);
		Assert.NotNull(first.transform.Find("Order/burger+tikki"));
		Assert.True(Shown(Tut + "tut8"));
		// Long past the waiting time: patience stays full.
		Wait(40f);
		Assert.Equal(100f, first.GetComponent<CustomerHandling>().currentHealth);
		Do("tap \"runTimeData/burger+tikki\"");
		Wait(3f);
		Assert.True(Shown(Tut + "tut10"));
		// After Customer2_tut, the customer at seat 0 carries a drink order.
		Do("send \"UI Root\" Customer2_tut");
		Wait(5.5f);
		Assert.NotNull(Customer(0).transform.Find("Order/drink"));
		Assert.True(Shown(Tut + "tut11"));
		Step(11);
		Do("tap PlayMode/drink_machine");
		Assert.True(Shown(Tut + "tut14"));
		Wait(10f);
		Assert.True(Shown(Tut + "tut16"));
		Do("tap runTimeData/drink");
		Wait(1f);
		Assert.True(Shown(Tut + "tut17"));
		Wait(2f);
		// The win clears isTuotialActive and unlocks level 2, at index 1 of unlockLevel_first.
		Assert.True(Shown("UI Root/levelOver_panel/prompt_offline/lvl_cmp"));
		Assert.False(PlayerPrefsX.GetBool("isTuotialActive"));
		Assert.True(PlayerPrefsX.GetBoolArray("unlockLevel_first")[1]);
	}

	[Fact]
	public void InTheTutorialOnlyTheStepShownAnswersATap()
	{
		StartLevel(1, tutorial: true);
		Transform kitchen = Find("runTimeData").transform;
		// Before step 1 these taps create nothing, so runTimeData stays empty.
		Do("tap PlayMode/raw_tikki", "tap PlayMode/drink_machine");
		Assert.Equal(0, kitchen.childCount);
		Assert.True(Shown(Tut + "tut1"));
		Step(1);
		Step(2);
		// Two taps on the bun give only one bun.
		Do("tap PlayMode/burger_bun", "tap PlayMode/burger_bun");
		Wait(0.1f);
		Assert.Equal(1, kitchen.childCount);
		// A double tap on the bun with nobody to serve does not bin it.
		Do("tap runTimeData/burger", "tap runTimeData/burger");
		Wait(1f);
		Assert.NotNull(Find("runTimeData/burger"));
		Assert.False(Shown("PlayMode/Dustbin/open"));
		// Two taps on the patty add only one patty, for two children.
		Do("tap PlayMode/raw_tikki", "tap PlayMode/raw_tikki");
		Wait(0.1f);
		Assert.Equal(2, kitchen.childCount);
		// The raw patty does not go onto the bun.
		Do("tap runTimeData/tikki");
		Wait(0.1f);
		Assert.True(Shown(Tut + "tut5"));
		Assert.False(Shown("runTimeData/burger/tikki"));
		// No customer has come yet.
		Assert.Null(Customer(0));
	}

	[Fact]
	public void OnLevelTwoGoAppearsOnlyOnceABoosterIsChosen()
	{
		// With boosterCount2 at 0, booster2 cannot be chosen below.
		PlayerPrefs.SetInt("boosterCount2", 0);
		StartLevel(2);
		string prompt = "UI Root/target_panel/prompt/";
		Assert.True(Shown(Tut + "tut18/noti1"));
		Assert.False(Shown(prompt + "go_btn"));
		// Four taps move the note from noti1 to noti5, after which the btn collider is disabled.
		for (int i = 1; i < 5; i++) Do("send \"UI Root\" boosterTut \"" + Tut + "tut18/btn\"");
		Assert.True(Shown(Tut + "tut18/noti5"));
		Assert.False(Shown(Tut + "tut18/noti4"));
		Assert.False(Get<BoxCollider>(Tut + "tut18/btn").enabled);
		// None of this booster left: nothing changes.
		Do("send \"UI Root\" selectBooster \"" + prompt + "booster2\"");
		Assert.True(Logged("sound LockFoodSound"));
		Assert.False(Shown(prompt + "go_btn"));
		Assert.True(Shown(Tut + "tut18"));
		// Choosing booster1 takes one of its 3, leaving 2; Go shows and the booster tutorial ends.
		Do("send \"UI Root\" selectBooster \"" + prompt + "booster1\"");
		Assert.True(Shown(prompt + "go_btn"));
		Assert.False(Shown(Tut + "tut18"));
		Assert.False(PlayerPrefsX.GetBool("isBoostTutActive"));
		Assert.Equal(2, PlayerPrefs.GetInt("boosterCount1"));
		Assert.Equal("2", Text(prompt + "booster1/Label"));
	}

	[Fact]
	public void ATargetIconShowsItsTooltipAndHidesTheOthers()
	{
		StartLevel(39);
		string prompt = "UI Root/target_panel/prompt/";
		// notifiHandle toggles the tips. Another icon closes the open tip and opens its own, and
		// the same icon again closes it.
		Do("send \"UI Root\" notifiHandle \"" + prompt + "target1_img\"");
		Assert.True(Shown(prompt + "target1_img/tip"));
		Assert.Equal("Dishes should be serve in this level", Text(prompt + "target1_img/tip/Lebel"));
		Do("send \"UI Root\" notifiHandle \"" + prompt + "target3_img\"");
		Assert.False(Shown(prompt + "target1_img/tip"));
		Assert.True(Shown(prompt + "target3_img/tip"));
		Do("send \"UI Root\" notifiHandle \"" + prompt + "target3_img\"");
		Assert.False(Shown(prompt + "target3_img/tip"));
	}

	[Fact]
	public void WithCupcakesBoughtThePuddingTutorialShowsOnceAfterGo()
	{
		Shelf(3);
		StartLevel(1);
		Do("send \"UI Root\" startLevel");
		Wait(1f);
		Assert.True(Shown(Tut + "tut19"));
		// The pudding tutorial holds timeScale at 0 until comboTut closes it.
		Assert.Equal(0f, Time.timeScale);
		Do("send \"UI Root\" puddingTut");
		Assert.True(Shown(Tut + "tut20"));
		Do("send \"UI Root\" comboTut");
		Assert.False(Shown(Tut + "tut20"));
		Assert.Equal(1f, Time.timeScale);
		// After the restart, tut19 does not show again and time runs at 1.
		Do("send \"UI Root\" pause_btn", "send \"UI Root\" restart_btn", "send \"UI Root\" confirmation_ok");
		Wait(0.1f);
		Do("send \"UI Root\" startLevel");
		Wait(1f);
		Assert.False(Shown(Tut + "tut19"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void ACupcakeOnTheShelfCalmsACustomerOrGoesToTheBin()
	{
		Shelf(3);
		StartLevel(1);
		Assert.Equal("3", Get<TextMesh>("readyToServe/cupcake1/count").text);
		Assert.True(Shown(Cake));
		Do("send \"UI Root\" startLevel");
		Wait(1f);
		// The first drag closes the pudding tutorial and the level runs on.
		Do("drag " + Cake + " 640 200");
		Assert.False(Shown(Tut + "tut19"));
		Wait(15f);
		CustomerHandling customer = Customer(0).GetComponent<CustomerHandling>();
		// After 15 seconds the first customer's patience is under 70. A cupcake dropped on them
		// fills it to 100, and the shelf goes from 3 to 2.
		Assert.True(customer.currentHealth < 70f);
		Do("drag " + Cake + " 400 600 " + PathOf(customer.gameObject));
		Assert.Equal(100f, customer.currentHealth);
		Assert.Equal("2", Get<TextMesh>("readyToServe/cupcake1/count").text);
		Wait(0.1f);
		Assert.True(Get<SpriteRenderer>(Cake).enabled);
		// Binning a cupcake plays the bin sound and takes the stored count to 1, and the next
		// cupcake shows 0.1 seconds later.
		Do("drag " + Cake + " 640 100 PlayMode/Dustbin");
		Assert.True(Logged("sound DustbinSound"));
		Assert.Equal(1, PlayerPrefs.GetInt("cupcake1_count"));
		Wait(0.1f);
		Assert.True(Shown(Cake));
		// A refill costs 250: 1000 − 250 = 750, and it adds 10 to the 1 left, for 11.
		Do("tap readyToServe/cupcake1/refill_btn_1");
		Assert.Equal(750, PlayerPrefs.GetInt("Total_Cash"));
		Assert.Equal(11, PlayerPrefs.GetInt("cupcake1_count"));
	}

	[Fact]
	public void ACupcakeDroppedAwayFromAWaitingCustomerSlidesBack()
	{
		Shelf(3);
		// Unlike the test above, the pudding tutorial is off before the level starts.
		PlayerPrefsX.SetBool("isPuddingTutActive", false);
		StartLevel(1);
		Vector3 place = Find(Cake).transform.position;
		Do("send \"UI Root\" startLevel");
		Wait(0.6f);
		// A customer still walking in shows no order and takes no cupcake.
		GameObject walking = Customer(0);
		Assert.False(walking.transform.Find("Order").gameObject.activeSelf);
		// A cupcake dropped on a customer still walking in returns to its place within 1.5
		// seconds.
		Do("drag " + Cake + " 400 600 " + PathOf(walking));
		Wait(1.5f);
		Assert.Equal(place, Find(Cake).transform.position);
		// Dropped on nothing, it moves away at once and is back 1.5 seconds later, with the count
		// still 3.
		Do("drag " + Cake + " 100 100");
		Assert.NotEqual(place, Find(Cake).transform.position);
		Wait(1.5f);
		Assert.Equal(place, Find(Cake).transform.position);
		Assert.Equal(3, PlayerPrefs.GetInt("cupcake1_count"));
		Assert.Equal("3", Get<TextMesh>("readyToServe/cupcake1/count").text);
	}

	[Fact]
	public void AfterTheLastCupcakeTheShelfStaysEmpty()
	{
		Shelf(1);
		StartLevel(1);
		Do("send \"UI Root\" startLevel");
		// Binning the only cupcake leaves the shelf empty: the cupcake object is gone and the
		// count is 0.
		Do("drag " + Cake + " 640 100 PlayMode/Dustbin");
		Wait(1f);
		Assert.Null(Find(Cake));
		Assert.Equal(0, PlayerPrefs.GetInt("cupcake1_count"));
		Assert.Equal("0", Get<TextMesh>("readyToServe/cupcake1/count").text);
	}

	[Fact]
	public void ARefillNeedsTheWholePriceElseNotEnoughCoinsPopsUp()
	{
		Shelf(0);
		// 249 is one short of the 250 price, so the popup shows and nothing changes. At exactly
		// 250 the refill goes through, leaving 0 coins and 10 cupcakes.
		PlayerPrefs.SetInt("Total_Cash", 249);
		StartLevel(1);
		Do("tap readyToServe/cupcake1/refill_btn_1");
		Assert.Equal("Not enough coins.", Text("UI Root/dialog/TextFlyZone(Clone)/Title"));
		Assert.Equal(249, PlayerPrefs.GetInt("Total_Cash"));
		Assert.Equal(0, PlayerPrefs.GetInt("cupcake1_count"));
		Wait(2f);
		Assert.Null(Find("UI Root/dialog/TextFlyZone(Clone)"));
		Assert.Null(Find(Cake));
		PlayerPrefs.SetInt("Total_Cash", 250);
		Do("tap readyToServe/cupcake1/refill_btn_1");
		Assert.Equal(0, PlayerPrefs.GetInt("Total_Cash"));
		Assert.Equal(10, PlayerPrefs.GetInt("cupcake1_count"));
		Assert.Equal("10", Get<TextMesh>("readyToServe/cupcake1/count").text);
		Assert.True(Logged("sound PuddingRefillSound"));
		Wait(0.1f);
		Assert.True(Shown(Cake));
	}

	[Fact]
	public void TheRefillPriceShowsOneDigitSpriteADigit()
	{
		Shelf(1);
		StartLevel(1);
		string button = "readyToServe/cupcake1/refill_btn_1";
		refil_cupcake refill = Get<refil_cupcake>(button);
		// The button is toggled off and on so it redraws its digits. 1005 uses a fourth digit
		// sprite, while 250 uses three, named 2, 5 and 0, and hides digit4.
		refill.refilAmount = 1005;
		Find(button).SetActive(false);
		Find(button).SetActive(true);
		Assert.True(Shown(button + "/digit4"));
		refill.refilAmount = 250;
		Find(button).SetActive(false);
		Find(button).SetActive(true);
		string[] digits = { "2", "5", "0" };
		for (int i = 0; i < 3; i++) Assert.Equal(digits[i], Get<SpriteRenderer>(button + "/digit" + (i + 1)).sprite.name);
		Assert.False(Shown(button + "/digit4"));
	}
}
