// The host's part of Unity: the game's three scenes ("Engine", "home", "PlayMode") built in code,
// with the objects, components and references that the scripts look up, and the values that the
// inspector holds. No art: sprites and clips are named blank placeholders. Prefabs are kept out of
// the scene until the scripts instantiate them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds each scene in code. The helpers At and Add reuse a child or component that already
/// exists, so several calls on the same path make one object that collects their components; for
/// example, Label(puddingPanel, "yesBtn/Label") makes prompt/yesBtn, and a later Button on
/// "prompt/yesBtn" gives that same object its collider. The clicks table is shared with Host.Touch,
/// which runs an entry only after OnMouseUp on an object with an enabled collider.
/// </summary>
public static class Scenes
{
	/// <summary>Seconds the loading bar takes; its last event loads the next scene.</summary>
	public const float LoadingTime = 3f;

	/// <summary>What a tap on a plain NGUI button does (the inspector's wiring): show or hide a panel.</summary>
	public static readonly Dictionary<GameObject, Action> clicks = new Dictionary<GameObject, Action>();

	/// <summary>
	/// These names must match the strings passed to Application.LoadLevel. Host.Start calls this
	/// before it loads "Engine", so every builder is known before the first load.
	/// </summary>
	public static void Register()
	{
		PlayerLoop.Register("Engine", BuildEngine);
		PlayerLoop.Register("home", BuildHome);
		PlayerLoop.Register("PlayMode", BuildPlayMode);
	}

	// ---------- "Engine": the boot scene, kept across loads ----------

	static void BuildEngine()
	{
		GameObject engine = Go("Engine");
		Add<AudioSource>(engine);
		// Add returns the component, so loop can be set on the bgSound child's source in the same
		// statement.
		Add<AudioSource>(Go("bgSound", engine)).loop = true;
		GameObject loading = Off(Go("LoadingScreen", engine));
		Label(loading, "text");
		GameObject bar = Go("barbase", loading);
		// The loading bar's script is set to move on to "home". The two events below fire at the
		// start of the bar's animation and at LoadingTime, 3 seconds.
		bar.AddComponent<loadingScreenHandling>().nextLevel = "home";
		Animation barAnimation = bar.AddComponent<Animation>();
		barAnimation.events.Add(new AnimationEvent { time = 0f, functionName = "SoundPlayOnLoading" });
		barAnimation.events.Add(new AnimationEvent { time = LoadingTime, functionName = "hideLoading" });
		engine.AddComponent<Engine>().loadingScr = loading;
		SoundManager sound = engine.AddComponent<SoundManager>();
		// Reflection fills every public SoundManager field that holds clips, so a field added to
		// SoundManager is filled here without a change. A clip field named x gets a clip named
		// "x"; a clip-array field named x gets "x0" to "x4".
		foreach (FieldInfo f in typeof(SoundManager).GetFields())
		{
			if (f.FieldType == typeof(AudioClip)) f.SetValue(sound, new AudioClip(f.Name));
			// Five of each: one for each customer's CustomerIndex, and the five combo sounds.
			if (f.FieldType == typeof(AudioClip[])) f.SetValue(sound, Enumerable.Range(0, 5).Select(i => new AudioClip(f.Name + i)).ToArray());
		}
		engine.AddComponent<StoreManagerScript>();
		engine.AddComponent<Billing_New>();
		engine.AddComponent<AllPrefabKeys>();
	}

	// ---------- "home": level select, lives, pudding and the store ----------

