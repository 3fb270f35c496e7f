/*
 * Runs a store panel with four sliding sections: food upgrades, machine upgrades, in-app purchases
 * and boosters. Coins, gems, per-item levels and booster counts all live in PlayerPrefs. Each buy
 * handler reads the row number from the clicked button's parent name, checks the balance and
 * deducts the cost. It then raises the item's level and redraws only that row through
 * food_initialValue or machine_initialValue. Those redraws also add affordable upgrades to
 * home.totalUpgradabale_items, which OnEnable and OnDisable reset to zero before a full redraw.
 * Switching sections tweens each container's local X and deactivates the parents left off-screen
 * when their tween completes.
 */
using UnityEngine;

public class storeFirst_panel : MonoBehaviour {

	/// <summary>
	/// Child i of this container is drawn from fooditems_key[i] and row i of fooditems_price. Each
	/// row needs children named lock, button, button/amount, upgraded, upgrade1 to upgrade3 and
	/// description, plus an optional buyBtn/amount.
	/// </summary>
	public GameObject food_items;
	public GameObject machine_items;
	public GameObject piggy_items;
	public GameObject booster_items;

	public Sprite upgradeImg1;
	/// <summary>
	/// Sprite placed on each filled level pip in both lists.
	/// </summary>
	public Sprite upgradeImg2;
	public UILabel total_coin;
	public UILabel gems_label;
	/// <summary>
	/// Entry i shows PlayerPrefs "boosterCount" + (i + 1), so booster row 1 maps to entry 0.
	/// OnEnable writes three entries.
	/// </summary>
	public UILabel[] boostersText;

	/// <summary>
	/// The section switchers use indices 0 to 7, so this array needs at least eight sprites.
	/// ShopObjects needs four tabs.
	/// </summary>
	public Sprite[] ShopSprites;
	public GameObject[] ShopObjects;

	/// <summary>
	/// Prefab cloned for the "Not enough Coins/Gems" popup and placed under Panel_Dialog.
	/// </summary>
	public GameObject TextFlyZone;
	public GameObject Panel_Dialog;

	/// <summary>
	/// Filled in Start from StoreManagerScript.GooglePrice by the same index, so GooglePrice needs
	/// at least this many entries.
	/// </summary>
	public UILabel[] inAppBuyBtn;

	/// <summary>
	/// PlayerPrefs key for each food row, holding its level from 0 to 3, where 0 means locked.
	/// </summary>
	string[] fooditems_key   = {"burgerUpdateNo_first","tikkiUpdateNo_first","tomatoUpdateNo_first","lattuceUpdateNo_first","hotdogUpdateNo_first","sausageUpdateNo_first","ketchupUpdateNo_first","fryUpdateNo_first","drinkUpdateNo_first"};
   /// <summary>
   /// Column 0 is both the unlock price and the level 1 price, and column 1 is the level 2 price.
   /// For example, burger shows 600 while locked, 600 at level 1 and 800 at level 2. At level 3 the
   /// row shows "upgraded" instead of a price.
   /// </summary>
   int[,] fooditems_price   = {	{600,800},
									   {600,800},
									   {200,400},
									   {450,750},
									   {500,700},
									   {500,700},
									   {500,750},
									   {500,700},
									   {300,600} };

	 /// <summary>
	 /// Keys pair by index with machine_items children. machine_initialValue walks childCount, so
	 /// that container can hold at most ten rows.
	 /// </summary>
	 string[] machineitem_key = {"BurgerPlaceCount_first","SausagePlaceCount_first","TikkiPanCount_first","TikkiPanUpgradeNo_first","SauPanCount_first","sasPanUpgradeNo_first","FryCount_first","fryMachineUpgradeNo_first","DrinkMachineCount_first","drinkMachineUpgradeNo_first"};
	 /// <summary>
	 /// Priced the same way as fooditems_price: column 0 while locked or at level 1, column 1 at
	 /// level 2.
	 /// </summary>
	 int[,] machineitems_price   = {	{450,700},
												   {450,700},
												   {800,1200},
												   {900,1300},
												   {800,1200},
												   {900,1300},
												   {1000,2000},
												   {1200,2000},
												   {1200,1500},
												   {1200,1500}};

