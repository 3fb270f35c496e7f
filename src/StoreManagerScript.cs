/*
 * Credits in-app purchases of cash and gem packs to running totals in PlayerPrefs and keeps the
 * display prices for those packs, using Prime31's GoogleIAB for Google Play billing. Start fills
 * parallel arrays of product IDs, credit amounts and prices, initializes billing and, three
 * seconds later, queries the inventory for the same twelve IDs. Purchases reach this class only
 * through PlayerPrefs: each frame Update looks for a "ProductID" key, and CheckResponse hands its
 * value to SetPurchaseID, which adds the pack's amount to "Total_Cash" or "Total_Gem" and consumes
 * the product. When no "ProductID" is pending, CheckPurchasedID moves one staged "ProductID_NN"
 * value into that key so a later frame credits it. Prices read from "PRICE_n" keys in the form
 * "price;sku" are re-indexed to follow the order of ItemsData.
 */
using System.Collections;
using UnityEngine;
using Prime31;

public class StoreManagerScript : MonoBehaviour
{
	public static bool isRemoveAds;
	/// <summary>
	/// ID currently being processed; CheckResponse loads it from "ProductID" and sets it to "N.A."
	/// after a credited purchase, so this starting value only lasts until the first purchase is
	/// handled.
	/// </summary>
	string PurchaseId = "NA";

	/// <summary>
	/// Product IDs by index: 0 to 5 are cash packs and 6 to 11 are gem packs. SetPurchaseID,
	/// GettingPriceFromGooglePlay and GetPurchasedProductIDPurchasedState all index into this, so
	/// order matters.
	/// </summary>
	public static string[] ItemsData;
	/// <summary>
	/// Amount credited for the product at the same index of ItemsData, for example index 0 adds
	/// 2500 cash and index 6 adds 100 gems.
	/// </summary>
	public static int[] ItemsPrice;

	
	public static int ActualCash;
	/// <summary>
	/// Set to true when a purchase is credited while the loaded scene is not "Engine"; nothing in
	/// this class sets it back to false.
	/// </summary>
	public static bool isOnceUpdateValue = false;

	
	/// <summary>
	/// Price per ItemsData index, rebuilt by GettingPriceFromGooglePlay and then shared with
	/// GooglePrice.
	/// </summary>
	string[] PriceIndex;
	/// <summary>
	/// Display prices, paired by index with GoogleItems until GettingPriceFromGooglePlay reorders
	/// them to follow ItemsData.
	/// </summary>
	public static string[] GooglePrice;
	string[] GoogleItems;

	void Start()
	{
		ItemsData = new string[12] { 
			"cooking.story.restaurant.tycoon.pack1",
			"cooking.story.restaurant.tycoon.pack2",
			"cooking.story.restaurant.tycoon.pack3",
			"cooking.story.restaurant.tycoon.pack4",
			"cooking.story.restaurant.tycoon.pack5",
			"cooking.story.restaurant.tycoon.pack6",
			"cooking.story.restaurant.tycoon.gem1",
			"cooking.story.restaurant.tycoon.gem2",
			"cooking.story.restaurant.tycoon.gem3",
			"cooking.story.restaurant.tycoon.gem4",
			"cooking.story.restaurant.tycoon.gem5",
			"cooking.story.restaurant.tycoon.gem6"
		}; 

		ItemsPrice = new int[12] { 
			2500,6000,15000,35000,90000,200000,
			100, 600, 1300, 3400, 7000, 14400
		}; 
		
		
		
		// Both arrays are sized from ItemsData, so they keep twelve slots while ItemsData has
		// twelve IDs.
		PriceIndex = new string[ItemsData.Length];
		
		GooglePrice = new string[ItemsData.Length];
		GoogleItems = new string[12] {
			"com.restaurant.tycoon.coinpack1",
			"com.restaurant.tycoon.coinpack2",
			"com.restaurant.tycoon.coinpack3",
			"com.restaurant.tycoon.coinpack4",
			"com.restaurant.tycoon.coinpack5",
			"com.restaurant.tycoon.coinpack6",
			"com.restaurant.tycoon.gempack1",
			"com.restaurant.tycoon.gempack2",
			"com.restaurant.tycoon.gempack3",
			"com.restaurant.tycoon.gempack4",
			"com.restaurant.tycoon.gempack5",
			"com.restaurant.tycoon.gempack6"
		};  
		
		// This literal array replaces the one allocated above, so GooglePrice starts with these
		// default strings until "PRICE_n" keys override them.
		GooglePrice = new string[12] { 
			"$ 0.99",
			"$ 1.99",
			"$ 2.99",
			"$ 3.99", 
			"$ 4.99", 
			"$ 7.99", 
			"Rs 79", 
			"Rs 399", 
			"Rs 799", 
			"Rs 1949",
			"Rs 3999", 
			"Rs 7900"
		};
		
		#region Initialize In_App
		
		string PUBLIC_KEY = "your public key from the Android developer portal here";
		// The second assignment replaces the first, so only this string is passed to
		// GoogleIAB.init.
		PUBLIC_KEY = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		GoogleIAB.init( PUBLIC_KEY );
		
		#endregion
		// Started by name, so the string must match the coroutine method name exactly.
		StartCoroutine ("WaitForInit");
	}
	