	static void BuildHome()
	{
		// clicks is static and keyed by objects, so entries from the scene being left are removed
		// before new buttons are wired.
		clicks.Clear();
		Go("home").AddComponent<home>();
		GameObject levels = Go("levels");
		// Sixty buttons named "1" to "60". level_btn parses the tapped button's name as the level,
		// so these names must stay plain integers; "60" reads unlock index 59.
		for (int i = 1; i <= 60; i++) Button(levels, i.ToString());
		levels.AddComponent<levelScreen_first>();
		GameObject tutorial = Go("tutorial_panel");
		Off(Go("tut1", tutorial));
		Off(Go("tut2", tutorial));

		GameObject lifePanel = Go("life_panel");
		Prompt(lifePanel, "des", "des2", "time");
		// Makes prompt/yesBtn a button, then gives it an inactive child noCoin with its own
		// Animation.
		Off(Add<Animation>(At(Button(lifePanel, "prompt/yesBtn"), "noCoin")).gameObject);
		Button(lifePanel, "prompt/noBtn");
		GameObject life = Go("life");
		Label(life, "count");
		lifeHandling lives = life.AddComponent<lifeHandling>();
		lives.time_lbl = Label(life, "time");
		lives.life_panel = lifePanel;

		GameObject puddingPanel = Go("pudding_panel");
		// The label path "yesBtn/Label" already creates prompt/yesBtn; the Button call below
		// reuses it and adds the collider.
		Prompt(puddingPanel, "description2", "up_lvl", "value", "yesBtn/Label");
		Off(At(Button(puddingPanel, "prompt/yesBtn"), "tick"));
		Off(Add<Animation>(At(puddingPanel, "prompt/yesBtn/noCoin")).gameObject);
		Button(puddingPanel, "prompt/noBtn");
		GameObject collectPanel = Go("collectPudding_panel");
		Prompt(collectPanel, "description");
		Button(collectPanel, "prompt/yesBtn");
		Button(collectPanel, "prompt/noBtn");
		GameObject pudding = Go("pudding");
		// The collect button carries its own count label as a child.
		Label(Button(pudding, "collect"), "count");
		Off(Go("black_screen", pudding));
		PuddingHandling cupcakes = pudding.AddComponent<PuddingHandling>();
		cupcakes.time_lbl = Label(pudding, "time");
		cupcakes.pudding_panel = puddingPanel;
		cupcakes.collectPuddingPanel = collectPanel;

		// The store starts hidden; the two click entries below are its only wiring, showing it
		// from store_btn/icon and hiding it from close_btn.
		GameObject store = Off(Go("store"));
		GameObject storeButton = Button(Go("store_btn"), "icon");
		clicks[storeButton] = () => store.SetActive(true);
		clicks[Button(store, "close_btn")] = () => store.SetActive(false);
		storeFirst_panel shop = store.AddComponent<storeFirst_panel>();
		shop.total_coin = Label(store, "coins");
		shop.gems_label = Label(store, "gems");
		shop.Panel_Dialog = At(store, "dialog");
		shop.TextFlyZone = Popup();
		shop.upgradeImg1 = new Sprite("upgradeImg1");
		shop.upgradeImg2 = new Sprite("upgradeImg2");
		shop.ShopSprites = Sprites("tab", 8);
		// Four tab buttons, in the order food, machine, piggy, booster. The empty path puts the
		// UI2DSprite on the button itself.
		shop.ShopObjects = Array.ConvertAll(new[] { "food", "machine", "piggy", "booster" }, n => Ui(Button(store, "tabs/" + n), "").gameObject);
		shop.food_items = At(store, "food/items");
		foreach (string row in new[] { "1_burger", "2_tikki", "3_tomato", "4_lattuce", "5_hotdog", "6_sausage", "7_ketchup", "8_fry", "9_drink" })
		{
			GameObject r = UpgradeRow(shop.food_items, row);
			// Toppings are bought with their own button, which also marks them bought.
			if (row == "3_tomato" || row == "4_lattuce" || row == "7_ketchup") Label(Button(r, "buyBtn"), "amount");
		}
		shop.machine_items = At(store, "machine/items");
		foreach (string row in new[] { "1_burgerPlace", "2_sausagePlace", "3_tikkiPan", "4_tikkiPanSpeed", "5_sasPan", "6_sasPanSpeed", "7_fryer", "8_fryerSpeed", "9_drinkMachine", "10_drinkSpeed" })
		{
			UpgradeRow(shop.machine_items, row);
		}
		shop.piggy_items = At(store, "piggy/items");
		shop.inAppBuyBtn = Packs(shop.piggy_items);
		shop.booster_items = At(store, "booster/items");
		// Each booster row gets a button and a value label; only the value labels are kept, in the
		// order noBurn, doubler, instant.
		shop.boostersText = Array.ConvertAll(new[] { "1_noBurn", "2_doubler", "3_instant" }, n =>
		{
			Button(shop.booster_items, n + "/button");
			return Label(shop.booster_items, n + "/value");
		});
	}