	/// <summary>
	/// Gem cost per booster row, indexed by the row number minus one.
	/// </summary>
	int[] boosterBuyAmount = {100,100,100};

	/// <summary>
	/// The counter is zeroed first because the redraw methods only ever increment it.
	/// CommonFoodFunction then reactivates every section and slides food into view, which overrides
	/// the SetActive(false) on machine_items.
	/// </summary>
	void OnEnable () {
        home.totalUpgradabale_items = 0;
		food_initialValue (0, fooditems_key.Length);
		machine_initialValue (0, machine_items.transform.childCount);
		machine_items.SetActive (false);
		food_items.SetActive (true);
		CommonFoodFunction ();
		total_coin.text = PlayerPrefs.GetInt ("Total_Cash").ToString ();
		gems_label.text = PlayerPrefs.GetInt ("Total_Gem").ToString ();
        Debug.Log("home.totalUpgradabale_items " + home.totalUpgradabale_items);

        for (int i = 0; i < 3; i++) {
			// Booster keys are one-based: "boosterCount1" to "boosterCount3".
			boostersText [i].text = PlayerPrefs.GetInt ("boosterCount" + (i + 1).ToString ()).ToString();
		}

	}

	void Start()
	{
		for (int i = 0; i < inAppBuyBtn.Length; i++)
        {
        inAppBuyBtn[i].text = StoreManagerScript.GooglePrice[i] + "";

     }
    }

	/// <summary>
	/// Redraws rows in the half-open range [initialValue, finalValue). A full refresh passes (0,
	/// length), and a purchase passes (i-1, i) to redraw only the bought row. Locked rows never add
	/// to the affordable count.
	/// </summary>
	void food_initialValue(int initialValue,int finalValue)
	{ 	for (int i = initialValue;i < finalValue; i++)
		{
            GameObject row = food_items.transform.GetChild (i).gameObject;
			if (PlayerPrefs.GetInt (fooditems_key[i]) == 0)
			{
				row.transform.Find("lock").gameObject.SetActive (true);
				row.transform.Find("button").gameObject.SetActive (false);
				row.transform.Find("upgraded").gameObject.SetActive (false);
				row.transform.Find("upgrade1").gameObject.SetActive (false);
				row.transform.Find("upgrade2").gameObject.SetActive (false);
				row.transform.Find("upgrade3").gameObject.SetActive (false);
                row.transform.Find ("description").gameObject.SetActive (false);
                // Rows that have a buyBtn use it as the unlock button and hide description. Rows
                // without one reuse "button" and description for unlocking.
                if (row.transform.Find("buyBtn") != null)
                {
                    row.transform.Find("buyBtn").gameObject.SetActive(true);
                    row.transform.Find("buyBtn/amount").GetComponent<UILabel>().text = fooditems_price[i, 0].ToString();
                }
                else
                {
                    row.transform.Find("button").gameObject.SetActive(true);
                    row.transform.Find("description").gameObject.SetActive(true);
                    row.transform.Find ("button/amount").GetComponent<UILabel> ().text = fooditems_price [i, 0].ToString ();
                }

			}
			else
			{
				row.transform.Find("lock").gameObject.SetActive (false);
				row.transform.Find("button").gameObject.SetActive (true);
				// Start from the level 1 price. The loop below overwrites it with the price for
				// the current level, or hides the button at level 3.
				row.transform.Find("button/amount").GetComponent<UILabel> ().text = fooditems_price[i,0].ToString ();
				row.transform.Find("upgraded").gameObject.SetActive (false);
				row.transform.Find("upgrade1").gameObject.SetActive (true);
				row.transform.Find("upgrade2").gameObject.SetActive (true);
				row.transform.Find("upgrade3").gameObject.SetActive (true);
				row.transform.Find("description").gameObject.SetActive (true);
                if (row.transform.Find("buyBtn") != null) {
                    row.transform.Find("buyBtn").gameObject.SetActive(false);
                }

					// Fills pips 1 through the level with upgradeImg2. Pips above the level keep
					// whatever sprite they already carry.
					for (int j = 1; j <= PlayerPrefs.GetInt (fooditems_key [i]); j++)
					{
						if (j <= PlayerPrefs.GetInt (fooditems_key [i])) {
							row.transform.Find("upgrade" + j.ToString()).GetComponent<UI2DSprite> ().sprite2D = upgradeImg2;
							
						}
						if(PlayerPrefs.GetInt (fooditems_key [i]) >=3 ){
							row.transform.Find("button").gameObject.SetActive (false);
							row.transform.Find("upgraded").gameObject.SetActive (true);
						}
						else
						{
							// The index is level minus one. For example, tomato at level 2 reads
							// fooditems_price[2,1] = 400.
							row.transform.Find("button/amount").GetComponent<UILabel> ().text =  fooditems_price [i, PlayerPrefs.GetInt (fooditems_key [i]) - 1].ToString ();

							// Counts upgrades the player can currently afford, once a row (at its last
							// pip). The value is read elsewhere through home.totalUpgradabale_items.
							if(j == PlayerPrefs.GetInt (fooditems_key [i]) && fooditems_price [i, PlayerPrefs.GetInt (fooditems_key [i]) - 1] <= PlayerPrefs.GetInt ("Total_Cash"))
							{
								home.totalUpgradabale_items++;
							}
						}
					
				}
			}

		

		}
	}

