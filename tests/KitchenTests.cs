/*
 * Plays kitchen levels through the host. Play saves station counts and upgrade levels, starts the
 * level with the main tutorial off and presses Go. Taps on stations then put dishes under
 * runTimeData, where the helpers find them by name, and Wait moves the clock that cooks, burns and
 * seats customers. Checks read sprite names, timer bars, customer patience, tips and bills, saved
 * cash, the hud target, combo statics and log lines.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class KitchenTests : GameTest
{
	// Saves the given "key", value pairs, starts the level and presses Go.
	static void Play(int level, params object[] prefs)
	{
		// Arguments alternate key and value, and each pair is saved before StartLevel so the level
		// reads it at load. For example, Play(1, "TikkiPanCount_first", 2) gives level 1 two patty
		// pans.
		for (int i = 0; i < prefs.Length; i += 2) PlayerPrefs.SetInt((string)prefs[i], (int)prefs[i + 1]);
		StartLevel(level);
		Do("send \"UI Root\" startLevel");
	}

	static Vector3 Pos(string path) { return Find(path).transform.position; }

	static string Art(string path) { return Get<SpriteRenderer>(path).sprite.name; }

	static string Bar(string path) { return Get<UI2DSprite>(path).sprite2D.name; }

	/// <summary>
	/// Only direct children of runTimeData with exactly that name are returned, in sibling order. A
	/// patty tapped onto a bun becomes a child of burger+tikki and no longer counts as a tikki.
	/// </summary>
	static GameObject[] Dishes(string name) { return Find("runTimeData").transform.Cast<Transform>().Where(t => t.name == name).Select(t => t.gameObject).ToArray(); }

	static int Count(string name) { return Dishes(name).Length; }

	// A touch on this very object, where the host's path would find the first of the same name.
	static void Tap(GameObject go) { PlayerLoop.Send(go, "OnMouseDown", null, false); }

	/// <summary>
	/// Counts exact matches, so a line logged twice counts 2, where Logged only tells whether it
	/// appeared.
	/// </summary>
	static int Times(string line) { return PlayerLoop.Output.Count(l => l == line); }

	// The customer a dish of that name goes to: the first seated, in the order they sat down.
	static CustomerHandling Orderer(string dish) { return Get<CustomerGenration>("PlayMode/CustomerGeneration").currentCustomer.First(c => c.transform.Find("Order/" + dish) != null).GetComponent<CustomerHandling>(); }

	[Fact]
	public void PattiesCookOnThePansThenGoOnTheBunOrBurnIntoTheBin()
	{
		Play(1, "TikkiPanCount_first", 2);
		Do("tap PlayMode/burger_bun", "tap PlayMode/raw_tikki", "tap PlayMode/raw_tikki");
		Wait(0.1f);
		Assert.Equal(Pos("PlayMode/burgerPlace1"), Pos("runTimeData/burger"));
		Assert.Equal(2, Count("tikki"));
		Assert.Equal(Pos("PlayMode/tikkiPan1"), Pos("runTimeData/tikki"));
		Assert.True(Shown("ItemTimer/make1") && Shown("ItemTimer/make2") && Shown("runTimeData/tikki/makingSmoke"));
		Assert.Equal("greenBar", Bar("ItemTimer/make1/fill"));
		// After 5.8 s the patty still shows the raw sprite, and by 6.2 s it shows tikki_ready with
		// a red bar. Left on the pan 9.5 s longer it burns, and a tap bins it within 0.3 s.
		Wait(5.7f);
		Assert.Equal("tikki", Art("runTimeData/tikki"));
		Wait(0.4f);
		Assert.Equal("tikki_ready", Art("runTimeData/tikki"));
		Assert.Equal("redBar", Bar("ItemTimer/make1/fill"));

		Do("tap runTimeData/tikki");
		Wait(0.1f);
		Assert.True(Shown("runTimeData/burger+tikki/tikki"));
		Assert.Equal(1, Count("tikki"));
		Wait(9.5f);
		Assert.Equal("tikki_burnt", Art("runTimeData/tikki"));
		Assert.True(Shown("runTimeData/tikki/burningSmoke"));
		Do("tap runTimeData/tikki");
		Assert.True(Shown("PlayMode/Dustbin/open"));
		Wait(0.3f);
		Assert.Equal(0, Count("tikki"));
		Assert.True(Logged("sound DustbinSound"));
		Assert.False(Shown("UI Root/levelOver_panel"));
	}

	[Fact]
	public void AServedCustomerGetsTheTickPatienceAndTipAndLeavesABillToTap()
	{
		Play(1);
		Wait(5f);
		Do("tap PlayMode/burger_bun", "tap PlayMode/raw_tikki");
		Wait(6.2f);
		Do("tap runTimeData/tikki");
		Wait(0.1f);
		GameObject order = Find("Order/burger+tikki");
		CustomerHandling customer = Orderer("burger+tikki");
		Do("tap \"runTimeData/burger+tikki\"");
		Wait(0.7f);
		Assert.Equal(0, Count("burger+tikki"));
		Assert.True(Shown("Order/burger+tikki/tick"));
		Assert.Equal("served", order.tag);
		float patience = customer.currentHealth;
		Assert.InRange(patience, 50f, 80f);
		Wait(0.6f);
		Assert.InRange(customer.currentHealth - patience, 18f, 20f);
		// Served, the customer loses no more patience on the way out.
		patience = customer.currentHealth;
		Wait(0.5f);
		Assert.Equal(patience, customer.currentHealth);
		Assert.Equal("+4", customer.tip_obj.GetComponent<UILabel>().text);
		Assert.True(customer.bill_obj.activeSelf);
		Assert.Equal("0/10", Text("UI Root/hud/current"));

		// The bill pays 5 cash, and the tip is added on top for the target only. The target moves
		// from 0 to 5 + 4 = 9 while cash goes from 1000 to 1005.
		Do("tap PlayMode/seat" + customer.cust_no + "/bill_amount");
		Assert.Equal("9/10", Text("UI Root/hud/current"));
		Assert.Equal(1005, PlayerPrefs.GetInt("Total_Cash"));
		Assert.False(customer.bill_obj.activeSelf);
		// A single served dish opens the combo bar but pays no combo: after 2 s the bar is gone
		// and cash is unchanged.
		Assert.True(Shown("UI Root/comboBar"));
		Wait(2f);
		Assert.Equal(1005, PlayerPrefs.GetInt("Total_Cash"));
		Assert.False(Shown("UI Root/comboBar"));
	}

	[Fact]
	public void ADoubleTappedDishIsBinnedAndEndsAWasteLevel()
	{
		Play(13);
		Do("tap PlayMode/burger_bun");
		Wait(0.5f);
		Do("tap runTimeData/burger");
		Wait(0.1f);
		Do("tap runTimeData/burger");
		Wait(0.1f);
		Assert.True(Shown("PlayMode/Dustbin/open"));
		Wait(0.5f);
		Assert.Equal(0, Count("burger"));
		Assert.True(Logged("sound DustbinSound"));
		Assert.True(Shown("UI Root/levelOver_panel/prompt_offline/level_failed"));
		Assert.Equal("notTrash", Get<UI2DSprite>("UI Root/levelOver_panel/prompt_offline/failCondition2").sprite2D.name);
		Assert.Equal(4, PlayerPrefs.GetInt("lifeCount"));
	}

	[Fact]
	public void AStationWithNoFreePlaceAddsNothingAndTheFryerFillsEveryFryPlaceInOneBatch()
	{
		// By default there is one bun place, one pan and one cup, so second taps add nothing. A
		// tap on the running fryer gives no second sound, and after 6.2 s a single batch fills
		// both fry places.
		Play(1, "FryCount_first", 2, "fryMachineUpgradeNo_first", 1);
		Do("tap PlayMode/burger_bun", "tap PlayMode/burger_bun", "tap PlayMode/raw_tikki", "tap PlayMode/raw_tikki");
		Do("tap PlayMode/drink_machine", "tap PlayMode/drink_machine", "tap PlayMode/Fry_maker");
		Wait(3f);
		Do("tap PlayMode/Fry_maker");
		Assert.Equal(new[] { 1, 1, 1, 0 }, new[] { "burger", "tikki", "drink", "fry" }.Select(Count));
		Assert.Equal(1, Times("sound FriesFrySound"));
		Assert.True(Shown("PlayMode/Fry_maker/fry_anim") && Shown("ItemTimer/fryMake"));
		Wait(3.2f);
		Assert.Equal(2, Count("fry"));
		Assert.Equal(Pos("PlayMode/fryPlace2"), Dishes("fry")[1].transform.position);
		Assert.False(Shown("PlayMode/Fry_maker/fry_anim"));
	}

	[Fact]
	public void ACookedPattyWithEveryPlateFullStaysOnThePanAndItsBurnEndsABurnLevel()
	{
		// Level 4 has two pans and one bun place. The second cooked patty finds no free plate,
		// logs not found place and stays on the pan, and its burn 9.5 s later fails the level.
		Play(4, "TikkiPanCount_first", 2);
		Do("tap PlayMode/burger_bun", "tap PlayMode/raw_tikki", "tap PlayMode/raw_tikki");
		Wait(6.3f);
		Do("tap runTimeData/tikki");
		Wait(0.1f);
		Do("tap runTimeData/tikki");
		Wait(0.1f);
		Assert.True(Logged("not found place"));
		Assert.Equal(1, Count("tikki"));
		Assert.Equal(1, Count("burger+tikki"));
		Assert.False(Shown("UI Root/levelOver_panel"));
		Wait(9.5f);
		Assert.True(Shown("UI Root/levelOver_panel/prompt_offline/level_failed"));
		Assert.Equal("dishBurn", Get<UI2DSprite>("UI Root/levelOver_panel/prompt_offline/failCondition2").sprite2D.name);
	}

	[Fact]
	public void AToppingGoesOnlyOnAPlateWithAPattyOnceAndOnlyWhenBought()
	{
		// A tomato tapped before any patty is placed adds nothing. Of the two taps after, only one
		// tomato lands, on the plate with the patty, and the other plate stays a plain burger.
		Play(1, "BurgerPlaceCount_first", 2, "isTomatoBought", 1, "tomatoUpdateNo_first", 1);
		Assert.False(Shown("PlayMode/lattuce") || Shown("PlayMode/sauce"));
		Do("tap PlayMode/burger_bun", "tap PlayMode/burger_bun", "tap PlayMode/raw_tikki", "tap PlayMode/tomato");
		Wait(0.1f);
		Assert.Equal(2, Count("burger"));
		Wait(6.2f);
		Do("tap runTimeData/tikki");
		Wait(0.1f);
		Do("tap PlayMode/tomato", "tap PlayMode/tomato");
		Assert.True(Shown("runTimeData/burger+tikki+tomato/tomato"));
		Assert.Equal(1, Count("burger"));
	}

	[Fact]
	public void AnUpgradedDrinkMachineFillsAndRefillsItsCupsByItself()
	{
		// Upgrade 2 fills both cups without a tap, each full between 3.8 and 4.2 s. A served cup
		// is replaced at once by an empty one that fills again.
		Play(1, "DrinkMachineCount_first", 2, "drinkMachineUpgradeNo_first", 2);
		Wait(0.1f);
		Assert.Equal(2, Count("drink"));
		Wait(3.7f);
		Assert.Equal("drink", Art("runTimeData/drink"));
		Wait(0.4f);
		Assert.Equal("drinkImg1", Art("runTimeData/drink"));
		Do("tap runTimeData/drink");
		Wait(0.8f);
		Assert.True(Shown("Order/drink/tick"));
		Assert.Equal(2, Count("drink"));
		Assert.Equal(1, Dishes("drink").Count(d => d.GetComponent<SpriteRenderer>().sprite.name == "drink"));
	}

	[Fact]
	public void ADishNobodyOrderedStaysWithTheLockedSoundUntilDoubleTapped()
	{
		// A tap on a dish nobody ordered plays the locked sound, and the dish stays on
		// burgerPlace1 even once two customers sit. Only a double tap bins it, and level 1 does
		// not end.
		Play(1);
		Do("tap PlayMode/burger_bun");
		Wait(0.5f);
		Do("tap runTimeData/burger");
		Assert.True(Logged("sound LockFoodSound"));
		Wait(4f);
		Assert.Equal(2, Find("CustomerGeneration").GetComponent<CustomerGenration>().currentCustomer.Count);
		Do("tap runTimeData/burger");
		Wait(1f);
		Assert.Equal(Pos("PlayMode/burgerPlace1"), Pos("runTimeData/burger"));
		Do("tap runTimeData/burger");
		Wait(0.1f);
		Do("tap runTimeData/burger");
		Wait(0.5f);
		Assert.Equal(0, Count("burger"));
		Assert.False(Shown("UI Root/levelOver_panel"));
	}

	[Fact]
	public void OfTwoIdenticalDishesForOneOrderOnlyTheFirstIsServed()
	{
		Play(1, "TikkiPanCount_first", 2, "BurgerPlaceCount_first", 2);
		Do("tap PlayMode/burger_bun", "tap PlayMode/burger_bun", "tap PlayMode/raw_tikki", "tap PlayMode/raw_tikki");
		Wait(6.3f);
		Do("tap runTimeData/tikki");
		Wait(0.1f);
		Do("tap runTimeData/tikki");
		Wait(0.1f);
		GameObject[] dishes = Dishes("burger+tikki");
		Assert.Equal(2, dishes.Length);
		// Both burgers match one order. The first tap serves its dish, which then compares equal
		// to null through Unity's ==, and the second dish returns to burgerPlace2.
		Tap(dishes[0]);
		Tap(dishes[1]);
		Wait(1.5f);
		Assert.True(dishes[0] == null);
		Assert.Equal(Pos("PlayMode/burgerPlace2"), dishes[1].transform.position);
		Assert.Equal(1, DataEntry.serverdCustomer);
	}

	[Fact]
	public void ALateCustomerTipsTwoAndABillLeftAloneIsCollectedOnceAfterASecond()
	{
		// Sixteen seconds of waiting lower the tip to +2. The bill left alone pays 5 after a
		// second, Times shows the cash line logged only once, and the target reads 5 + 2 = 7.
		Play(1);
		Wait(16f);
		Do("tap PlayMode/drink_machine");
		Wait(6.2f);
		CustomerHandling customer = Orderer("drink");
		Do("tap runTimeData/drink");
		Wait(1.4f);
		Assert.Equal("+2", customer.tip_obj.GetComponent<UILabel>().text);
		Assert.True(customer.bill_obj.activeSelf);
		Assert.Equal(1000, PlayerPrefs.GetInt("Total_Cash"));
		Wait(1f);
		Assert.False(customer.bill_obj.activeSelf);
		Assert.Equal(1005, PlayerPrefs.GetInt("Total_Cash"));
		Wait(2f);
		Assert.Equal(1005, PlayerPrefs.GetInt("Total_Cash"));
		Assert.Equal(1, Times("Total_Cash :1005"));
		Assert.Equal("7/10", Text("UI Root/hud/current"));
	}

	[Fact]
	public void ACustomerServedBothDishesAtOnceLeavesOnceWithOneTip()
	{
		Play(3, "BurgerPlaceCount_first", 2, "TikkiPanCount_first", 2);
		Do("tap PlayMode/burger_bun", "tap PlayMode/burger_bun", "tap PlayMode/raw_tikki", "tap PlayMode/raw_tikki", "tap PlayMode/drink_machine");
		Wait(6.5f);
		foreach (GameObject patty in Dishes("tikki")) Tap(patty);
		Wait(0.5f);
		foreach (GameObject dish in Dishes("burger+tikki").Concat(Dishes("drink"))) Tap(dish);
		Wait(3f);
		Assert.Equal(2, DataEntry.serverdCustomer);
		Assert.Equal(8, DataEntry.leveltip);
	}

	[Fact]
	public void FiveDishesServedInARowPayCombosOf10To25()
	{
		// Level 30 has three sausage pans and places: three hot dogs, a burger and a drink are
		// served back to back. Combos pay from the second dish on, 10 + 15 + 20 + 25 = 70, so cash
		// is 1000 + 70 before any bill. After the fifth dish the bar closes and the count returns
		// to 0.
		Play(30, "SauPanCount_first", 3, "sasPanUpgradeNo_first", 1, "SausagePlaceCount_first", 3, "sausageUpdateNo_first", 1);
		Do("tap PlayMode/burger_bun", "tap PlayMode/raw_tikki", "tap PlayMode/drink_machine");
		for (int i = 0; i < 3; i++) Do("tap PlayMode/hotDog_bun", "tap PlayMode/raw_sas");
		Wait(6.5f);
		foreach (GameObject patty in Dishes("tikki").Concat(Dishes("sas"))) Tap(patty);
		Wait(1f);
		foreach (GameObject dish in Dishes("sausage+sas").Concat(Dishes("burger+tikki")).Concat(Dishes("drink"))) Tap(dish);
		Wait(0.8f);
		Assert.Equal(0, Find("runTimeData").transform.childCount);
		Assert.True(Logged("combocount :5"));
		Assert.Equal(70, DataEntry.level_comboAmount);
		Assert.Equal(1070, PlayerPrefs.GetInt("Total_Cash"));
		Assert.False(Shown("UI Root/comboBar"));
		Assert.Equal(0, GameUIHandling.comboDishCount);
	}

	[Fact]
	public void ServedDishesArePricedByTheUpgradeLevelsOfTheirParts()
	{
		// Patty upgrade 2, tomato 3 and drink 3 set the prices. The test expects bills of 12 for
		// the topped burger and 18 for the drink order.
		Play(42, "tikkiUpdateNo_first", 2, "isTomatoBought", 1, "tomatoUpdateNo_first", 3, "drinkUpdateNo_first", 3, "DrinkMachineCount_first", 2);
		Do("tap PlayMode/burger_bun", "tap PlayMode/raw_tikki", "tap PlayMode/drink_machine");
		Wait(7.5f);
		Do("tap runTimeData/tikki");
		Wait(0.1f);
		Do("tap PlayMode/tomato");
		CustomerHandling burger = Orderer("burger+tikki+tomato"), drinks = Orderer("drink");
		foreach (GameObject dish in Dishes("burger+tikki+tomato").Concat(Dishes("drink"))) Tap(dish);
		Wait(1.4f);
		Assert.Equal(12, burger.bill_obj.GetComponent<onBillClick>().payAmount);
		Assert.Equal(18, drinks.bill_obj.GetComponent<onBillClick>().payAmount);
	}

	[Theory]
	[InlineData(3, "burger+tikki", "1/10", 1005)]
	[InlineData(33, "burger+tikki drink", "1/13", 1020)]
	public void OnDishAndLikeLevelsTheCustomerPaysAtOnceAndTheTargetCounts(int level, string dishes, string target, int cash)
	{
		// Level 3 counts served dishes toward the target and level 33 counts likes. On both, the
		// customer pays at once with no bill to tap, leaving cash at 1005 and 1020.
		Play(level);
		Do("tap PlayMode/burger_bun", "tap PlayMode/raw_tikki", "tap PlayMode/drink_machine");
		Wait(7.5f);
		Do("tap runTimeData/tikki");
		Wait(0.1f);
		CustomerHandling customer = Orderer("burger+tikki");
		foreach (string dish in dishes.Split(' ')) Tap(Dishes(dish)[0]);
		Wait(1.4f);
		Assert.Equal(target, Text("UI Root/hud/current"));
		Assert.Equal(cash, PlayerPrefs.GetInt("Total_Cash"));
		Assert.False(customer.bill_obj.activeSelf);
		Assert.True(Shown("PlayMode/seat" + customer.cust_no + (level == 3 ? "/like/dish" : "/like/like")));
	}

	[Fact]
	public void AComboLeftRunningDoesNotCarryIntoTheRestartedLevel()
	{
		Play(1);
		Do("tap PlayMode/burger_bun", "tap PlayMode/raw_tikki");
		Wait(6.3f);
		Do("tap runTimeData/tikki");
		Wait(0.1f);
		Do("tap \"runTimeData/burger+tikki\"");
		Wait(0.5f);
		// One dish has been served when the level is paused, restarted and confirmed. After Go,
		// the first dish of the new run must show combo count 1, not 2.
		Do("send \"UI Root\" pause_btn", "send \"UI Root\" restart_btn", "send \"UI Root\" confirmation_ok");
		Wait(0.1f);
		Do("send \"UI Root\" startLevel", "tap PlayMode/burger_bun", "tap PlayMode/raw_tikki");
		Wait(6.3f);
		Do("tap runTimeData/tikki");
		Wait(0.1f);
		Do("tap \"runTimeData/burger+tikki\"");
		Wait(0.7f);
		Assert.False(Logged("combocount :2"));
		Assert.Equal("1", Text("UI Root/comboBar/comboCount"));
		Assert.True(Shown("UI Root/comboBar"));
	}
}