	// A store row: locked, or pips and the next price, or "upgraded" at the top level.
	static GameObject UpgradeRow(GameObject items, string name)
	{
		GameObject row = Go(name, items);
		Go("lock", row);
		Label(Button(row, "button"), "amount");
		Go("upgraded", row);
		// Each of the three pips gets its own new sprite named "upgradeImg1", a separate object
		// from shop.upgradeImg1.
		for (int j = 1; j <= 3; j++) Ui(row, "upgrade" + j).sprite2D = new Sprite("upgradeImg1");
		Go("description", row);
		return row;
	}

	// The twelve in-app packs, "1_pack1" to "12_gem6", each with its price label.
	static UILabel[] Packs(GameObject items)
	{
		UILabel[] prices = new UILabel[12];
		for (int i = 0; i < 12; i++)
		{
			// The first six are packs, the rest gems: i = 0 gives "1_pack1/button", i = 5 gives
			// "6_pack6", i = 6 gives "7_gem1" and i = 11 gives "12_gem6". Each price label is the
			// child "price" of that button.
			prices[i] = Label(Button(items, (i + 1) + (i < 6 ? "_pack" + (i + 1) : "_gem" + (i - 5)) + "/button"), "price");
		}
		return prices;
	}

	// A panel's "prompt" with its Close animation and labels.
	static GameObject Prompt(GameObject panel, params string[] labels)
	{
		// At reuses an existing "prompt", so a panel can already hold children under it before
		// this runs. The labels are made relative to the prompt, not the panel.
		GameObject prompt = At(panel, "prompt");
		Add<Animator>(prompt);
		foreach (string label in labels) Label(prompt, label);
		return prompt;
	}

	// The "Not enough ..." popup.
	static GameObject Popup()
	{
		GameObject popup = Go("TextFlyZone");
		Label(popup, "Title");
		popup.AddComponent<PopupAchievement>();
		// Each call builds a new popup and hands it to PlayerLoop.Prefab, so the store and the
		// refill button each get their own.
		return PlayerLoop.Prefab(popup);
	}

	// ---------- "PlayMode": a level ----------