	/// <summary>
	/// Waits three seconds after Start before asking billing for the inventory, so the query does
	/// not run in the same frame as GoogleIAB.init.
	/// </summary>
	IEnumerator WaitForInit()
	{
		yield return new WaitForSeconds (3);
		
		// Same IDs in the same order as ItemsData but kept as a separate literal, so a change to
		// one list has to be copied to the other.
		var skus = new string[] { 
			"cooking.story.restaurant.tycoon.pack1",
			"cooking.story.restaurant.tycoon.pack2",
			"cooking.story.restaurant.tycoon.pack3",
			"cooking.story.restaurant.tycoon.pack4",
			"cooking.story.restaurant.tycoon.pack5",
			"cooking.story.restaurant.tycoon.pack6",
			"cooking.story.restaurant.tycoon.gem1",
			"cooking.story.restaurant.tycoon.gem2",
			"cooking.story.restaurant.tycoon.gem3",
			"cooking.story.restaurant.tycoon.gem4",
			"cooking.story.restaurant.tycoon.gem5",
			"cooking.story.restaurant.tycoon.gem6"
		};   
		GoogleIAB.queryInventory( skus );
	}

	/// <summary>
	/// Runs every frame. A pending "ProductID" is handled by CheckResponse; only when none is
	/// pending does Update call CheckPurchasedID, which may copy one staged ID into "ProductID" for
	/// CheckResponse to credit on the next frame.
	/// </summary>
	void Update()
	{
		if(!CheckResponse())
		{
			CheckResponse();
			// If the first call finds no staged key, or drops a staged ID equal to PurchaseId, the
			// second call looks at the next staged key in order.
			if(!CheckPurchasedID (PurchaseId))
			{
				CheckPurchasedID (PurchaseId);
			}
		}
	}

