/*
 * Tests how a level is set up and how its customers behave: the target panel and clock, seating
 * and patience, the kitchen layout built from saved purchases, making times derived from upgrades,
 * each level's order queues, and the bill paid on timeout. Customers finds the CustomerGenration
 * component, Dishes reads a customer's ordered dishes, Tick waits for one patience step, and
 * Seated waits for a given number of seated customers. Assertions read component fields,
 * PlayerPrefs and logged lines in PlayerLoop.Output.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	const string Prompt = "UI Root/target_panel/prompt/";

	static CustomerGenration Customers() { return Get<CustomerGenration>("PlayMode/CustomerGeneration"); }

	// The dishes a customer ordered (each has its tick), in their places' order.
	static string[] Dishes(GameObject customer)
	{
		// Only children of Order that have a "tick" child count as dishes, which leaves out the
		// smile and like icons. Sorting by local x gives left-to-right order.
		return customer.transform.Find("Order").Cast<Transform>().Where(t => t.Find("tick") != null).OrderBy(t => t.localPosition.x).Select(t => t.name).ToArray();
	}

	// Plays until the customer's patience changes (one tick of its bar).
	static void Tick(CustomerHandling customer)
	{
		float health = customer.currentHealth;
		// Polls for at most 50 × 0.02 s = 1 s and returns quietly if nothing changes, so callers
		// assert the new value themselves.
		for (int i = 0; i < 50 && customer.currentHealth == health; i++) Wait(0.02f);
	}

	static void Seated(int count)
	{
		// Waits up to 500 × 0.02 s = 10 s. The exact-count assert also fails if more customers are
		// seated than expected.
		for (int i = 0; i < 500 && Customers().currentCustomer.Count < count; i++) Wait(0.02f);
		Assert.Equal(count, Customers().currentCustomer.Count);
	}

	[Fact]
	public void TheTargetPanelShowsTheLevelAndGoStartsTheClock()
	{
		StartLevel(10);
		Assert.True(Shown("UI Root/target_panel"));
		Assert.Equal("105", Text(Prompt + "coin_lbl"));
		Assert.Equal("Level 10", Text(Prompt + "level_no"));
		Assert.False(Shown(Prompt + "target2_img"));
		Assert.True(Shown(Prompt + "target3_img"));
		for (int i = 1; i <= 3; i++) Assert.Equal("3", Text(Prompt + "booster" + i + "/Label"));
		Assert.Equal("0/105", Text("UI Root/hud/current"));
		// The customers label counts customers still to come; level 10 has nine.
		Assert.Equal("9", Text("UI Root/hud/customers"));
		// Before the start the clock shows "1:10"; once running it is zero-padded ("01:09").
		Assert.Equal("1:10", Text("UI Root/hud/time/label"));
		Assert.True(Shown("UI Root/hud/pause_btn"));
		Assert.False(Shown("UI Root/hud/other_score"));

		// Time stands still under the panel: no clock, no customers.
		Wait(3);
		// The target panel holds Time.timeScale at 0, so neither the clock nor the customer
		// spawner advances.
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("1:10", Text("UI Root/hud/time/label"));
		Assert.Empty(Customers().currentCustomer);

		Do("send \"UI Root\" startLevel");
		Assert.Equal("Close", Get<Animator>(Prompt.TrimEnd('/')).state);
		Wait(0.6f);
		Assert.False(Shown("UI Root/target_panel"));
		// Seventy seconds in all: "01:09" after 0.6 s, "00:10" after 59 more with time not yet
		// over, and "00:00" after 11 more with isTimeOver set.
		Assert.Equal("01:09", Text("UI Root/hud/time/label"));
		Wait(59);
		Assert.Equal("00:10", Text("UI Root/hud/time/label"));
		Assert.False(GameUIHandling.isTimeOver);
		Wait(11);
		Assert.Equal("00:00", Text("UI Root/hud/time/label"));
		Assert.True(GameUIHandling.isTimeOver);
	}

	[Fact]
	public void CustomersSitOrderLoseTheirPatienceLeaveAndTheLastOneEndsTheLevel()
	{
		StartLevel(1);
		Do("send \"UI Root\" startLevel");
		Seated(2);
		CustomerGenration seats = Customers();
		List<GameObject> first = seats.currentCustomer.ToList();
		// Level 1's queue starts with dish indices 0 and 4, and these show as "burger+tikki" and
		// "drink".
		Assert.Equal(new[] { "burger+tikki" }, Dishes(first[0]));
		Assert.Equal(new[] { "drink" }, Dishes(first[1]));
		Assert.Equal(Find("PlayMode/seat1").transform.position, seats.generatedCustomer[0].transform.position);
		Assert.Equal(Find("PlayMode/seat2").transform.position, seats.generatedCustomer[1].transform.position);
		// Level 1 has four customers in its order list; with two seated, two are still to come.
		Assert.Equal("2", Text("UI Root/hud/customers"));
		foreach (GameObject customer in first)
		{
			Assert.True(customer.transform.Find("expression/exp1").gameObject.activeSelf);
			Assert.True(customer.transform.Find("Order/smile1").gameObject.activeSelf);
			// The whole body is drawn on one layer at the counter, its last sprite too.
			foreach (Transform part in customer.transform.Find("customer")) Assert.Equal(-5, part.GetComponent<SpriteRenderer>().sortingOrder);
		}

		// Thirty seconds of patience, then both leave unpaid and the seats take the last two.
		int[] faces = first.Select(c => c.GetComponent<CustomerHandling>().CustomerIndex).ToArray();
		// 36 s is past the 30 s of patience, so both customers leave unserved and the last two
		// take the seats.
		Wait(36);
		Assert.True(first[0] == null && first[1] == null);
		foreach (int index in faces)
		{
			// Each departing customer plays its own impatient, angry and leave sounds, numbered by
			// its CustomerIndex.
			foreach (string sound in new[] { "Impatient", "Angry", "Leave" }) Assert.True(Logged("sound Customer" + sound + "Sound" + index));
		}
		Assert.Equal(2, seats.currentCustomer.Count);
		Assert.Equal(new[] { "burger+tikki" }, Dishes(seats.currentCustomer[0]));
		Assert.Equal(new[] { "drink", "drink" }, Dishes(seats.currentCustomer[1]));
		Assert.Equal("0", Text("UI Root/hud/customers"));
		Assert.False(Shown("UI Root/levelOver_panel"));

		// Once the last two leave, the level fails and one life is taken (5 to 4).
		Wait(36);
		Assert.Empty(seats.currentCustomer);
		Assert.True(Shown("UI Root/levelOver_panel"));
		Assert.True(Logged("sound LevelFailedSound"));
		Assert.Equal(4, PlayerPrefs.GetInt("lifeCount"));
	}

	[Fact]
	public void TheKitchenShowsWhatTheSaveHolds()
	{
		PlayerPrefs.SetInt("TikkiPanCount_first", 2);
		PlayerPrefs.SetInt("TikkiPanUpgradeNo_first", 2);
		PlayerPrefs.SetInt("sasPanUpgradeNo_first", 2);
		PlayerPrefs.SetInt("SauPanCount_first", 0);
		PlayerPrefs.SetInt("DrinkMachineCount_first", 2);
		PlayerPrefs.SetInt("FryCount_first", 1);
		PlayerPrefs.SetInt("isTomatoBought", 1);
		PlayerPrefs.SetInt("tomatoUpdateNo_first", 2);
		PlayerPrefs.SetInt("BurgerPlaceCount_first", 2);
		PlayerPrefs.SetInt("isCupcake1Bought", 1);
		StartLevel(1);
		// Two patty pans are shown, and the second pan's sprite follows its upgrade number.
		Assert.True(Shown("PlayMode/tikkiPan1") && Shown("PlayMode/tikkiPan2"));
		Assert.False(Shown("PlayMode/tikkiPan3"));
		Assert.Equal("tikkiPan2", Get<SpriteRenderer>("PlayMode/tikkiPan2").sprite.name);
		// No sausage pan: the whole hot-dog station is gone, whatever its upgrade.
		Assert.False(Shown("PlayMode/sasPan1") || Shown("PlayMode/raw_sas") || Shown("PlayMode/hotDog_bun"));
		Assert.Equal("drinkMachineImg2", Get<SpriteRenderer>("PlayMode/drink_machine").sprite.name);
		Assert.True(Shown("PlayMode/Fry_maker"));
		Assert.Equal("tomatoSoup2", Get<SpriteRenderer>("PlayMode/tomato").sprite.name);
		Assert.True(Shown("PlayMode/tomato"));
		Assert.False(Shown("PlayMode/lattuce") || Shown("PlayMode/sauce"));
		Assert.True(Shown("PlayMode/readyToServe/cupcake1"));
		Assert.False(Shown("PlayMode/readyToServe/cupcake2"));
		// With two burger places bought, the first two locks are hidden and only the third shows.
		Assert.False(Shown("PlayMode/burgerLock1") || Shown("PlayMode/burgerLock2"));
		Assert.True(Shown("PlayMode/burgerLock3"));

		// The next load follows the save: a sausage pan and place bought, no drink machine or fryer.
		PlayerPrefs.SetInt("SauPanCount_first", 1);
		PlayerPrefs.SetInt("SausagePlaceCount_first", 1);
		PlayerPrefs.SetInt("DrinkMachineCount_first", 0);
		PlayerPrefs.SetInt("FryCount_first", 0);
		// Reloading the scene rebuilds the kitchen from the changed save.
		Application.LoadLevel("PlayMode");
		Wait(0.1f);
		Assert.True(Shown("PlayMode/sasPan1") && Shown("PlayMode/raw_sas") && Shown("PlayMode/hotDog_bun"));
		Assert.Equal("sausagePan2", Get<SpriteRenderer>("PlayMode/sasPan1").sprite.name);
		Assert.False(Shown("PlayMode/sasPan2") || Shown("PlayMode/hotdogLock1"));
		Assert.True(Shown("PlayMode/hotdogLock2"));
		Assert.False(Shown("PlayMode/drink_machine") || Shown("PlayMode/Fry_maker"));
	}

	[Fact]
	public void MakingTimesFollowTheUpgradesUpToLevelThree()
	{
		PlayerPrefs.SetInt("TikkiPanUpgradeNo_first", 1);
		PlayerPrefs.SetInt("sasPanUpgradeNo_first", 2);
		PlayerPrefs.SetInt("drinkMachineUpgradeNo_first", 5);
		PlayerPrefs.SetInt("fryMachineUpgradeNo_first", 0);
		StartLevel(1);
		// Upgrade 1 gives the patty a time of 7 s, and upgrade 2 gives the sausage 5 s.
		Assert.Equal(7, PlayerPrefs.GetInt("TikkiMakingTime_first"));
		Assert.Equal(5, PlayerPrefs.GetInt("SasMakingTime_first"));
		// A drink upgrade of 5 is read back as 3, with a 3 s making time and automatic drinks
		// switched on.
		Assert.Equal(3, PlayerPrefs.GetInt("drinkMachineUpgradeNo_first"));
		Assert.Equal(3, PlayerPrefs.GetInt("DrinkMakingTime_first"));
		Assert.True(PlayerPrefsX.GetBool("isDrinkAuto"));
		// No fryer upgrade: its time stays as saved.
		Assert.Equal(10, PlayerPrefs.GetInt("FryMakingTime_first"));

		// A fryer upgrade leaves the drinks to the player.
		PlayerPrefs.SetInt("drinkMachineUpgradeNo_first", 1);
		PlayerPrefs.SetInt("fryMachineUpgradeNo_first", 2);
		PlayerPrefsX.SetBool("isDrinkAuto", false);
		Restart();
		StartLevel(1);
		// Fryer upgrade 2 gives 5 s; with drink upgrade 1, automatic drinks stay off.
		Assert.Equal(5, PlayerPrefs.GetInt("FryMakingTime_first"));
		Assert.False(PlayerPrefsX.GetBool("isDrinkAuto"));
	}

	[Fact]
	public void EachLevelQueuesItsOwnCustomersAndDishes()
	{
		StartLevel(1);
		DataEntry data = Get<DataEntry>("PlayMode");
		Assert.Equal(new[] { 0, 4, 0, 4, 4, 0 }, data.customerItemsList);
		// Level 1's order counts sum to 1+1+1+2 = 5, which fits within its six queued dishes.
		Assert.Equal(new[] { 1, 1, 1, 2 }, data.customerOrderNoList);

		// The next level's queues replace the last one's.
		levelScreen_first.selectedLevel = 3;
		Application.LoadLevel("PlayMode");
		Wait(0.1f);
		data = Get<DataEntry>("PlayMode");
		Assert.Equal(new[] { 0, 0, 4, 4, 0, 4, 0, 4, 4, 0, 0 }, data.customerItemsList);
		// Level 3: eight customers whose counts sum to 1+2+1+2+1+1+1+2 = 11, which matches its
		// eleven dishes.
		Assert.Equal(new[] { 1, 2, 1, 2, 1, 1, 1, 2 }, data.customerOrderNoList);
		Assert.Equal("8", Text("UI Root/hud/customers"));

		// Every level: one order count a customer, one to three dishes each (a customer has three
		// places), all of them in the queue, each one of the eight dishes.
		for (int level = 1; level <= 60; level++)
		{
			// The lists are emptied first so that each level's entries are checked on their own.
			data.customerItemsList.Clear();
			data.customerOrderNoList.Clear();
			data.levelDataEntry(level);
			Assert.Equal(DataEntry.levelTotal_customer, data.customerOrderNoList.Count);
			Assert.All(data.customerOrderNoList, n => Assert.InRange(n, 1, 3));
			Assert.True(data.customerOrderNoList.Sum() <= data.customerItemsList.Count, "level " + level);
			// Every dish index must be a valid index into allOrders.
			Assert.All(data.customerItemsList, n => Assert.InRange(n, 0, data.allOrders.Length - 1));
		}
	}

	[Fact]
	public void ACustomerOrdersFromTheQueueAndOnTimeOutPaysOnlyForWhatWasServed()
	{
		StartLevel(3);
		Do("send \"UI Root\" startLevel", "tap PlayMode/drink_machine");
		Seated(2);
		DataEntry data = Get<DataEntry>("PlayMode");
		List<GameObject> seated = Customers().currentCustomer.ToList();
		Assert.Equal(new[] { "burger+tikki" }, Dishes(seated[0]));
		Assert.Equal(new[] { "burger+tikki", "drink" }, Dishes(seated[1]));
		// Seating two customers used up the first two order counts (1 and 2) and the first three
		// dishes (0, 0, 4).
		Assert.Equal(new[] { 4, 0, 4, 0, 4, 4, 0, 0 }, data.customerItemsList);
		Assert.Equal(new[] { 1, 2, 1, 1, 1, 2 }, data.customerOrderNoList);

		// The second customer gets the drink, not the burger, and runs out of patience.
		Wait(8);
		Do("tap runTimeData/drink");
		Wait(1);
		// The served dish's tag changes to "served".
		Assert.Equal("served", seated[1].transform.Find("Order/drink").tag);
		Wait(40);
		Assert.True(seated[0] == null && seated[1] == null);
		// On timeout each customer pays only for what was served: 0 for the first and 5 for the
		// drink. The saved cash total is checked as an absolute 1005, so it depends on the
		// starting save.
		Assert.True(Logged("time out and m going,,, bill amount :0"));
		Assert.True(Logged("time out and m going,,, bill amount :5"));
		Assert.Equal(5, DataEntry.levelcurrent_earning);
		Assert.Equal(1005, PlayerPrefs.GetInt("Total_Cash"));
		Assert.Equal(0, DataEntry.leveltip);
	}

	[Fact]
	public void FacesSoundsAndTheLikeIconFollowPatienceAtSeventyAndForty()
	{
		StartLevel(16);
		Do("send \"UI Root\" startLevel");
		Seated(1);
		GameObject seated = Customers().currentCustomer[0];
		CustomerHandling customer = seated.GetComponent<CustomerHandling>();
		string angry = "sound CustomerAngrySound" + customer.CustomerIndex;
		// Waiting 25 s drains one point a tick.
		customer.currentHealth = 72f;
		Tick(customer);
		Assert.Equal(71f, customer.currentHealth);
		AssertFace(seated, 1, true);
		Tick(customer);
		// At 70 the face changes to 2, the like icon goes and the impatient sound plays.
		AssertFace(seated, 2, false);
		Assert.True(Logged("sound CustomerImpatientSound" + customer.CustomerIndex));
		customer.currentHealth = 42f;
		// From 42 the next tick gives 41, still face 2 with no angry sound; the tick after gives
		// 40, face 3, and a bar scale of 0.4.
		Tick(customer);
		AssertFace(seated, 2, false);
		Assert.False(Logged(angry));
		Tick(customer);
		Assert.Equal(40f, customer.currentHealth);
		AssertFace(seated, 3, false);
		Assert.Equal(0.4f, customer.bar.transform.localScale.y, 3);
		Tick(customer);
		// A further tick below 40 must not repeat the angry sound.
		Assert.Equal(1, PlayerLoop.Output.Count(line => line == angry));
	}

	static void AssertFace(GameObject customer, int face, bool like)
	{
		// Exactly the given face among the three expressions and the three smiles may be active.
		for (int i = 1; i <= 3; i++)
		{
			Assert.Equal(i == face, customer.transform.Find("expression/exp" + i).gameObject.activeSelf);
			Assert.Equal(i == face, customer.transform.Find("Order/smile" + i).gameObject.activeSelf);
		}
		Assert.Equal(like, customer.transform.Find("Order/like").gameObject.activeSelf);
	}
}