	static void BuildPlayMode()
	{
		// Clears the previous scene's click wiring, as BuildHome does.
		clicks.Clear();
		GameObject ui = Go("UI Root");
		GameUIHandling game = ui.AddComponent<GameUIHandling>();
		game.target_lbl = Label(ui, "hud/target");
		game.currentTarget_lbl = Label(ui, "hud/current");
		game.currentTime_lbl = Label(ui, "hud/time/label");
		game.time_icon = Add<Animation>(At(ui, "hud/time/icon")).gameObject;
		game.customer_lbl = Label(ui, "hud/customers");
		// coin_icon has to exist before the seats are built below, because each seat's flying coin
		// ends at its transform.
		game.coin_icon = Ui(ui, "hud/coin_icon").gameObject;
		foreach (string s in new[] { "likeimg", "dishImg", "dishBurn", "notTrash", "noleftCust" })
		{
			// GetField returns null for a name that is not a public field, and SetValue would then
			// throw, so each name must match a GameUIHandling field exactly.
			typeof(GameUIHandling).GetField(s).SetValue(game, new Sprite(s));
		}
		game.blackscreen = Go("blackscreen", ui);
		game.blackscreen2 = Go("blackscreen2", ui);
		game.comboBar = Off(Go("comboBar", ui));
		Label(game.comboBar, "comboCount");
		// The combo bar's children "1" to "5" all start inactive.
		for (int i = 1; i <= 5; i++) Off(Go(i.ToString(), game.comboBar));
		Ui(game.comboBar, "icon");
		game.comboUp = Off(Go("comboUp", ui));
		// comboUp1 to comboUp4, each inactive with its own Animation.
		for (int i = 1; i <= 4; i++) Off(Add<Animation>(At(game.comboUp, "comboUp" + i)).gameObject);

		game.target_panel = Go("target_panel", ui);
		GameObject target = Prompt(game.target_panel, "coin_lbl", "level_no");
		for (int i = 1; i <= 3; i++)
		{
			// Each target icon's tooltip is its child 0.
			Off(Go("tip", Ui(target, "target" + i + "_img").gameObject));
			Button(target, "target" + i + "_img");
			Label(target, "target" + i + "_img/tip/Lebel");
			// Each booster slot is a button that also carries an Animator, with a Label child.
			Add<Animator>(Button(target, "booster" + i));
			Label(target, "booster" + i + "/Label");
		}
		Button(target, "go_btn");

		game.levelOver_panel = Go("levelOver_panel", ui);
		GameObject over = At(game.levelOver_panel, "prompt_offline");
		// "failCondition1/level_no" creates failCondition1, which gets its UI2DSprite further
		// down.
		foreach (string l in new[] { "level_no", "earn_now_lbl", "total_earnings_lbl", "customer_served_lbl", "current_balance_lbl", "tip_lbl", "gems_now_lbl", "combo_amount", "combo_amount_lbl", "failCondition1/level_no", "failCondition1/Label" })
		{
			Label(over, l);
		}
		foreach (string b in new[] { "home_btn", "next_btn", "reload_btn" }) Button(over, b);
		// Each star's fill, star1/fill to star3/fill, starts inactive.
		for (int i = 1; i <= 3; i++) Off(At(over, "star" + i + "/fill"));
		Off(Go("level_failed", over));
		foreach (string g in new[] { "lvl_cmp", "target", "target1", "target2" }) Go(g, over);
		Ui(over, "failCondition1");
		Ui(over, "failCondition2");
		GameObject unlocked = Off(Go("open_item", over));
		// Children named after the levels 5, 20, 26, 40 and 43, each inactive.
		foreach (string level in new[] { "5", "20", "26", "40", "43" }) Off(Go(level, unlocked));
		// With its collider disabled, a tap on this bg is refused by Host.Touch and Show reports
		// it as locked, until a script enables the collider.
		Button(unlocked, "bg").GetComponent<BoxCollider>().enabled = false;

		game.paused_panel = Go("paused_panel", ui);
		Prompt(game.paused_panel, "target_lbl", "score_lbl");
		foreach (string b in new[] { "resume_btn", "home_btn", "restart_btn", "store_btn" }) Button(game.paused_panel, "prompt/" + b);
		game.confirmation_panel = Go("confirmation_panel", ui);
		Prompt(game.confirmation_panel);
		Button(game.confirmation_panel, "prompt/ok_btn");
		Button(game.confirmation_panel, "prompt/cancel_btn");
		game.lifeOut_panel = Go("lifeOut_panel", ui);
		Button(game.lifeOut_panel, "home_btn");

		// The tutorial's steps are the panel's children tut1 to tut20 in order: step N's button
		// opens child N, the next step.
		game.tutorialPanel = Off(Go("tutorial_panel", ui));
		// Steps tut1 to tut20, each inactive with a "btn" button child.
		for (int i = 1; i <= 20; i++) Button(Off(Go("tut" + i, game.tutorialPanel)), "btn");
		// Runs after the loop above, so At finds the existing tut18; only noti1 starts active.
		for (int i = 1; i <= 5; i++) Go("noti" + i, At(game.tutorialPanel, "tut18")).SetActive(i == 1);

		game.InAppPanel = Go("InAppPanel", ui);
		GameObject packs = At(game.InAppPanel, "store");
		Add<Animator>(packs);
		// The price labels Packs returns are not kept for this panel.
		Packs(packs);
		Button(game.InAppPanel, "crossBtn");
		InAppHandling inApp = game.InAppPanel.AddComponent<InAppHandling>();
		inApp.total_coin = Label(game.InAppPanel, "coins");
		inApp.inappHandling = game.InAppPanel;
		// The dialog at the UI root; the refill button below uses it as its Panel_Dialog.
		GameObject dialog = Go("dialog", ui);

		GameObject play = Go("PlayMode");
		GameObject camera = Go("Main Camera", play);
		// The camera sits at z = -10, behind the kitchen objects at z = 0, and carries the
		// MainCamera tag.
		camera.transform.position = new Vector3(0f, 0f, -10f);
		camera.tag = "MainCamera";
		Add<Camera>(camera);
		Go("runTimeData", play);
		GameObject timers = Go("ItemTimer", play);
		foreach (string t in new[] { "make1", "make2", "make3", "make11", "make22", "make33", "fryMake", "drinkMake" })
		{
			// Each timer is inactive, with a UI2DSprite on itself and one on its child "fill".
			Ui(Ui(Off(Go(t, timers)), "").gameObject, "fill");
		}
		GameObject burger = Plate("burger", "tikki", "tomato", "lattuce");
		GameObject sausage = Plate("sausage", "sas", "sauce");
		GameObject drink = Plate("drink", "fill_anim", "fill");
		Add<AudioSource>(At(drink, "fill_anim"));
		// Plate left every part inactive; only the drink's fill is turned back on, and the drink
		// is made not draggable.
		At(drink, "fill").SetActive(true);
		drink.GetComponent<itemsHandling>().isCanDrag = false;
		drink.GetComponent<itemsHandling>().drinkImg = Sprites("drinkImg", 3);
		GameObject fry = Plate("fry");
		GameObject tikki = Patty("tikki");
		GameObject sas = Patty("sas");

		DataEntry data = play.AddComponent<DataEntry>();
		game.DE = data;
		// Eight order prefabs. A name such as "burger+tikki" is a single object name, since Dish
		// passes it to Go and not At.
		data.allOrders = Array.ConvertAll(new[] { "burger+tikki", "burger+tikki+lattuce", "burger+tikki+tomato", "burger+tikki+tomato+lattuce", "drink", "fry", "sausage+sas", "sausage+sas+sauce" }, Dish);
		// Row places tikkiPan1 to tikkiPan3 at x = -4, -3 and -2, y = -3.
		data.tikkkiPan = Row(play, "tikkiPan", -4f, -3f);
		data.sasPan = Row(play, "sasPan", 2f, -3f);
		GameObject[] burgerPlaces = Row(play, "burgerPlace", -4f, -1f), sausagePlaces = Row(play, "sausagePlace", 2f, -1f);
		GameObject[] drinkPlaces = Row(play, "drinkPlace", 6f, 1.5f), fryPlaces = Row(play, "fryPlace", -8f, 1.5f);
		// The locks take the same positions as burgerPlace1 to burgerPlace3 and sausagePlace1 to
		// sausagePlace3.
		data.bugerLock = Row(play, "burgerLock", -4f, -1f);
		data.hotdogLock = Row(play, "hotdogLock", 2f, -1f);
		// Each station gets its three places and all six prefabs, so raw_data can spawn any of
		// them.
		data.tikkiRaw = Station(play, "raw_tikki", -6f, -3f, data.tikkkiPan, tikki, sas, burger, sausage, drink, fry);
		data.sasRaw = Station(play, "raw_sas", 6f, -3f, data.sasPan, tikki, sas, burger, sausage, drink, fry);
		data.burgerBun_table = Station(play, "burger_bun", -6f, -1f, burgerPlaces, tikki, sas, burger, sausage, drink, fry);
		data.hotdog_table = Station(play, "hotDog_bun", 6f, -1f, sausagePlaces, tikki, sas, burger, sausage, drink, fry);
		data.drinkMachine = new[] { Station(play, "drink_machine", 7f, 2.5f, drinkPlaces, tikki, sas, burger, sausage, drink, fry) };
		data.fryMachine = new[] { Station(play, "Fry_maker", -7f, 2.5f, fryPlaces, tikki, sas, burger, sausage, drink, fry) };
		// The fryer's fry_anim child is inactive and has its own AudioSource.
		Add<AudioSource>(Off(At(data.fryMachine[0], "fry_anim")));
		// Toppings sit at y = -2: tomato at x = -5, lattuce at -4, sauce at 4.
		data.topping = new[] { Topping(play, "tomato", -5f), Topping(play, "lattuce", -4f), Topping(play, "sauce", 4f) };
		foreach (string s in new[] { "redBar", "redBar_base", "greenBar", "greenBarBase" })
		{
			typeof(DataEntry).GetField(s).SetValue(data, new Sprite(s));
		}
		foreach (string s in new[] { "drinkMachineImg", "tikkiPan", "sausagePan", "tomatoSoup", "lettuce", "tomato", "drinkImg" })
		{
			// Sprites(s, 3) gives each field the three sprites s1, s2 and s3.
			typeof(DataEntry).GetField(s).SetValue(data, Sprites(s, 3));
		}

		GameObject bin = Go("Dustbin", play, 0f, -4f);
		Off(Go("open", bin));
		// The empty path makes the bin itself the button, with collider, Animation and
		// dustbinHandling; Art then gives it a sprite named "Dustbin".
		Button(bin, "").AddComponent<dustbinHandling>().dusbinClose = new Sprite("dusbinClose");
		Art(bin, "");

		GameObject shelf = Go("readyToServe", play, 0f, 0.5f);
		GameObject cupcake1 = Go("cupcake1", shelf), cupcake2 = Go("cupcake2", shelf, 1f, 0f);
		Add<MeshRenderer>(At(cupcake1, "count"));
		Add<TextMesh>(At(cupcake1, "count"));
		// The count text on the first shelf slot is drawn on sort layer 50.
		Add<TextLayer>(At(cupcake1, "count")).SortLayer = 50;
		// A separate root object, also named cupcake1, that becomes the cupcake prefab below; the
		// shelf's cupcake1 holds its place and refill button.
		GameObject cupcake = Art(Go("cupcake1"), "").gameObject;
		Add<BoxCollider>(cupcake);
		readyitemsHandling cake = cupcake.AddComponent<readyitemsHandling>();
		cake.isCanDrag = true;
		cake.pickUpLayer = 60;
		readyToServeHandling serve = shelf.AddComponent<readyToServeHandling>();
		serve.cupcake_place1 = Go("place", cupcake1);
		serve.cupcake_place2 = Go("place", cupcake2);
		// The prefab is taken from the root cupcake built above, after its collider and handler
		// are set.
		serve.cupcake1_p = PlayerLoop.Prefab(cupcake);
		// A shelf ornament the player can pick up and put back.
		Add<BoxCollider>(Art(cupcake2, "").gameObject);
		dragDrop ornament = cupcake2.AddComponent<dragDrop>();
		ornament.isCanDrag = true;
		ornament.pickUpLayer = 60;
		GameObject refill = Go("refill_btn_1", cupcake1, -1f, 0f);
		Add<BoxCollider>(refill);
		refil_cupcake refilling = refill.AddComponent<refil_cupcake>();
		// Each refill adds 250. The four digit objects show a number with NumberImage, where index
		// n holds the sprite for digit n.
		refilling.refilAmount = 250;
		refilling.Panel_Dialog = dialog;
		refilling.TextFlyZone = Popup();
		refilling.NumberImage = Enumerable.Range(0, 10).Select(i => new Sprite(i.ToString())).ToArray();
		refilling.NumberObject = Array.ConvertAll(new[] { "digit1", "digit2", "digit3", "digit4" }, n => Art(refill, n).gameObject);
		// The two shelf slots, not the prefab.
		data.cupcake = new[] { cupcake1, cupcake2 };

		// Two seats, each with its bill, the coin that flies from the bill to the coin counter,
		// the like and dish icons, and the tip label.
		GameObject[] seats = new GameObject[2], tips = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			// Seats sit at x = -2.5 and 2.5, y = 2.5.
			seats[i] = Go("seat" + (i + 1), play, i == 0 ? -2.5f : 2.5f, 2.5f);
			// The bill starts inactive; its collider and onBillClick make it tappable once shown.
			GameObject bill = Off(Go("bill_amount", seats[i]));
			Art(bill, "");
			Add<BoxCollider>(bill);
			bill.AddComponent<onBillClick>();
			// The coin flies from this seat's bill to the HUD's coin icon.
			anim_transfer coin = Off(Go("anim", seats[i])).AddComponent<anim_transfer>();
			coin.initial_pos = bill.transform;
			coin.final_pos = game.coin_icon.transform;
			Off(Add<Animation>(At(seats[i], "like/like")).gameObject);
			Off(Add<Animation>(At(seats[i], "like/dish")).gameObject);
			// The tip labels are children of UI Root, not of the seat, one for each seat.
			tips[i] = Off(Go("tip" + (i + 1), ui));
			Add<UILabel>(tips[i]);
			Add<Animation>(tips[i]);
		}
		CustomerGenration customers = Go("CustomerGeneration", play).AddComponent<CustomerGenration>();
		// Three customer prefabs with CustomerIndex 0, 1 and 2.
		customers.allCustomers = new[] { Customer(0), Customer(1), Customer(2) };
		customers.customer_place = seats;
		customers.tip_place = tips;