	/// <summary>
	/// Same drawing as food_initialValue but with no buyBtn variant. A locked row shows "button"
	/// with column 0 as its unlock price and leaves description as it was.
	/// </summary>
	void machine_initialValue(int initialValue, int finalValue)
	{
        for (int i = initialValue; i < finalValue; i++)
        {
            GameObject row = machine_items.transform.GetChild (i).gameObject;
			if (PlayerPrefs.GetInt (machineitem_key[i]) == 0)
			{
				row.transform.Find("lock").gameObject.SetActive (true);
				row.transform.Find("upgraded").gameObject.SetActive (false);
				row.transform.Find("upgrade1").gameObject.SetActive (false);
				row.transform.Find("upgrade2").gameObject.SetActive (false);
				row.transform.Find("upgrade3").gameObject.SetActive (false);
                row.transform.Find ("button").gameObject.SetActive (true);
				row.transform.Find("button/amount").GetComponent<UILabel> ().text =  machineitems_price[i,0].ToString();
			}
			else
			{
				row.transform.Find("lock").gameObject.SetActive (false);
				row.transform.Find("button").gameObject.SetActive (true);
				row.transform.Find("button/amount").GetComponent<UILabel> ().text =  machineitems_price[i,0].ToString();
				row.transform.Find("upgraded").gameObject.SetActive (false);
				row.transform.Find("upgrade1").gameObject.SetActive (true);
				row.transform.Find("upgrade2").gameObject.SetActive (true);
				row.transform.Find("upgrade3").gameObject.SetActive (true);
				row.transform.Find("description").gameObject.SetActive (true);
				  for (int j = 1; j <=  PlayerPrefs.GetInt (machineitem_key [i]); j++)
					{
						if(j <=  PlayerPrefs.GetInt (machineitem_key [i]))
						{
							row.transform.Find("upgrade"+j.ToString()).GetComponent<UI2DSprite>().sprite2D = upgradeImg2;
						}
						// Reaching level 3 swaps the buy button for the "upgraded" marker. This is
						// why the buy handlers can cap the level at 3.
						if(PlayerPrefs.GetInt (machineitem_key [i]) >=3 )
						{
							row.transform.Find("button").gameObject.SetActive (false);
							row.transform.Find("upgraded").gameObject.SetActive (true);
						}
						else
						{
							row.transform.Find("button/amount").GetComponent<UILabel> ().text =  machineitems_price [i, PlayerPrefs.GetInt (machineitem_key [i]) - 1].ToString ();

							if(j == PlayerPrefs.GetInt (machineitem_key [i]) && machineitems_price [i, PlayerPrefs.GetInt (machineitem_key [i]) - 1] <= PlayerPrefs.GetInt ("Total_Cash"))
							{
								home.totalUpgradabale_items++;
							}
						}
					
				}
			}
			
		}
	}

