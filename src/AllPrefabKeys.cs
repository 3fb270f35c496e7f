/*
 * Seeds Unity's persistent PlayerPrefs store with first-run defaults when this component starts.
 * Each key is written only when HasKey reports it absent, so values saved in earlier sessions are
 * never overwritten and only missing keys are filled in. The defaults cover the player name,
 * tutorial flags, best score, cash and gems, per-item upgrade levels, station counts with making
 * and burn times, purchase flags, cupcake stocks, audio toggles, lives and boosters.
 */
using UnityEngine;


public class AllPrefabKeys : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if(!PlayerPrefs.HasKey("PlayerName")) 
		{
			PlayerPrefs.SetString ("PlayerName","");
		}
		
		if(!PlayerPrefs.HasKey("isTuotialActive")) 
		{
			// The four tutorial flags default to true through PlayerPrefsX.SetBool, while their
			// presence is still tested with PlayerPrefs.HasKey on the same key name.
			PlayerPrefsX.SetBool ("isTuotialActive",true);
		}
		if(!PlayerPrefs.HasKey("isBoostTutActive")) 
		{
			PlayerPrefsX.SetBool ("isBoostTutActive",true);
		}
		if(!PlayerPrefs.HasKey("isPuddingTutActive")) 
		{
			PlayerPrefsX.SetBool ("isPuddingTutActive",true);
		}
		if(!PlayerPrefs.HasKey("isPuddingHomeTutActive")) 
		{
			PlayerPrefsX.SetBool ("isPuddingHomeTutActive",true);
		}
		
		
		if(!PlayerPrefs.HasKey("highestScore")) 
		{
			PlayerPrefs.SetInt("highestScore",0);
		}
		
		if(!PlayerPrefs.HasKey("Total_Cash")) 
		{
			// A fresh install starts with 1000 cash and 50 gems.
			PlayerPrefs.SetInt("Total_Cash",1000);
		}
		if(!PlayerPrefs.HasKey("Total_Gem")) 
		{
			PlayerPrefs.SetInt("Total_Gem",50);
		}
		
		
		
		if(!PlayerPrefs.HasKey("TotalKey")) 
		{
			PlayerPrefs.SetInt("TotalKey",0);
		}
		
		if(!PlayerPrefs.HasKey("burgerUpdateNo_first")) 
		{
			// Burger, tikki and drink start at upgrade level 1; every other item here starts at 0.
			PlayerPrefs.SetInt("burgerUpdateNo_first", 1);
		}
		if(!PlayerPrefs.HasKey("tikkiUpdateNo_first")) 
		{
			PlayerPrefs.SetInt("tikkiUpdateNo_first", 1);
		}
		if(!PlayerPrefs.HasKey("tomatoUpdateNo_first")) 
		{
			PlayerPrefs.SetInt("tomatoUpdateNo_first", 0);
		}
		if(!PlayerPrefs.HasKey("lattuceUpdateNo_first")) 
		{
			PlayerPrefs.SetInt("lattuceUpdateNo_first", 0);
		}
		
		if(!PlayerPrefs.HasKey("hotdogUpdateNo_first")) 
		{
			PlayerPrefs.SetInt("hotdogUpdateNo_first", 0);
		}
		if(!PlayerPrefs.HasKey("sausageUpdateNo_first")) 
		{
			PlayerPrefs.SetInt("sausageUpdateNo_first", 0);
		}
		if(!PlayerPrefs.HasKey("ketchupUpdateNo_first")) 
		{
			PlayerPrefs.SetInt("ketchupUpdateNo_first", 0);
		}
		
		if(!PlayerPrefs.HasKey("fryUpdateNo_first")) 
		{
			PlayerPrefs.SetInt("fryUpdateNo_first", 0);
		}
		
		if(!PlayerPrefs.HasKey("drinkUpdateNo_first")) 
		{
			PlayerPrefs.SetInt("drinkUpdateNo_first", 1);
		}
		
		if(!PlayerPrefs.HasKey("cupcake1UpdateNo_first")) 
		{
			PlayerPrefs.SetInt("cupcake1UpdateNo_first", 0);
		}		
		
		if(!PlayerPrefs.HasKey("cupcake2UpdateNo_first")) 
		{
			PlayerPrefs.SetInt("cupcake2UpdateNo_first", 0);
		}
		
		// On a first launch this log runs before the DrinkMachineCount_first default further down
		// is written, so GetInt returns its built-in default of 0 at that point.
		Debug.Log("DrinkMachineCount_first : "+PlayerPrefs.GetInt("DrinkMachineCount_first"));
		   if(!PlayerPrefs.HasKey("isDrinkAuto")) 
		{
			PlayerPrefsX.SetBool("isDrinkAuto",false);
		}
		
		
		
		
		
		if(!PlayerPrefs.HasKey("TikkiPanUpgradeNo_first")) 
		{
			// Tikki pan and drink machine upgrades start at 1, while sausage pan and fry machine
			// upgrades start at 0.
			PlayerPrefs.SetInt("TikkiPanUpgradeNo_first",1);
		}
		if(!PlayerPrefs.HasKey("sasPanUpgradeNo_first")) 
		{
			PlayerPrefs.SetInt("sasPanUpgradeNo_first",0);
		}
		if(!PlayerPrefs.HasKey("drinkMachineUpgradeNo_first")) 
		{
			PlayerPrefs.SetInt("drinkMachineUpgradeNo_first",1);
		}
		if(!PlayerPrefs.HasKey("fryMachineUpgradeNo_first")) 
		{
			PlayerPrefs.SetInt("fryMachineUpgradeNo_first",0);
		}
		
		
		
		
		if(!PlayerPrefs.HasKey("TikkiPanCount_first")) 
		{
			// Each station gets a starting count plus a making time of 10, and the pans also get a
			// burn time of 10; the tikki pan count starts at 1 and the sausage pan count at 0.
			PlayerPrefs.SetInt("TikkiPanCount_first",1);
		}
		if(!PlayerPrefs.HasKey("TikkiMakingTime_first")) 
		{
			PlayerPrefs.SetInt("TikkiMakingTime_first",10);
		}
		if(!PlayerPrefs.HasKey("TikkiBurnTime_first")) 
		{
			PlayerPrefs.SetInt("TikkiBurnTime_first",10);
		}
		
		
		if(!PlayerPrefs.HasKey("SauPanCount_first")) 
		{
			PlayerPrefs.SetInt("SauPanCount_first",0);
		}
		if(!PlayerPrefs.HasKey("SasMakingTime_first")) 
		{
			PlayerPrefs.SetInt("SasMakingTime_first",10);
		}
		if(!PlayerPrefs.HasKey("SasBurnTime_first")) 
		{
			PlayerPrefs.SetInt("SasBurnTime_first",10);
		}
		
		// One burger place is available from the start and no sausage place.
		if(!PlayerPrefs.HasKey("BurgerPlaceCount_first")) 
		{
			PlayerPrefs.SetInt("BurgerPlaceCount_first",1);
		}
		if(!PlayerPrefs.HasKey("SausagePlaceCount_first")) 
		{
			PlayerPrefs.SetInt("SausagePlaceCount_first",0);
		}
		
		
		if(!PlayerPrefs.HasKey("DrinkMachineCount_first")) 
		{
			PlayerPrefs.SetInt("DrinkMachineCount_first",1);
		}
		if(!PlayerPrefs.HasKey("DrinkMakingTime_first")) 
		{
			PlayerPrefs.SetInt("DrinkMakingTime_first",10);
		}
		
		
		if(!PlayerPrefs.HasKey("FryCount_first")) 
		{
			PlayerPrefs.SetInt("FryCount_first",0);
		}
		if(!PlayerPrefs.HasKey("FryMakingTime_first")) 
		{
			PlayerPrefs.SetInt("FryMakingTime_first",10);
		}
		
		
		if(!PlayerPrefs.HasKey("isTomatoBought")) 
		{
			// Purchase flags are stored as plain ints with 0 meaning not bought, not through
			// PlayerPrefsX.SetBool like the tutorial flags.
			PlayerPrefs.SetInt("isTomatoBought",0);
		}
		if(!PlayerPrefs.HasKey("isLattuceBought")) 
		{
			PlayerPrefs.SetInt("isLattuceBought",0);
		}
		if(!PlayerPrefs.HasKey("isSauceBought")) 
		{
			PlayerPrefs.SetInt("isSauceBought",0);
		}
		
		if(!PlayerPrefs.HasKey("isCupcake1Bought")) 
		{
			PlayerPrefs.SetInt("isCupcake1Bought",0);
		}
		if(!PlayerPrefs.HasKey("isCupcake2Bought")) 
		{
			PlayerPrefs.SetInt("isCupcake2Bought",0);
		}
		
		if(!PlayerPrefs.HasKey("cupcake1_count")) 
		{
			PlayerPrefs.SetInt("cupcake1_count",0);
		}		
		
		if(!PlayerPrefs.HasKey("cupcake1_count_Store")) 
		{
			// cupcake1_count starts at 0 but cupcake1_count_Store starts at 5, and cupcake2_count
			// starts at 10.
			PlayerPrefs.SetInt("cupcake1_count_Store",5);
		}
		if(!PlayerPrefs.HasKey("cupcake2_count"))
		{
			PlayerPrefs.SetInt("cupcake2_count",10);
		}
		
		if(!PlayerPrefs.HasKey("music_on")) 
		{
			// Audio toggles use 1 for on.
			PlayerPrefs.SetInt("music_on",1);
		}
		if(!PlayerPrefs.HasKey("sound_on"))
		{
			PlayerPrefs.SetInt("sound_on",1);
		}

		if(!PlayerPrefs.HasKey("newItemString")) 
		{
			PlayerPrefs.SetString("newItemString",string.Empty);
		}



		if (!PlayerPrefs.HasKey ("lifeCount")) {
			// A fresh install starts with 5 lives and pudding upgrade level 1.
			PlayerPrefs.SetInt ("lifeCount", 5);
		}

		if (!PlayerPrefs.HasKey ("PuddingUpgradeNo")) 
		{
			PlayerPrefs.SetInt("PuddingUpgradeNo", 1);  
		}

		// Builds the keys boosterCount1, boosterCount2 and boosterCount3 by appending i, and gives
		// each a default of 3.
		for(int i=1;i<=3;i++)
		{
		
			if(!PlayerPrefs.HasKey("boosterCount"+i.ToString())) 
			{
				PlayerPrefs.SetInt("boosterCount"+i.ToString(), 3);
			}
		}

	}
	

}