		GamePlayHandling hud = play.AddComponent<GamePlayHandling>();
		hud.pause_btn = Button(ui, "hud/pause_btn");
		hud.other_score = Go("other_score", At(ui, "hud"));
		// customer_data starts inactive; other_score is active.
		hud.customer_data = Off(Go("customer_data", At(ui, "hud")));

		// The tutorial's circles raise the station to tap above the overlay and lower the last one.
		FillCircle(game.tutorialPanel, "tut3", data.burgerBun_table, null);
		FillCircle(game.tutorialPanel, "tut4", data.tikkiRaw, data.burgerBun_table);
		FillCircle(game.tutorialPanel, "tut12", data.drinkMachine[0], data.tikkiRaw);
	}

	// Three objects in a row, name1 to name3, one unit apart.
	static GameObject[] Row(GameObject parent, string name, float x, float y)
	{
		GameObject[] row = new GameObject[3];
		// Example: x = -4 gives name1 at -4, name2 at -3 and name3 at -2, each with a sprite named
		// after itself.
		for (int i = 0; i < 3; i++) row[i] = Art(Go(name + (i + 1), parent, x + i, y), "").gameObject;
		return row;
	}

	// A kitchen station (raw_data) with its three places and every prefab it may put on them.
	static GameObject Station(GameObject parent, string name, float x, float y, GameObject[] places, GameObject tikki, GameObject sas, GameObject burger, GameObject sausage, GameObject drink, GameObject fry)
	{
		// The empty path makes the station itself the button; its bar child sits 0.6 below it.
		GameObject station = Button(Go(name, parent, x, y), "");
		Art(station, "");
		Go("bar", station, 0f, -0.6f);
		raw_data raw = station.AddComponent<raw_data>();
		raw.place1 = places[0];
		raw.place2 = places[1];
		raw.place3 = places[2];
		raw.tikki_p = tikki;
		raw.sas_p = sas;
		raw.burger_p = burger;
		raw.sausage_p = sausage;
		raw.drink_p = drink;
		raw.fry_p = fry;
		return station;
	}

	static GameObject Topping(GameObject parent, string name, float x)
	{
		GameObject topping = Button(Go(name, parent, x, -2f), "");
		Art(topping, "");
		topping.AddComponent<burgerToppings>();
		return topping;
	}

	// A dish the player serves (itemsHandling), with the parts that it may get.
	static GameObject Plate(string name, params string[] parts)
	{
		// The plate base draws at order 20 and its parts, all inactive, at 21 above it.
		GameObject plate = Button(Go(name), "");
		Art(plate, "", 20);
		foreach (string part in parts) Off(Art(plate, part, 21).gameObject);
		itemsHandling item = plate.AddComponent<itemsHandling>();
		item.isCanDrag = true;
		// Pick-up layer 40, as for patties; the cupcake and ornament use 60.
		item.pickUpLayer = 40;
		item.readyImg = new Sprite(name + "_ready");
		item.pickUpImg = new Sprite(name + "_pickUp");
		// Only the prefab is returned; the plate is kept out of the scene until a station
		// instantiates it.
		return PlayerLoop.Prefab(plate);
	}

	// A patty or sausage on the pan (tikkiSas_handling).
	static GameObject Patty(string name)
	{
		GameObject patty = Button(Go(name), "");
		Art(patty, "", 20);
		// Both smoke children start inactive, each with its own AudioSource.
		Add<AudioSource>(Off(Go("makingSmoke", patty)));
		Add<AudioSource>(Off(Go("burningSmoke", patty)));
		Go("bar", patty, 0f, -0.6f);
		tikkiSas_handling cooking = patty.AddComponent<tikkiSas_handling>();
		cooking.isCanDrag = false;
		cooking.pickUpLayer = 40;
		cooking.readyImg_new = new Sprite(name + "_ready");
		cooking.burnImg_new = new Sprite(name + "_burnt");
		return PlayerLoop.Prefab(patty);
	}

	// A dish in a customer's order, with the tick it gets when served.
	static GameObject Dish(string name)
	{
		GameObject dish = Go(name);
		Art(dish, "", 30);
		// The tick draws at 31 over the dish at 30 and starts inactive.
		Off(Art(dish, "tick", 31).gameObject);
		return PlayerLoop.Prefab(dish);
	}

	static GameObject Customer(int index)
	{
		// Off screen to the right, where customers come in from.
		GameObject customer = Go("customer" + (index + 1), null, 12f, 2.5f);
		Add<BoxCollider>(customer);
		GameObject order = Go("Order", customer, 0f, 1.5f);
		// The order bubble draws at 25, each smile's bg at 26 and the smile at 27 above it.
		Art(order, "", 25);
		for (int i = 1; i <= 3; i++)
		{
			Art(order, "smile" + i, 27);
			Art(order, "smile" + i + "/bg", 26);
		}
		Off(Go("like", order));
		Transform[] places = new Transform[3];
		// Three order places at x = -0.8, 0 and 0.8 under the bubble.
		for (int i = 0; i < 3; i++) places[i] = Go("place" + (i + 1), order, -0.8f + 0.8f * i, 0f).transform;
		GameObject body = Go("customer", customer);
		// Body parts draw at order 5 and the faces at 6.
		foreach (string part in new[] { "body", "eye1", "eye2", "mouth" }) Art(body, part, 5);
		GameObject faces = Go("expression", customer);
		for (int i = 1; i <= 3; i++) Art(faces, "exp" + i + "/face", 6);
		// Only exp1 starts visible.
		Off(At(faces, "exp2"));
		Off(At(faces, "exp3"));
		CustomerHandling handling = customer.AddComponent<CustomerHandling>();
		handling.OrderPrompt = order;
		// The bar sits 0.8 to the right of the customer.
		handling.bar = Go("bar", customer, 0.8f, 0f);
		handling.expression = faces;
		handling.order_place = places;
		handling.openEye = new Sprite("openEye");
		handling.closeEye = new Sprite("closeEye");
		handling.CustomerIndex = index;
		return PlayerLoop.Prefab(customer);
	}

	static void FillCircle(GameObject tutorial, string step, GameObject raise, GameObject lower)
	{
		fillCircle circle = Ui(tutorial, step + "/circle").gameObject.AddComponent<fillCircle>();
		circle.RawData = raise;
		circle.PreviousRawData = lower;
	}

	// ---------- building blocks ----------

	static GameObject Go(string name, GameObject parent = null, float x = 0f, float y = 0f)
	{
		GameObject go = new GameObject(name);
		// The parent is set before localPosition, so x and y are relative to the parent; a root
		// object gets them as its world position.
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, 0f);
		return go;
	}

	// The object at the path under root ("" is root itself), made with any missing on the way.
	static GameObject At(GameObject root, string path)
	{
		GameObject go = root;
		// Splitting on '/' with empty entries dropped makes "" return root and skips doubled
		// slashes. transform.Find looks only at direct children and returns the first with that
		// name.
		foreach (string part in path.Split('/', StringSplitOptions.RemoveEmptyEntries))
		{
			Transform child = go.transform.Find(part);
			go = child != null ? child.gameObject : Go(part, go);
		}
		return go;
	}

	static T Add<T>(GameObject go) where T : Component, new()
	{
		// Returning a component that is already there keeps repeated calls on one object, such as
		// Button then Label, from adding duplicates.
		T found = go.GetComponent<T>();
		return found != null ? found : go.AddComponent<T>();
	}

	static GameObject Off(GameObject go)
	{
		// Returns the same object so the call can be wrapped around Go, At or a component's
		// gameObject.
		go.SetActive(false);
		return go;
	}

	static UILabel Label(GameObject root, string path, string text = "")
	{
		UILabel label = Add<UILabel>(At(root, path));
		// The text is overwritten on every call, including one that reuses an existing label.
		label.text = text;
		return label;
	}

	static UI2DSprite Ui(GameObject root, string path) { return Add<UI2DSprite>(At(root, path)); }

	static SpriteRenderer Art(GameObject root, string path, int order = 10)
	{
		GameObject go = At(root, path);
		SpriteRenderer art = Add<SpriteRenderer>(go);
		// Each call resets the order (10 by default) and gives a new sprite named after the
		// object, so Art(bin, "") gives a sprite named "Dustbin".
		art.sortingOrder = order;
		art.sprite = new Sprite(go.name);
		return art;
	}

	// Something the player touches: a collider, and an Animation for the button's click.
	static GameObject Button(GameObject root, string path)
	{
		// At and Add make this safe to call on an object that is already a button or has children.
		GameObject button = At(root, path);
		Add<BoxCollider>(button);
		Add<Animation>(button);
		return button;
	}

	static Sprite[] Sprites(string name, int count)
	{
		Sprite[] sprites = new Sprite[count];
		// Names are numbered from 1: Sprites("tab", 8) gives tab1 to tab8.
		for (int i = 0; i < count; i++) sprites[i] = new Sprite(name + (i + 1));
		return sprites;
	}
}