	/// <summary>
	/// The parent name must start with a one-based row number followed by '_'. For example,
	/// "3_tomato" gives i = 3, key index 2 and child 2. A name with no '_' makes IndexOf return -1,
	/// and Substring then throws.
	/// </summary>
	void fooditems_btn(GameObject button)
	{
		string rowName = button.transform.parent.name;
		int index = rowName.IndexOf ('_');
		rowName = rowName.Substring (0, index);
		int i = int.Parse (rowName);
		// The charge is the price last written to this row's label by food_initialValue, not a
		// value looked up in the table.
		int amount = int.Parse(button.transform.Find("amount").GetComponent<UILabel>().text);

		if (amount <= PlayerPrefs.GetInt ("Total_Cash")) {
			SoundManager.Static.FoodUpgradeSoundPlay();

			PlayerPrefs.SetInt ("Total_Cash", PlayerPrefs.GetInt ("Total_Cash") - amount);
			total_coin.text = PlayerPrefs.GetInt ("Total_Cash").ToString ();
			if (PlayerPrefs.GetInt (fooditems_key [i-1]) < 3) {
						PlayerPrefs.SetInt (fooditems_key [i-1], PlayerPrefs.GetInt (fooditems_key [i-1]) + 1);
			}
			// Redraws only this row, which refreshes its pips, next price and the affordable
			// count.
			food_initialValue(i-1,i);
		}
		else
        {
        Debug.Log("not enough coins");
        // Assigning transform.parent keeps world scale, so localScale is reset to one after
        // reparenting. StoreCommon then switches to the in-app purchase section.
        GameObject popup = Instantiate(TextFlyZone, new Vector3(0, -1250, 0), Quaternion.identity);
        popup.transform.parent = Panel_Dialog.transform;
        popup.transform.localScale = Vector3.one;
        popup.GetComponent<PopupAchievement>().ShowPopup("Not enough Coins", 0.5f, 0.5f);
        SoundManager.Static.PromptPopUpSoundPlay();
        StoreCommon();
    }
                button.GetComponent<Animation>().Play("btnClick");
	}

	/// <summary>
	/// Uses the same row-name parsing and label-price charging as fooditems_btn, but for machine
	/// keys. It also clears the bought key's "new item" marker.
	/// </summary>
	void machineitems_btn(GameObject button)
	{
		string rowName = button.transform.parent.name;
		int index = rowName.IndexOf ('_');
		rowName = rowName.Substring (0, index);
		int i = int.Parse (rowName);
		Debug.Log ("ii :" + i);
		int amount = int.Parse(button.transform.Find("amount").GetComponent<UILabel>().text);
		
		if (amount <= PlayerPrefs.GetInt ("Total_Cash")) {
      SoundManager.Static.FoodUpgradeSoundPlay();

			PlayerPrefs.SetInt ("Total_Cash", PlayerPrefs.GetInt ("Total_Cash") - amount);
			total_coin.text = PlayerPrefs.GetInt ("Total_Cash").ToString ();
			if (PlayerPrefs.GetInt (machineitem_key [i-1]) < 3) {
				PlayerPrefs.SetInt (machineitem_key [i-1], PlayerPrefs.GetInt (machineitem_key [i-1]) + 1);
			}

				// Buying the first level of machine 7 (FryCount_first) also sets key index 7
				// (fryMachineUpgradeNo_first) to 1. Both rows, children 6 and 7, are redrawn.
				if (i == 7 && PlayerPrefs.GetInt (machineitem_key [i-1]) == 1) {
								PlayerPrefs.SetInt (machineitem_key [i], 1);
								machine_initialValue (i-1, i + 1);
				
						} else {
							machine_initialValue (i-1, i);
						}
			
			// newItemString holds "#"-prefixed keys. Replace removes every occurrence of this
			// key's marker.
			if(PlayerPrefs.GetString("newItemString").Contains("#"+machineitem_key[i-1]))
			{
				PlayerPrefs.SetString("newItemString",PlayerPrefs.GetString("newItemString").Replace("#"+machineitem_key[i-1],string.Empty));
			}
		}

		else
    {
        Debug.Log("not enough coins");
        GameObject popup = Instantiate(TextFlyZone, new Vector3(0, -1250, 0), Quaternion.identity);
        popup.transform.parent = Panel_Dialog.transform;
        popup.transform.localScale = Vector3.one;
        popup.GetComponent<PopupAchievement>().ShowPopup("Not enough Coins", 0.5f, 0.5f);
        SoundManager.Static.PromptPopUpSoundPlay();
        StoreCommon();
		}
        button.GetComponent<Animation>().Play("btnClick");
    }