	/// <summary>
	/// Returns true whenever a "ProductID" key exists, credited or not. A recognized ID is
	/// credited, its key is deleted and a matching staged copy is cleared. An unrecognized ID stays
	/// in PlayerPrefs and keeps this method returning true, so Update does not reach the staged
	/// keys while it remains.
	/// </summary>
	bool CheckResponse()
	{
		if(PlayerPrefs.HasKey ("ProductID"))
		{
			PurchaseId = PlayerPrefs.GetString("ProductID");
			if(SetPurchaseID ())
			{
				Debug.Log ("hello..." + PurchaseId);
				// The key is deleted before CheckPurchasedID runs, because that call may write a
				// new "ProductID" value that must survive for the next frame.
				PlayerPrefs.DeleteKey ("ProductID");
				// Called with the ID that was just credited, so the first staged key holding that
				// same ID is deleted rather than copied back into "ProductID".
				CheckPurchasedID (PurchaseId);
				PurchaseId = "N.A.";
			}
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Matches PurchaseId against the twelve IDs in index order, either by equality or because
	/// PurchaseId contains the ID, so a longer string that embeds an ID also matches and the first
	/// match wins. Returns true on a match even if that pack was credited earlier, and false when
	/// nothing matches.
	/// </summary>
	bool SetPurchaseID()
	{
		// CASH CHEST
		if(PurchaseId == ItemsData[0] || PurchaseId.Contains(ItemsData[0]))  
		{
			// The per-pack key acts as a once-only guard: the pack is credited only while it is
			// absent, and nothing in this class deletes it, so a second purchase of the same pack
			// adds nothing here.
			if(!PlayerPrefs.HasKey ("1K"))
			{
				PlayerPrefs.SetInt ("1K", ItemsPrice[0]);
				// The guard holds the pack amount and is added to the total. For example, with
				// Total_Cash at 100, pack1 sets "1K" to 2500 and Total_Cash to 2600; GetInt
				// returns 0 for a missing total.
				PlayerPrefs.SetInt ("Total_Cash", PlayerPrefs.GetInt ("Total_Cash") + PlayerPrefs.GetInt ("1K"));
				GoogleIAB.consumeProduct(ItemsData[0]);
				// The flag is only raised outside the "Engine" scene.
				if(Application.loadedLevelName != "Engine")
				{
					isOnceUpdateValue = true;
				}
			}
			// Returning true even when the guard already exists lets CheckResponse delete
			// "ProductID", so an already credited ID is not handled again every frame.
			return true;
		}
		if(PurchaseId == ItemsData[1] || PurchaseId.Contains(ItemsData[1]))  
		{
			if(!PlayerPrefs.HasKey ("2K"))
			{
				PlayerPrefs.SetInt ("2K", ItemsPrice[1]);
				PlayerPrefs.SetInt ("Total_Cash", PlayerPrefs.GetInt ("Total_Cash") + PlayerPrefs.GetInt ("2K"));
				GoogleIAB.consumeProduct(ItemsData[1]);
				if(Application.loadedLevelName != "Engine")
				{
					isOnceUpdateValue = true;
				}
			}
			return true;
		}
		if(PurchaseId == ItemsData[2] || PurchaseId.Contains(ItemsData[2]))  
		{
			if(!PlayerPrefs.HasKey ("3K"))
			{
				PlayerPrefs.SetInt ("3K", ItemsPrice[2]);
				PlayerPrefs.SetInt ("Total_Cash", PlayerPrefs.GetInt ("Total_Cash") + PlayerPrefs.GetInt ("3K"));
				GoogleIAB.consumeProduct(ItemsData[2]);
				if(Application.loadedLevelName != "Engine")
				{
					isOnceUpdateValue = true;
				}
			}
			return true;
		}
		if(PurchaseId == ItemsData[3] || PurchaseId.Contains(ItemsData[3]))  
		{
			if(!PlayerPrefs.HasKey ("4K"))
			{
				PlayerPrefs.SetInt ("4K", ItemsPrice[3]);
				PlayerPrefs.SetInt ("Total_Cash", PlayerPrefs.GetInt ("Total_Cash") + PlayerPrefs.GetInt ("4K"));
				GoogleIAB.consumeProduct(ItemsData[3]);
				if(Application.loadedLevelName != "Engine")
				{
					isOnceUpdateValue = true;
				}
			}
			return true;
		}
		if(PurchaseId == ItemsData[4] || PurchaseId.Contains(ItemsData[4]))  
		{
			if(!PlayerPrefs.HasKey ("20K"))
			{
				PlayerPrefs.SetInt ("20K", ItemsPrice[4]);
				PlayerPrefs.SetInt ("Total_Cash", PlayerPrefs.GetInt ("Total_Cash") + PlayerPrefs.GetInt ("20K"));
				GoogleIAB.consumeProduct(ItemsData[4]);
				if(Application.loadedLevelName != "Engine")
				{
					isOnceUpdateValue = true;
				}
			}
			return true;
		}
		if(PurchaseId == ItemsData[5] || PurchaseId.Contains(ItemsData[5]))  
		{
			if(!PlayerPrefs.HasKey ("50K"))
			{
				PlayerPrefs.SetInt ("50K", ItemsPrice[5]);
				PlayerPrefs.SetInt ("Total_Cash", PlayerPrefs.GetInt ("Total_Cash") + PlayerPrefs.GetInt ("50K"));
				GoogleIAB.consumeProduct(ItemsData[5]);
				if(Application.loadedLevelName != "Engine")
				{
					isOnceUpdateValue = true;
				}
			}
			return true;
		}
		
		// GEM
		if(PurchaseId == ItemsData[6] || PurchaseId.Contains(ItemsData[6]))  
		{
			if(!PlayerPrefs.HasKey ("1G"))
			{
				PlayerPrefs.SetInt ("1G", ItemsPrice[6]);
				PlayerPrefs.SetInt ("Total_Gem", PlayerPrefs.GetInt ("Total_Gem") + PlayerPrefs.GetInt ("1G"));
				GoogleIAB.consumeProduct(ItemsData[6]);
				if(Application.loadedLevelName != "Engine")
				{
					isOnceUpdateValue = true;
				}
			}
			return true;
		}
		if(PurchaseId == ItemsData[7] || PurchaseId.Contains(ItemsData[7]))  
		{
			if(!PlayerPrefs.HasKey ("2G"))
			{
				PlayerPrefs.SetInt ("2G", ItemsPrice[7]);
				PlayerPrefs.SetInt ("Total_Gem", PlayerPrefs.GetInt ("Total_Gem") + PlayerPrefs.GetInt ("2G"));
				GoogleIAB.consumeProduct(ItemsData[7]);
				if(Application.loadedLevelName != "Engine")
				{
					isOnceUpdateValue = true;
				}
			}
			return true;
		}
		if(PurchaseId == ItemsData[8] || PurchaseId.Contains(ItemsData[8]))  
		{
			if(!PlayerPrefs.HasKey ("3G"))
			{
				PlayerPrefs.SetInt ("3G", ItemsPrice[8]);
				PlayerPrefs.SetInt ("Total_Gem", PlayerPrefs.GetInt ("Total_Gem") + PlayerPrefs.GetInt ("3G"));
				GoogleIAB.consumeProduct(ItemsData[8]);
				if(Application.loadedLevelName != "Engine")
				{
					isOnceUpdateValue = true;
				}
			}
			return true;
		}
		if(PurchaseId == ItemsData[9] || PurchaseId.Contains(ItemsData[9]))  
		{
			if(!PlayerPrefs.HasKey ("4G"))
			{
				PlayerPrefs.SetInt ("4G", ItemsPrice[9]);
				PlayerPrefs.SetInt ("Total_Gem", PlayerPrefs.GetInt ("Total_Gem") + PlayerPrefs.GetInt ("4G"));
				GoogleIAB.consumeProduct(ItemsData[9]);
				if(Application.loadedLevelName != "Engine")
				{
					isOnceUpdateValue = true;
				}
			}
			return true;
		}
		if(PurchaseId == ItemsData[10] || PurchaseId.Contains(ItemsData[10]))  
		{
			if(!PlayerPrefs.HasKey ("5G"))
			{
				PlayerPrefs.SetInt ("5G", ItemsPrice[10]);
				PlayerPrefs.SetInt ("Total_Gem", PlayerPrefs.GetInt ("Total_Gem") + PlayerPrefs.GetInt ("5G"));
				GoogleIAB.consumeProduct(ItemsData[10]);
				if(Application.loadedLevelName != "Engine")
				{
					isOnceUpdateValue = true;
				}
			}
			return true;
		}
		if(PurchaseId == ItemsData[11] || PurchaseId.Contains(ItemsData[11]))  
		{
			if(!PlayerPrefs.HasKey ("6G"))
			{
				PlayerPrefs.SetInt ("6G", ItemsPrice[11]);
				PlayerPrefs.SetInt ("Total_Gem", PlayerPrefs.GetInt ("Total_Gem") + PlayerPrefs.GetInt ("6G"));
				GoogleIAB.consumeProduct(ItemsData[11]);
				if(Application.loadedLevelName != "Engine")
				{
					isOnceUpdateValue = true;
				}
			}
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// Checks the twenty staged keys in fixed order (_11 to _99, _111 to _999, _1111, _2222) and
	/// handles only the first one present. If its value equals PID, the key is deleted and false is
	/// returned. Otherwise the value is copied into "ProductID", the staged key is deleted and true
	/// is returned. Returns false when no staged key exists.
	/// </summary>
	bool CheckPurchasedID(string PID)
	{
		if(PlayerPrefs.HasKey("ProductID_11"))
		{
			// Equals requires an exact match, so this branch is taken only when the staged value
			// is identical to PID.
			if(PID.Contains(PlayerPrefs.GetString("ProductID_11")) && PID.Equals(PlayerPrefs.GetString("ProductID_11")))
			{
				PlayerPrefs.DeleteKey("ProductID_11");
				return false;
			}
			// The staged value becomes the pending "ProductID", which CheckResponse picks up and
			// credits on a later frame.
			PlayerPrefs.SetString("ProductID", PlayerPrefs.GetString("ProductID_11"));
			PlayerPrefs.DeleteKey("ProductID_11");
			return true;
		}
		if(PlayerPrefs.HasKey("ProductID_22"))
		{
			if(PID.Contains(PlayerPrefs.GetString("ProductID_22")) && PID.Equals(PlayerPrefs.GetString("ProductID_22")))
			{
				PlayerPrefs.DeleteKey("ProductID_22");
				return false;
			}
			PlayerPrefs.SetString("ProductID", PlayerPrefs.GetString("ProductID_22"));
			PlayerPrefs.DeleteKey("ProductID_22");
			return true;
		}
		if(PlayerPrefs.HasKey("ProductID_33"))
		{
			if(PID.Contains(PlayerPrefs.GetString("ProductID_33")) && PID.Equals(PlayerPrefs.GetString("ProductID_33")))
			{
				PlayerPrefs.DeleteKey("ProductID_33");
				return false;
			}
			PlayerPrefs.SetString("ProductID", PlayerPrefs.GetString("ProductID_33"));
			PlayerPrefs.DeleteKey("ProductID_33");
			return true;
		}
		if(PlayerPrefs.HasKey("ProductID_44"))
		{
			if(PID.Contains(PlayerPrefs.GetString("ProductID_44")) && PID.Equals(PlayerPrefs.GetString("ProductID_44")))
			{
				PlayerPrefs.DeleteKey("ProductID_44");
				return false;
			}
			PlayerPrefs.SetString("ProductID", PlayerPrefs.GetString("ProductID_44"));
			PlayerPrefs.DeleteKey("ProductID_44");
			return true;
		}
		if(PlayerPrefs.HasKey("ProductID_55"))
		{
			if(PID.Contains(PlayerPrefs.GetString("ProductID_55")) && PID.Equals(PlayerPrefs.GetString("ProductID_55")))
			{
				PlayerPrefs.DeleteKey("ProductID_55");
				return false;
			}
			PlayerPrefs.SetString("ProductID", PlayerPrefs.GetString("ProductID_55"));
			PlayerPrefs.DeleteKey("ProductID_55");
			return true;
		}
		if(PlayerPrefs.HasKey("ProductID_66"))
		{
			if(PID.Contains(PlayerPrefs.GetString("ProductID_66")) && PID.Equals(PlayerPrefs.GetString("ProductID_66")))
			{
				PlayerPrefs.DeleteKey("ProductID_66");
				return false;
			}
			PlayerPrefs.SetString("ProductID", PlayerPrefs.GetString("ProductID_66"));
			PlayerPrefs.DeleteKey("ProductID_66");
			return true;
		}
		if(PlayerPrefs.HasKey("ProductID_77"))
		{
			if(PID.Contains(PlayerPrefs.GetString("ProductID_77")) && PID.Equals(PlayerPrefs.GetString("ProductID_77")))
			{
				PlayerPrefs.DeleteKey("ProductID_77");
				return false;
			}
			PlayerPrefs.SetString("ProductID", PlayerPrefs.GetString("ProductID_77"));
			PlayerPrefs.DeleteKey("ProductID_77");
			return true;
		}
		if(PlayerPrefs.HasKey("ProductID_88"))
		{
			if(PID.Contains(PlayerPrefs.GetString("ProductID_88")) && PID.Equals(PlayerPrefs.GetString("ProductID_88")))
			{
				PlayerPrefs.DeleteKey("ProductID_88");
				return false;
			}
			PlayerPrefs.SetString("ProductID", PlayerPrefs.GetString("ProductID_88"));
			PlayerPrefs.DeleteKey("ProductID_88");
			return true;
		}
		if(PlayerPrefs.HasKey("ProductID_99"))
		{
			if(PID.Contains(PlayerPrefs.GetString("ProductID_99")) && PID.Equals(PlayerPrefs.GetString("ProductID_99")))
			{
				PlayerPrefs.DeleteKey("ProductID_99");
				return false;
			}
			PlayerPrefs.SetString("ProductID", PlayerPrefs.GetString("ProductID_99"));
			PlayerPrefs.DeleteKey("ProductID_99");
			return true;
		}
		
		if(PlayerPrefs.HasKey("ProductID_111"))
		{
			if(PID.Contains(PlayerPrefs.GetString("ProductID_111")) && PID.Equals(PlayerPrefs.GetString("ProductID_111")))
			{
				PlayerPrefs.DeleteKey("ProductID_111");
				return false;
			}
			PlayerPrefs.SetString("ProductID", PlayerPrefs.GetString("ProductID_111"));
			PlayerPrefs.DeleteKey("ProductID_111");
			return true;
		}
		if(PlayerPrefs.HasKey("ProductID_222"))
		{
			if(PID.Contains(PlayerPrefs.GetString("ProductID_222")) && PID.Equals(PlayerPrefs.GetString("ProductID_222")))
			{
				PlayerPrefs.DeleteKey("ProductID_222");
				return false;
			}
			PlayerPrefs.SetString("ProductID", PlayerPrefs.GetString("ProductID_222"));
			PlayerPrefs.DeleteKey("ProductID_222");
			return true;
		}
		if(PlayerPrefs.HasKey("ProductID_333"))
		{
			if(PID.Contains(PlayerPrefs.GetString("ProductID_333")) && PID.Equals(PlayerPrefs.GetString("ProductID_333")))
			{
				PlayerPrefs.DeleteKey("ProductID_333");
				return false;
			}
			PlayerPrefs.SetString("ProductID", PlayerPrefs.GetString("ProductID_333"));
			PlayerPrefs.DeleteKey("ProductID_333");
			return true;
		}
		if(PlayerPrefs.HasKey("ProductID_444"))
		{
			if(PID.Contains(PlayerPrefs.GetString("ProductID_444")) && PID.Equals(PlayerPrefs.GetString("ProductID_444")))
			{
				PlayerPrefs.DeleteKey("ProductID_444");
				return false;
			}
			PlayerPrefs.SetString("ProductID", PlayerPrefs.GetString("ProductID_444"));
			PlayerPrefs.DeleteKey("ProductID_444");
			return true;
		}
		if(PlayerPrefs.HasKey("ProductID_555"))
		{
			if(PID.Contains(PlayerPrefs.GetString("ProductID_555")) && PID.Equals(PlayerPrefs.GetString("ProductID_555")))
			{
				PlayerPrefs.DeleteKey("ProductID_555");
				return false;
			}
			PlayerPrefs.SetString("ProductID", PlayerPrefs.GetString("ProductID_555"));
			PlayerPrefs.DeleteKey("ProductID_555");
			return true;
		}
		if(PlayerPrefs.HasKey("ProductID_666"))
		{
			if(PID.Contains(PlayerPrefs.GetString("ProductID_666")) && PID.Equals(PlayerPrefs.GetString("ProductID_666")))
			{
				PlayerPrefs.DeleteKey("ProductID_666");
				return false;
			}
			PlayerPrefs.SetString("ProductID", PlayerPrefs.GetString("ProductID_666"));
			PlayerPrefs.DeleteKey("ProductID_666");
			return true;
		}
		if(PlayerPrefs.HasKey("ProductID_777"))
		{
			if(PID.Contains(PlayerPrefs.GetString("ProductID_777")) && PID.Equals(PlayerPrefs.GetString("ProductID_777")))
			{
				PlayerPrefs.DeleteKey("ProductID_777");
				return false;
			}
			PlayerPrefs.SetString("ProductID", PlayerPrefs.GetString("ProductID_777"));
			PlayerPrefs.DeleteKey("ProductID_777");
			return true;
		}
		if(PlayerPrefs.HasKey("ProductID_888"))
		{
			if(PID.Contains(PlayerPrefs.GetString("ProductID_888")) && PID.Equals(PlayerPrefs.GetString("ProductID_888")))
			{
				PlayerPrefs.DeleteKey("ProductID_888");
				return false;
			}
			PlayerPrefs.SetString("ProductID", PlayerPrefs.GetString("ProductID_888"));
			PlayerPrefs.DeleteKey("ProductID_888");
			return true;
		}
		if(PlayerPrefs.HasKey("ProductID_999"))
		{
			if(PID.Contains(PlayerPrefs.GetString("ProductID_999")) && PID.Equals(PlayerPrefs.GetString("ProductID_999")))
			{
				PlayerPrefs.DeleteKey("ProductID_999");
				return false;
			}
			PlayerPrefs.SetString("ProductID", PlayerPrefs.GetString("ProductID_999"));
			PlayerPrefs.DeleteKey("ProductID_999");
			return true;
		}
		
		if(PlayerPrefs.HasKey("ProductID_1111"))
		{
			if(PID.Contains(PlayerPrefs.GetString("ProductID_1111")) && PID.Equals(PlayerPrefs.GetString("ProductID_1111")))
			{
				PlayerPrefs.DeleteKey("ProductID_1111");
				return false;
			}
			PlayerPrefs.SetString("ProductID", PlayerPrefs.GetString("ProductID_1111"));
			PlayerPrefs.DeleteKey("ProductID_1111");
			return true;
		}
		if(PlayerPrefs.HasKey("ProductID_2222"))
		{
			if(PID.Contains(PlayerPrefs.GetString("ProductID_2222")) && PID.Equals(PlayerPrefs.GetString("ProductID_2222")))
			{
				PlayerPrefs.DeleteKey("ProductID_2222");
				return false;
			}
			PlayerPrefs.SetString("ProductID", PlayerPrefs.GetString("ProductID_2222"));
			PlayerPrefs.DeleteKey("ProductID_2222");
			return true;
		}
		// Reached only when none of the twenty staged keys exists.
		return false;
	}
	
	/// <summary>
	/// Records state 0 under a PlayerPrefs key named by the product ID itself;
	/// GetPurchasedProductIDPurchasedState treats 0 as not purchased.
	/// </summary>
	public void SetSkusProductIDPurchasedState(string PRODUCTID)
	{
		PlayerPrefs.SetInt(PRODUCTID.ToString(),0);
	}
	
	/// <summary>
	/// Writes 1 if a state key already existed and 2 if it did not;
	/// GetPurchasedProductIDPurchasedState treats both values as purchased.
	/// </summary>
	public void SetPurchasedProductIDPurchasedState(string PRODUCTID)
	{
		if(PlayerPrefs.HasKey(PRODUCTID.ToString()))
			PlayerPrefs.SetInt(PRODUCTID.ToString(),1); 
		else
			PlayerPrefs.SetInt(PRODUCTID.ToString(),2); 
	}
	
	/// <summary>
	/// Stores pc in val_pc, refreshes the price arrays, and returns pc unchanged.
	/// </summary>
	int PurchaseCount(int pc)
	{
		val_pc = pc;
		GettingPriceFromGooglePlay ();
		return pc;
	}
	int val_pc;
	
	/// <summary>
	/// Overrides default prices with stored "PRICE_n" values, then rebuilds PriceIndex so slot k
	/// holds the price of ItemsData[k] and points GooglePrice at it.
	/// </summary>
	void GettingPriceFromGooglePlay()
	{
		for(int i = 0; i < GooglePrice.Length; i++)
		{
			// Keys are numbered from 1, so "PRICE_1" fills slot 0 and "PRICE_12" fills slot 11.
			if(PlayerPrefs.HasKey("PRICE_" + (i+1).ToString()))
			{
				string googlePrice = PlayerPrefs.GetString("PRICE_" + (i+1).ToString());
				string[] priceSplit = googlePrice.Split (';');
				// Only a value that splits into exactly two parts, such as "0.99;sku", is used;
				// anything else leaves that slot's default price and ID.
				if(priceSplit.Length == 2)
				{
					GooglePrice[i] = priceSplit[0];
					GoogleItems[i] = priceSplit[1];
				}
			}
		}
		
		// For each ItemsData entry this scans every GoogleItems entry, and the last one that is
		// equal to or contained in the ID sets the price. A slot with no match keeps its earlier
		// PriceIndex value, which is null on the first run. The inner loop is bounded by
		// ItemsData.Length, so GoogleItems must have at least as many entries.
		for(int k = 0; k < ItemsData.Length; k++)
		{
			for(int m = 0; m < ItemsData.Length; m++)
			{
				if(ItemsData[k] == GoogleItems[m] || ItemsData[k].Contains(GoogleItems[m]))
				{
					PriceIndex[k] = GooglePrice[m];
				}
			}
		}
		// Array assignment copies the reference, so after this GooglePrice and PriceIndex are the
		// same array, and later calls write "PRICE_n" values into PriceIndex too.
		GooglePrice = PriceIndex;
	}
	
	/// <summary>
	/// Checks the stored purchase state of the six cash packs only (indices 0 to 5). For a state of
	/// 1 or 2, the pack is credited once through the same guard keys and consumption SetPurchaseID
	/// uses, without setting isOnceUpdateValue.
	/// </summary>
	void GetPurchasedProductIDPurchasedState()
	{
		// PLAYER CASH -----------------------------------------------------
		
		if(PlayerPrefs.HasKey(ItemsData[0].ToString()))
		{
			if (PlayerPrefs.GetInt(ItemsData[0].ToString()) == 1 || PlayerPrefs.GetInt(ItemsData[0].ToString()) == 2)
			{
				// SUCCESSFULLY PURCHASED
				if(!PlayerPrefs.HasKey ("1K"))
				{
					PlayerPrefs.SetInt ("1K", ItemsPrice[0]);
					PlayerPrefs.SetInt ("Total_Cash", PlayerPrefs.GetInt ("Total_Cash") + PlayerPrefs.GetInt ("1K"));
					GoogleIAB.consumeProduct(ItemsData[0]);
				}
			}
			else
			{
				// CANCELLED ...VALUE 0      
			}
			// The state is reset to 0 whether or not anything was credited, so each recorded
			// purchase is checked at most once per write of its state.
			PlayerPrefs.SetInt(ItemsData[0].ToString(),0);
		}
		if(PlayerPrefs.HasKey(ItemsData[1].ToString()))
		{
			if (PlayerPrefs.GetInt(ItemsData[1].ToString()) == 1 || PlayerPrefs.GetInt(ItemsData[1].ToString()) == 2)
			{
				// SUCCESSFULLY PURCHASED
				if(!PlayerPrefs.HasKey ("2K"))
				{
					PlayerPrefs.SetInt ("2K", ItemsPrice[1]);
					PlayerPrefs.SetInt ("Total_Cash", PlayerPrefs.GetInt ("Total_Cash") + PlayerPrefs.GetInt ("2K"));
					GoogleIAB.consumeProduct(ItemsData[1]);
				}
			}
			else
			{
				// CANCELLED ...VALUE 0      
			}
			PlayerPrefs.SetInt(ItemsData[1].ToString(),0);
		}
		if(PlayerPrefs.HasKey(ItemsData[2].ToString()))
		{
			if (PlayerPrefs.GetInt(ItemsData[2].ToString()) == 1 || PlayerPrefs.GetInt(ItemsData[2].ToString()) == 2)
			{
				// SUCCESSFULLY PURCHASED
				if(!PlayerPrefs.HasKey ("3K"))
				{
					PlayerPrefs.SetInt ("3K", ItemsPrice[2]);
					PlayerPrefs.SetInt ("Total_Cash", PlayerPrefs.GetInt ("Total_Cash") + PlayerPrefs.GetInt ("3K"));
					GoogleIAB.consumeProduct(ItemsData[2]);
				}
			}
			else
			{
				// CANCELLED ...VALUE 0      
			}
			PlayerPrefs.SetInt(ItemsData[2].ToString(),0);
		}
		if(PlayerPrefs.HasKey(ItemsData[3].ToString()))
		{
			if (PlayerPrefs.GetInt(ItemsData[3].ToString()) == 1 || PlayerPrefs.GetInt(ItemsData[3].ToString()) == 2)
			{
				// SUCCESSFULLY PURCHASED
				if(!PlayerPrefs.HasKey ("4K"))
				{
					PlayerPrefs.SetInt ("4K", ItemsPrice[3]);
					PlayerPrefs.SetInt ("Total_Cash", PlayerPrefs.GetInt ("Total_Cash") + PlayerPrefs.GetInt ("4K"));
					GoogleIAB.consumeProduct(ItemsData[3]);
				}
			}
			else
			{
				// CANCELLED ...VALUE 0      
			}
			PlayerPrefs.SetInt(ItemsData[3].ToString(),0);
		}
		if(PlayerPrefs.HasKey(ItemsData[4].ToString()))
		{
			if (PlayerPrefs.GetInt(ItemsData[4].ToString()) == 1 || PlayerPrefs.GetInt(ItemsData[4].ToString()) == 2)
			{
				// SUCCESSFULLY PURCHASED
				if(!PlayerPrefs.HasKey ("20K"))
				{
					PlayerPrefs.SetInt ("20K", ItemsPrice[4]);
					PlayerPrefs.SetInt ("Total_Cash", PlayerPrefs.GetInt ("Total_Cash") + PlayerPrefs.GetInt ("20K"));
					GoogleIAB.consumeProduct(ItemsData[4]);
				}
			}
			else
			{
				// CANCELLED ...VALUE 0      
			}
			PlayerPrefs.SetInt(ItemsData[4].ToString(),0);
		}
		if(PlayerPrefs.HasKey(ItemsData[5].ToString()))
		{
			if (PlayerPrefs.GetInt(ItemsData[5].ToString()) == 1 || PlayerPrefs.GetInt(ItemsData[5].ToString()) == 2)
			{
				// SUCCESSFULLY PURCHASED
				if(!PlayerPrefs.HasKey ("50K"))
				{
					PlayerPrefs.SetInt ("50K", ItemsPrice[5]);
					PlayerPrefs.SetInt ("Total_Cash", PlayerPrefs.GetInt ("Total_Cash") + PlayerPrefs.GetInt ("50K"));
					GoogleIAB.consumeProduct(ItemsData[5]);
				}
			}
			else
			{
				// CANCELLED ...VALUE 0      
			}
			PlayerPrefs.SetInt(ItemsData[5].ToString(),0);
		}
	}
}
