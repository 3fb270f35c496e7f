/*
 * Drives the store through its tabs and buy buttons, checking wallet and progress in PlayerPrefs
 * against the labels, pip sprites and lock objects the store shows. Tests seed Total_Cash,
 * Total_Gem and the level keys after ReachHome and before OpenStore, so the rows open on those
 * values. Buys with too little money must charge nothing and turn to the piggy tab. Pack taps only
 * log billing requests. Credit comes through ProductID records in PlayerPrefs, each product
 * consumed once. home.totalUpgradabale_items is the count of affordable rows checked after the
 * store closes.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StoreTests : GameTest
{
	/// <summary>
	/// Prefix of each product id; a sku is appended, as in Consumed.
	/// </summary>
	const string Pack = "cooking.story.restaurant.tycoon.";

	// Home, then the store opened with the home screen's store button.
	static void OpenStore()
	{
		ReachHome();
		Do("tap store_btn/icon");
		Wait(0.3f);
		Assert.True(Shown("store"));
	}

	static string Sprite(string path) { return Get<UI2DSprite>(path).sprite2D.name; }

	/// <summary>
	/// Local x of a tab's items container. Tests expect 0 once that tab has slid in.
	/// </summary>
	static float X(string path) { return Find(path).transform.localPosition.x; }

	/// <summary>
	/// Counts consumeProduct lines for one sku, so a product credited twice would count 2.
	/// </summary>
	static int Consumed(string sku) { return PlayerLoop.Output.Count(line => line == "GoogleIAB.consumeProduct " + Pack + sku); }

	[Fact]
	public void ThePlayerUpgradesFoodAndMachinesBuysATomatoAndABoosterAcrossTheTabs()
	{
		ReachHome();
		PlayerPrefs.SetInt("Total_Cash", 1600);
		PlayerPrefs.SetInt("Total_Gem", 150);
		// newItemString holds "#isTomatoBought", which the tomato purchase clears to empty.
		PlayerPrefs.SetString("newItemString", "#isTomatoBought");
		OpenStore();
		Assert.Equal("1600", Text("store/coins"));
		Assert.Equal("150", Text("store/gems"));
		Assert.Equal("600", Text("store/food/items/2_tikki/button/amount"));

		// The tikki at level 1 costs 600: 1600 − 600 = 1000 coins. It reaches level 2, the next
		// price becomes 800 and the second pip fills.
		Do("send store fooditems_btn store/food/items/2_tikki/button");
		Assert.Equal(1000, PlayerPrefs.GetInt("Total_Cash"));
		Assert.Equal(2, PlayerPrefs.GetInt("tikkiUpdateNo_first"));
		Assert.Equal("800", Text("store/food/items/2_tikki/button/amount"));
		Assert.Equal("upgradeImg2", Sprite("store/food/items/2_tikki/upgrade2"));

		// The tomato unlock costs 200: 1000 − 200 = 800. It sets isTomatoBought and tomato level
		// 1, hides the lock and clears newItemString.
		Do("send store buyTomato store/food/items/3_tomato/buyBtn");
		Assert.Equal(800, PlayerPrefs.GetInt("Total_Cash"));
		Assert.Equal(1, PlayerPrefs.GetInt("isTomatoBought"));
		Assert.Equal(1, PlayerPrefs.GetInt("tomatoUpdateNo_first"));
		Assert.Equal("", PlayerPrefs.GetString("newItemString"));
		Assert.False(Shown("store/food/items/3_tomato/lock"));
		Assert.Equal("800", Text("store/coins"));

		// A tab switch needs 0.3 seconds to slide. The machine tab turns to sprite tab4 and the
		// food panel hides.
		Do("send store machine_btn_fn store/tabs/machine");
		Wait(0.3f);
		Assert.Equal(0f, X("store/machine/items"));
		Assert.False(Shown("store/food"));
		Assert.Equal("tab4", Sprite("store/tabs/machine"));
		// The burger place at count 1 costs 450: 800 − 450 = 350, count 2, next price 700.
		Do("send store machineitems_btn store/machine/items/1_burgerPlace/button");
		Assert.Equal(350, PlayerPrefs.GetInt("Total_Cash"));
		Assert.Equal(2, PlayerPrefs.GetInt("BurgerPlaceCount_first"));
		Assert.Equal("700", Text("store/machine/items/1_burgerPlace/button/amount"));

		Do("send store boosterCommon");
		Wait(0.3f);
		Assert.Equal(0f, X("store/booster/items"));
		Assert.False(Shown("store/machine"));
		// The noBurn booster costs 100 gems: 150 − 100 = 50, and its count goes from the default 3
		// to 4.
		Do("send store buyBooster_btn store/booster/items/1_noBurn/button");
		Assert.Equal(50, PlayerPrefs.GetInt("Total_Gem"));
		Assert.Equal(4, PlayerPrefs.GetInt("boosterCount1"));
		Assert.Equal("4", Text("store/booster/items/1_noBurn/value"));
		Assert.Equal("50", Text("store/gems"));

		Do("send store food_btn_fn store/tabs/food");
		Wait(0.3f);
		Assert.Equal(0f, X("store/food/items"));
		Assert.False(Shown("store/booster"));
		// Closing recounts what 350 coins can upgrade: the tomato (200) and the drink (300).
		Do("tap store/close_btn");
		Assert.False(Shown("store"));
		Assert.Equal(2, home.totalUpgradabale_items);
	}

	[Fact]
	public void EachRowShowsItsLockItsPipsAndNextPriceOrUpgradedAndTheAffordableOnesAreCounted()
	{
		ReachHome();
		PlayerPrefs.SetInt("Total_Cash", 600);
		// Every machine key is zeroed first, so only the three counts set below are nonzero. The
		// sausage pan, fryer and drink machine have count 0.
		string[] machines = { "BurgerPlaceCount_first", "SausagePlaceCount_first", "TikkiPanCount_first", "TikkiPanUpgradeNo_first", "SauPanCount_first", "sasPanUpgradeNo_first", "FryCount_first", "fryMachineUpgradeNo_first", "DrinkMachineCount_first", "drinkMachineUpgradeNo_first" };
		foreach (string key in machines) PlayerPrefs.SetInt(key, 0);
		PlayerPrefs.SetInt("BurgerPlaceCount_first", 1);
		PlayerPrefs.SetInt("SausagePlaceCount_first", 2);
		PlayerPrefs.SetInt("TikkiPanCount_first", 3);
		// Food levels are burger 1, tikki 2, tomato and hotdog 0 and drink 3, the top level.
		PlayerPrefs.SetInt("burgerUpdateNo_first", 1);
		PlayerPrefs.SetInt("tikkiUpdateNo_first", 2);
		PlayerPrefs.SetInt("tomatoUpdateNo_first", 0);
		PlayerPrefs.SetInt("hotdogUpdateNo_first", 0);
		PlayerPrefs.SetInt("drinkUpdateNo_first", 3);
		OpenStore();

		// Locked: a topping's own buyBtn or the plain button carries the unlock price.
		string tomato = "store/food/items/3_tomato/";
		Assert.True(Shown(tomato + "lock") && Shown(tomato + "buyBtn"));
		Assert.False(Shown(tomato + "button") || Shown(tomato + "upgrade1") || Shown(tomato + "description"));
		Assert.Equal("200", Text(tomato + "buyBtn/amount"));
		// The hotdog, also at level 0, shows its lock with the plain button at 500 and its
		// description.
		string hotdog = "store/food/items/5_hotdog/";
		Assert.True(Shown(hotdog + "lock") && Shown(hotdog + "button") && Shown(hotdog + "description"));
		Assert.Equal("500", Text(hotdog + "button/amount"));

		// Levels 1 and 2: pips filled up to the level, the price of the next level.
		Assert.False(Shown("store/food/items/1_burger/lock"));
		// The burger at level 1 shows 600 next, with the first pip filled and the second empty.
		Assert.Equal("600", Text("store/food/items/1_burger/button/amount"));
		Assert.Equal("upgradeImg2", Sprite("store/food/items/1_burger/upgrade1"));
		Assert.Equal("upgradeImg1", Sprite("store/food/items/1_burger/upgrade2"));
		// The tikki at level 2 shows 800 next, with the third pip still empty.
		Assert.Equal("800", Text("store/food/items/2_tikki/button/amount"));
		Assert.Equal("upgradeImg2", Sprite("store/food/items/2_tikki/upgrade2"));
		Assert.Equal("upgradeImg1", Sprite("store/food/items/2_tikki/upgrade3"));

		// Level 3: "upgraded" in place of the button.
		Assert.True(Shown("store/food/items/9_drink/upgraded"));
		Assert.False(Shown("store/food/items/9_drink/button"));
		Assert.Equal("upgradeImg2", Sprite("store/food/items/9_drink/upgrade3"));

		string machine = "store/machine/items/";
		// The sausage pan at count 0 keeps its lock and shows 800. The burger place at 1 shows
		// 450, the sausage place at 2 shows 700, and the tikki pan at 3 shows upgraded.
		Assert.True(Find(machine + "5_sasPan/lock").activeSelf);
		Assert.Equal("800", Text(machine + "5_sasPan/button/amount"));
		Assert.Equal("450", Text(machine + "1_burgerPlace/button/amount"));
		Assert.Equal("700", Text(machine + "2_sausagePlace/button/amount"));
		Assert.True(Find(machine + "3_tikkiPan/upgraded").activeSelf);
		Assert.False(Find(machine + "3_tikkiPan/button").activeSelf);

		// 600 coins afford the burger (600) and the burger place (450), not the tikki (800) nor
		// the sausage place (700); locked and full rows are not counted.
		Assert.Equal(2, home.totalUpgradabale_items);

		// With 800 the tikki and the sausage place, both at level 2, count once each.
		PlayerPrefs.SetInt("Total_Cash", 800);
		Do("tap store/close_btn");
		Assert.Equal(4, home.totalUpgradabale_items);
	}

	[Fact]
	public void TooFewCoinsShowNotEnoughCoinsAndTurnToThePiggyTabChargingNothing()
	{
		ReachHome();
		PlayerPrefs.SetInt("Total_Cash", 100);
		OpenStore();
		// The burger's 600 against 100 coins brings the popup and the piggy tab, and leaves cash
		// and level as they were.
		Do("send store fooditems_btn store/food/items/1_burger/button");
		Assert.True(Logged("sound PromptPopUpSound"));
		string popup = "store/dialog/TextFlyZone(Clone)";
		Assert.Equal("Not enough Coins", Text(popup + "/Title"));
		// The popup starts at y −1250, is at 0 after 0.6 seconds, and is gone after 1.8 seconds in
		// all.
		Assert.Equal(-1250f, Find(popup).transform.localPosition.y);
		Wait(0.6f);
		Assert.Equal(0f, Find(popup).transform.localPosition.y);
		Assert.Equal(0f, X("store/piggy/items"));
		Assert.Equal("tab6", Sprite("store/tabs/piggy"));
		Assert.False(Shown("store/food"));
		Wait(1.2f);
		Assert.Null(Find(popup));
		Assert.Equal(100, PlayerPrefs.GetInt("Total_Cash"));
		Assert.Equal(1, PlayerPrefs.GetInt("burgerUpdateNo_first"));

		Do("send store machine_btn_fn store/tabs/machine");
		Wait(0.3f);
		// The burger place also costs more than 100, so the popup returns and the count stays 1.
		Do("send store machineitems_btn store/machine/items/1_burgerPlace/button");
		Wait(0.3f);
		Assert.NotNull(Find(popup));
		Assert.Equal(0f, X("store/piggy/items"));
		Assert.Equal(1, PlayerPrefs.GetInt("BurgerPlaceCount_first"));

		// A topping too dear only turns to the piggy tab, with no popup.
		Wait(1.5f);
		Do("send store food_btn_fn store/tabs/food");
		Wait(0.3f);
		// The tomato's 200 is more than the 100 coins.
		Do("send store buyTomato store/food/items/3_tomato/buyBtn");
		Wait(0.3f);
		Assert.Null(Find(popup));
		Assert.Equal(0f, X("store/piggy/items"));
		Assert.Equal(0, PlayerPrefs.GetInt("isTomatoBought"));
		Assert.Equal(100, PlayerPrefs.GetInt("Total_Cash"));
	}

	[Fact]
	public void TheFryersFirstPurchaseUnlocksBothItsRowsAndLaterOnlyRaisesTheFryer()
	{
		ReachHome();
		PlayerPrefs.SetInt("Total_Cash", 2000);
		// Fryer count and upgrade level both at 0 leave both fryer rows locked.
		PlayerPrefs.SetInt("FryCount_first", 0);
		PlayerPrefs.SetInt("fryMachineUpgradeNo_first", 0);
		PlayerPrefs.SetString("newItemString", "#FryCount_first");
		OpenStore();
		Do("send store machine_btn_fn store/tabs/machine");
		Wait(0.3f);
		string fryer = "store/machine/items/7_fryer/", speed = "store/machine/items/8_fryerSpeed/";
		Assert.True(Shown(fryer + "lock") && Shown(speed + "lock"));

		// The first buy costs 1000: 2000 − 1000 = 1000. It sets both FryCount_first and
		// fryMachineUpgradeNo_first to 1 and unlocks both rows, with next prices 1000 and 1200.
		Do("send store machineitems_btn store/machine/items/7_fryer/button");
		Assert.Equal(1000, PlayerPrefs.GetInt("Total_Cash"));
		Assert.Equal(1, PlayerPrefs.GetInt("FryCount_first"));
		Assert.Equal(1, PlayerPrefs.GetInt("fryMachineUpgradeNo_first"));
		Assert.Equal("", PlayerPrefs.GetString("newItemString"));
		Assert.False(Shown(fryer + "lock"));
		Assert.Equal("upgradeImg2", Sprite(fryer + "upgrade1"));
		Assert.Equal("1000", Text(fryer + "button/amount"));
		Assert.False(Shown(speed + "lock"));
		Assert.Equal("upgradeImg2", Sprite(speed + "upgrade1"));
		Assert.Equal("1200", Text(speed + "button/amount"));

		// The second buy takes the last 1000. Only the count rises, to 2; the speed level stays 1
		// and the next price is 2000.
		Do("send store machineitems_btn store/machine/items/7_fryer/button");
		Assert.Equal(0, PlayerPrefs.GetInt("Total_Cash"));
		Assert.Equal(2, PlayerPrefs.GetInt("FryCount_first"));
		Assert.Equal(1, PlayerPrefs.GetInt("fryMachineUpgradeNo_first"));
		Assert.Equal("2000", Text(fryer + "button/amount"));
	}

	[Fact]
	public void TooFewGemsForABoosterShowNotEnoughGemsAndThePiggyTab()
	{
		OpenStore();
		// Gems are at the default 50. The doubler costs more than that, so the gems and its count
		// of 3 are unchanged.
		Assert.Equal(50, PlayerPrefs.GetInt("Total_Gem"));
		Do("send store boosterCommon");
		Wait(0.3f);
		Do("send store buyBooster_btn store/booster/items/2_doubler/button");
		Assert.Equal("Not enough Gems", Text("store/dialog/TextFlyZone(Clone)/Title"));
		Wait(0.3f);
		Assert.Equal(0f, X("store/piggy/items"));
		Assert.False(Shown("store/booster"));
		Assert.Equal(50, PlayerPrefs.GetInt("Total_Gem"));
		Assert.Equal(3, PlayerPrefs.GetInt("boosterCount2"));
		Assert.Equal("3", Text("store/booster/items/2_doubler/value"));
	}

	[Fact]
	public void PacksShowTheirPricesAndATapAsksBillingWhichCreditsNothing()
	{
		OpenStore();
		Do("send store piggy_btn_fn store/tabs/piggy");
		Wait(0.3f);
		Assert.Equal("$ 0.99", Text("store/piggy/items/1_pack1/button/price"));
		Assert.Equal("Rs 7900", Text("store/piggy/items/12_gem6/button/price"));
		// Each pack tap logs a purchaseProduct line that credits nothing, leaving cash at 1000 and
		// gems at 50.
		Do("send store piggyitems_btn store/piggy/items/3_pack3/button", "send store piggyitems_btn store/piggy/items/7_gem1/button");
		Wait(0.5f);
		Assert.True(Logged("GoogleIAB.purchaseProduct " + Pack + "pack3: not paid, nothing credited"));
		Assert.True(Logged("GoogleIAB.purchaseProduct " + Pack + "gem1: not paid, nothing credited"));
		Assert.Equal(1000, PlayerPrefs.GetInt("Total_Cash"));
		Assert.Equal(50, PlayerPrefs.GetInt("Total_Gem"));

		Do("tap store/close_btn");
		StartLevel(1);
		Assert.False(Shown("UI Root/InAppPanel"));
		// In a level, the packs open in InAppPanel. crossBtn hides it and leaves the panel's store
		// Animator in its Close state.
		Do("send \"UI Root\" openInApp");
		Assert.True(Shown("UI Root/InAppPanel"));
		Do("send \"UI Root/InAppPanel\" piggyitems_btn \"UI Root/InAppPanel/store/5_pack5/button\"");
		Assert.True(Logged("GoogleIAB.purchaseProduct " + Pack + "pack5: not paid, nothing credited"));
		Do("send \"UI Root/InAppPanel\" crossBtn");
		Assert.False(Shown("UI Root/InAppPanel"));
		Assert.Equal("Close", Get<Animator>("UI Root/InAppPanel/store").state);
		Assert.Equal(1000, PlayerPrefs.GetInt("Total_Cash"));
	}

	[Fact]
	public void ARecordedPurchaseIsCreditedOnceAndTheStoreLabelsRefresh()
	{
		OpenStore();
		// Writing ProductID records a bought pack. Within 0.1 seconds pack1 adds 2500 coins (1000
		// → 3500), the key is deleted, the label refreshes and isOnceUpdateValue is false again.
		PlayerPrefs.SetString("ProductID", Pack + "pack1");
		Wait(0.1f);
		Assert.Equal(3500, PlayerPrefs.GetInt("Total_Cash"));
		Assert.False(PlayerPrefs.HasKey("ProductID"));
		Assert.Equal("3500", Text("store/coins"));
		Assert.False(StoreManagerScript.isOnceUpdateValue);

		// gem2 adds 600 gems (50 → 650) and leaves the cash alone.
		PlayerPrefs.SetString("ProductID", Pack + "gem2");
		Wait(0.5f);
		Assert.Equal(650, PlayerPrefs.GetInt("Total_Gem"));
		Assert.Equal("650", Text("store/gems"));
		Assert.Equal(3500, PlayerPrefs.GetInt("Total_Cash"));
		Assert.Equal(1, Consumed("pack1"));
		Assert.Equal(1, Consumed("gem2"));
	}

	[Fact]
	public void APendingRecordIsCreditedNextUnlessItRepeatsThePurchaseJustCredited()
	{
		OpenStore();
		PlayerPrefs.SetString("ProductID_22", Pack + "pack2");
		PlayerPrefs.SetString("ProductID_33", Pack + "pack3");
		// ProductID repeats pack2 from ProductID_22, yet pack2 is credited and consumed once: 1000
		// + 6000 for pack2 + 15000 for pack3 = 22000.
		PlayerPrefs.SetString("ProductID", Pack + "pack2");
		Wait(0.2f);
		Assert.False(PlayerPrefs.HasKey("ProductID_22"));
		Assert.False(PlayerPrefs.HasKey("ProductID_33"));
		Assert.False(PlayerPrefs.HasKey("ProductID"));
		Assert.Equal(1000 + 6000 + 15000, PlayerPrefs.GetInt("Total_Cash"));
		Assert.Equal(1, Consumed("pack2"));
		Assert.Equal(1, Consumed("pack3"));
		Assert.Equal("22000", Text("store/coins"));
	}
}