	/// <summary>
	/// Row i costs boosterBuyAmount[i-1] gems and increments "boosterCount" + i. The count is shown
	/// in the row's sibling "value" label, which is the same label OnEnable reaches through
	/// boostersText[i-1].
	/// </summary>
	void buyBooster_btn(GameObject button)
	{
		string rowName = button.transform.parent.name;
		int index = rowName.IndexOf ('_');
		rowName = rowName.Substring (0, index);
		int i = int.Parse (rowName);
		Debug.Log ("ii :" + i);
		if (boosterBuyAmount [i - 1] <= PlayerPrefs.GetInt ("Total_Gem")) {
				PlayerPrefs.SetInt("Total_Gem",PlayerPrefs.GetInt("Total_Gem")-boosterBuyAmount [i - 1]);
				gems_label.text=PlayerPrefs.GetInt("Total_Gem").ToString();
			  PlayerPrefs.SetInt ("boosterCount" + i.ToString (), PlayerPrefs.GetInt ("boosterCount" + i.ToString ()) + 1);
			  button.transform.parent.Find ("value").GetComponent<UILabel> ().text = PlayerPrefs.GetInt ("boosterCount" + i.ToString ()).ToString ();		

		} else {
				GameObject popup = Instantiate(TextFlyZone, new Vector3(0, -1250, 0), Quaternion.identity);
				 popup.transform.parent = Panel_Dialog.transform;
				 popup.transform.localScale = Vector3.one;
				 popup.GetComponent<PopupAchievement>().ShowPopup("Not enough Gems", 0.5f, 0.5f);
				 SoundManager.Static.PromptPopUpSoundPlay();
				 // Running short of gems also switches to the in-app purchase section.
				 StoreCommon();
		}
	}


	/// <summary>
	/// Starts a Google Play purchase for StoreManagerScript.ItemsData[i-1] and changes no balance
	/// here. The labels pick up new totals in Update once StoreManagerScript.isOnceUpdateValue is
	/// raised.
	/// </summary>
	void piggyitems_btn(GameObject gg)
	{
		string ii = gg.transform.parent.name;
		int index = ii.IndexOf ('_');
		ii = ii.Substring (0, index);
		int i = int.Parse (ii);
		Debug.Log ("ii :" + i);

		Prime31.GoogleIAB.purchaseProduct (StoreManagerScript.ItemsData [i-1], "payload that gets stored and returned"); 
	}

	/// <summary>
	/// Each of these wrappers passes buyFoodItem the flag key that marks the item as bought.
	/// </summary>
	void buyTomato(GameObject button)
	{
		buyFoodItem(button,"isTomatoBought");
	}

	void buylattuce(GameObject button)
	{
		buyFoodItem(button,"isLattuceBought");
	}
	void buyKetchup(GameObject button)
	{
		buyFoodItem(button,"isSauceBought");
	}

	void buyCupcake1(GameObject button)
	{
		buyFoodItem (button, "isCupcake1Bought");
	}

	void buyCupcake2(GameObject button)
	{
		buyFoodItem (button, "isCupcake2Bought");
	}

	/// <summary>
	/// Works like fooditems_btn, and also sets requiredKey to 1 and removes "#requiredKey" from
	/// newItemString. When coins run short it only switches to the in-app purchase section and
	/// shows no popup. The row index is parsed only after the balance check passes.
	/// </summary>
	void buyFoodItem(GameObject button,string requiredKey)
	{
		int amount = int.Parse(button.transform.Find("amount").GetComponent<UILabel>().text);
		
		if (amount <= PlayerPrefs.GetInt ("Total_Cash")) {
			
			SoundManager.Static.FoodUpgradeSoundPlay();
			
			PlayerPrefs.SetInt ("Total_Cash", PlayerPrefs.GetInt ("Total_Cash") - amount);
			total_coin.text = PlayerPrefs.GetInt ("Total_Cash").ToString ();
			string rowName = button.transform.parent.name;
			int index = rowName.IndexOf ('_');
			rowName = rowName.Substring (0, index);
			int i = int.Parse (rowName);

			if (PlayerPrefs.GetInt (fooditems_key [i-1]) < 3) {
				PlayerPrefs.SetInt (fooditems_key [i-1], PlayerPrefs.GetInt (fooditems_key [i-1]) + 1);
			}
			PlayerPrefs.SetInt(requiredKey,1);
			food_initialValue(i-1,i);
			if(PlayerPrefs.GetString("newItemString").Contains("#"+requiredKey))
			{
				PlayerPrefs.SetString("newItemString",PlayerPrefs.GetString("newItemString").Replace("#"+requiredKey,string.Empty));
			}
		}
		else
		{
			Debug.Log("Not enough coins");
			StoreCommon();
		}
	}

	/// <summary>
	/// Every container and its parent is activated first so all four can animate. Food moves to X 0
	/// and the others move to positive X. The completion callbacks then deactivate the parents left
	/// off-screen. setUseEstimatedTime(true) keeps the tweens running even when Time.timeScale is
	/// zero.
	/// </summary>
	void CommonFoodFunction()
	{
		food_items.transform.parent.gameObject.SetActive (true);
		food_items.SetActive (true);
		
		machine_items.transform.parent.gameObject.SetActive (true);
		machine_items.SetActive (true);
		
		piggy_items.transform.parent.gameObject.SetActive (true);
		piggy_items.SetActive (true);
		
		booster_items.transform.parent.gameObject.SetActive (true);
		booster_items.SetActive (true);
		// Tab sprites for the food section. Each switcher selects its own four sprites from
		// ShopSprites.
		ShopObjects [0].GetComponent<UI2DSprite> ().sprite2D = ShopSprites [1];
		ShopObjects [1].GetComponent<UI2DSprite> ().sprite2D = ShopSprites [2];
		ShopObjects [2].GetComponent<UI2DSprite> ().sprite2D = ShopSprites [4];
		ShopObjects [3].GetComponent<UI2DSprite> ().sprite2D = ShopSprites [6];
		LeanTween.moveLocalX (food_items.gameObject, 0, 0.15f).setOnComplete (() => {	
		}).setUseEstimatedTime(true)
			.setEase (LeanTweenType.easeInOutQuad);
		LeanTween.moveLocalX (machine_items.gameObject, 900, 0.15f).setOnComplete (() => {	
			machine_items.transform.parent.gameObject.SetActive (false);
			
		}).setUseEstimatedTime(true)
			.setEase (LeanTweenType.easeInOutQuad);
		LeanTween.moveLocalX (piggy_items.gameObject, 1800, 0.15f).setOnComplete (() => {	
			piggy_items.transform.parent.gameObject.SetActive (false);
			
		}).setUseEstimatedTime(true)
			.setEase (LeanTweenType.easeInOutQuad);
		LeanTween.moveLocalX (booster_items.gameObject, 1800, 0.15f).setOnComplete (() => {	
			booster_items.transform.parent.gameObject.SetActive (false);
		}).setUseEstimatedTime(true)
			.setEase (LeanTweenType.easeInOutQuad);
	}


	/// <summary>
	/// Button handler that shows the food section, plays the click sound and plays the button's
	/// "btnClick" animation.
	/// </summary>
	void food_btn_fn(GameObject button)
	{
		CommonFoodFunction ();

		SoundManager.Static.ButtonSoundPlay ();

        button.GetComponent<Animation>().Play("btnClick");

    }


	/// <summary>
	/// Slides food left to -900 and machines to 0, and pushes in-app purchases and boosters right.
	/// Only the off-screen sections are deactivated when their tweens finish.
	/// </summary>
	void machine_btn_fn(GameObject button)
	{
		food_items.transform.parent.gameObject.SetActive (true);
		food_items.SetActive (true);

		machine_items.transform.parent.gameObject.SetActive (true);
		machine_items.SetActive (true);

		piggy_items.transform.parent.gameObject.SetActive (true);
		piggy_items.SetActive (true);

		booster_items.transform.parent.gameObject.SetActive (true);
		booster_items.SetActive (true);

		ShopObjects [0].GetComponent<UI2DSprite> ().sprite2D = ShopSprites [0];
		ShopObjects [1].GetComponent<UI2DSprite> ().sprite2D = ShopSprites [3];
		ShopObjects [2].GetComponent<UI2DSprite> ().sprite2D = ShopSprites [4];
		ShopObjects [3].GetComponent<UI2DSprite> ().sprite2D = ShopSprites [6];

		LeanTween.moveLocalX (food_items.gameObject,-(900), 0.15f).setOnComplete (()=>{	food_items.transform.parent.gameObject.SetActive (false);			
				
		}).setUseEstimatedTime(true)
			.setEase(LeanTweenType.easeInOutQuad);
		
		LeanTween.moveLocalX (machine_items.gameObject, 0, 0.15f).setOnComplete (()=>{		
			
		}).setUseEstimatedTime(true)
		  .setEase(LeanTweenType.easeInOutQuad);
		
		LeanTween.moveLocalX (piggy_items.gameObject, 900, 0.15f).setOnComplete (()=>{
			
			piggy_items.transform.parent.gameObject.SetActive(false);
			
		}).setUseEstimatedTime(true)
			.setEase(LeanTweenType.easeInOutQuad);
		
		LeanTween.moveLocalX (booster_items.gameObject, 1800, 0.15f).setOnComplete (()=>{
			
			booster_items.transform.parent.gameObject.SetActive(false);
			
		}).setUseEstimatedTime(true)
			.setEase(LeanTweenType.easeInOutQuad);

		SoundManager.Static.ButtonSoundPlay ();
		button.GetComponent<Animation>().Play("btnClick");
	}
	/// <summary>
	/// Brings the in-app purchase section to X 0 and pushes the other three aside. The coin and gem
	/// shortfall branches call this to steer the player toward buying currency. It plays the button
	/// sound itself.
	/// </summary>
	void StoreCommon()
	{
		food_items.transform.parent.gameObject.SetActive (true);
		food_items.SetActive (true);
		
		machine_items.transform.parent.gameObject.SetActive (true);
		machine_items.SetActive (true);
		
		piggy_items.transform.parent.gameObject.SetActive (true);
		piggy_items.SetActive (true);
		
		booster_items.transform.parent.gameObject.SetActive (true);
		booster_items.SetActive (true);
		ShopObjects [0].GetComponent<UI2DSprite> ().sprite2D = ShopSprites [0];
		ShopObjects [1].GetComponent<UI2DSprite> ().sprite2D = ShopSprites [2];
		ShopObjects [2].GetComponent<UI2DSprite> ().sprite2D = ShopSprites [5];
		ShopObjects [3].GetComponent<UI2DSprite> ().sprite2D = ShopSprites [6];
		
		LeanTween.moveLocalX (food_items.gameObject, -(1800), 0.15f).setOnComplete (()=>{	food_items.transform.parent.gameObject.SetActive (false);
			
		}).setUseEstimatedTime(true)
			.setEase(LeanTweenType.easeInOutQuad);
		
		LeanTween.moveLocalX (machine_items.gameObject, -(900), 0.15f).setOnComplete (()=>{	machine_items.transform.parent.gameObject.SetActive (false);
			
		}).setUseEstimatedTime(true)
			.setEase(LeanTweenType.easeInOutQuad);
		
		LeanTween.moveLocalX (piggy_items.gameObject,0, 0.15f).setOnComplete (()=>{			
		}).setUseEstimatedTime(true)
			.setEase(LeanTweenType.easeInOutQuad);
		
		LeanTween.moveLocalX (booster_items.gameObject, 1800, 0.15f).setOnComplete (()=>{	booster_items.transform.parent.gameObject.SetActive(false);
		}).setUseEstimatedTime(true)
			.setEase(LeanTweenType.easeInOutQuad);

		SoundManager.Static.ButtonSoundPlay ();
	}

	/// <summary>
	/// Same as StoreCommon, but the booster section is brought to X 0 and piggy_items moves off to
	/// the right.
	/// </summary>
	void boosterCommon()
	{
		food_items.transform.parent.gameObject.SetActive (true);
		food_items.SetActive (true);
		
		machine_items.transform.parent.gameObject.SetActive (true);
		machine_items.SetActive (true);
		
		piggy_items.transform.parent.gameObject.SetActive (true);
		piggy_items.SetActive (true);
		
		booster_items.transform.parent.gameObject.SetActive (true);
		booster_items.SetActive (true);
		ShopObjects [0].GetComponent<UI2DSprite> ().sprite2D = ShopSprites [0];
		ShopObjects [1].GetComponent<UI2DSprite> ().sprite2D = ShopSprites [2];
		ShopObjects [2].GetComponent<UI2DSprite> ().sprite2D = ShopSprites [4];
		ShopObjects [3].GetComponent<UI2DSprite> ().sprite2D = ShopSprites [7];
		
		LeanTween.moveLocalX (food_items.gameObject, -(1800), 0.15f).setOnComplete (()=>{	food_items.transform.parent.gameObject.SetActive (false);
			
		}).setUseEstimatedTime(true)
			.setEase(LeanTweenType.easeInOutQuad);
		
		LeanTween.moveLocalX (machine_items.gameObject, -(900), 0.15f).setOnComplete (()=>{	machine_items.transform.parent.gameObject.SetActive (false);
			
		}).setUseEstimatedTime(true)
			.setEase(LeanTweenType.easeInOutQuad);
		
		LeanTween.moveLocalX (booster_items.gameObject,0, 0.15f).setOnComplete (()=>{			
		}).setUseEstimatedTime(true)
			.setEase(LeanTweenType.easeInOutQuad);
		
		LeanTween.moveLocalX (piggy_items.gameObject, 1800, 0.15f).setOnComplete (()=>{	piggy_items.transform.parent.gameObject.SetActive(false);
		}).setUseEstimatedTime(true)
			.setEase(LeanTweenType.easeInOutQuad);
		
		SoundManager.Static.ButtonSoundPlay ();
	}

	/// <summary>
	/// Tab handler for the in-app purchase section. StoreCommon already plays the sound, so only
	/// the click animation is added here.
	/// </summary>
	void piggy_btn_fn(GameObject button)
	{
		StoreCommon ();

		button.GetComponent<Animation>().Play("btnClick");

	}

	/// <summary>
	/// Repeats OnEnable's reset and full redraw, so home.totalUpgradabale_items reflects the
	/// purchases made while the store was open. The panel also reopens on the food section. The gem
	/// label is not refreshed here.
	/// </summary>
	private void OnDisable()
	{
        home.totalUpgradabale_items = 0;
        food_initialValue (0, fooditems_key.Length);
		machine_initialValue (0, machine_items.transform.childCount);
		machine_items.SetActive (false);
		food_items.SetActive (true);
		CommonFoodFunction ();
		total_coin.text = PlayerPrefs.GetInt ("Total_Cash").ToString ();

        Debug.Log("disable home.totalUpgradabale_items " + home.totalUpgradabale_items);

    }

	void Update()
	{

		// One-shot flag: clearing it here means each external purchase triggers a single label
		// refresh.
		if (StoreManagerScript.isOnceUpdateValue)
		{
			StoreManagerScript.isOnceUpdateValue=false;
			total_coin.text = PlayerPrefs.GetInt ("Total_Cash").ToString ();
			gems_label.text=PlayerPrefs.GetInt("Total_Gem").ToString();
		}
	}
}
