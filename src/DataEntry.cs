/*
 * Builds the kitchen scene from saved progress and supplies per-level settings and item prices.
 * Awake zeroes the public static round counters. In offline mode it then shows, hides and reskins
 * equipment from PlayerPrefs counts and upgrade levels, stores cooking times derived from those
 * levels back into PlayerPrefs, and loads the level numbered by levelScreen_first.selectedLevel.
 * levelDataEntry writes that level's limits into static fields and appends its item codes and
 * per-customer counts to two public lists. itemPricetoPay prices an order name by adding up its
 * component prices, and itemUpgradeCheck chooses each component price from that component's saved
 * upgrade level.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Unity calls Awake once on this component, before any Start. The setup code indexes the
/// Inspector-assigned GameObject and Sprite arrays below directly, so each of them must be filled
/// in the scene with enough entries.
/// </summary>
public class DataEntry : MonoBehaviour {
    /// <summary>
    /// Order matters here. The static counters are zeroed first so that levelDataEntry can then
    /// overwrite leveltarget, levelTotal_customer and level_time with the level's values; doing it
    /// the other way round would wipe the loaded level. Outside offline mode only the reset steps,
    /// the sound, the drink sprite and the banner call run, and the level fields stay at zero
    /// unless levelDataEntry is called some other way.
    /// </summary>
    private void Awake()
    {
        // Static fields outlive a scene load, so without this reset a replayed round would start
        // with the previous round's levelcurrent_earning, serverdCustomer and other counters. The
        // chained assignment gives all nine fields the value 0. spawnSpeed, customerWaitingTime
        // and the two target types are not part of it and keep their old values until
        // levelDataEntry sets them.
        level_comboAmount = level_currentDish = levelcurrent_likes = levelTotal_customer = leveltarget = serverdCustomer = levelcurrent_earning =  level_time = leveltip = 0;
        istimeReset = true;

        if (GamePlayHandling.isOfflineMode)
        {
            // Fresh lists are made before levelDataEntry runs because addCustOrderNo and
            // addItemsInList only append. Starting from empty means each list holds exactly one
            // level's sequence.
            customerItemsList = new List<int>() { };
            customerOrderNoList = new List<int>() { };

            // Equipment setup runs first, but levelDataEntry reads nothing that it sets, so the
            // two calls do not depend on each other.
            checkItemsInitial();
            // The switch in levelDataEntry covers levels 1 to 60. Any other number leaves
            // itemOrder and custOrder as they were, and on a fresh component they have not been
            // assigned yet.
            levelDataEntry(levelScreen_first.selectedLevel);
        }

        // Runs in both offline and online mode. When offline, it runs after the level has been
        // loaded.
        SoundManager.Static.InnerBgSoundPlay();
        // drinkUpdateNo_first is read with the default of 1 here, as the price table does, so a
        // player with no saved drink level gets the first sprite. The drinkImg array is indexed by
        // upgrade level minus one, so levels 1 to 3 map to indices 0 to 2.
        allOrders[4].GetComponent<SpriteRenderer>().sprite = drinkImg[PlayerPrefs.GetInt("drinkUpdateNo_first", 1) - 1];

        // Also runs in both modes, as the last step of Awake.
        Billing_New.bannerhideAds();
    }
    /// <summary>
    /// Turns saved purchase and upgrade numbers into scene state. It then turns the tikki pan,
    /// sausage pan, drink machine and fry machine upgrade numbers into cooking times and stores
    /// them back in PlayerPrefs. PlayerPrefs.GetInt returns 0 for a key that was never saved, so a
    /// new player sees every optional item hidden and no upgrade sprite applied. Sprite arrays are
    /// indexed by upgrade level minus one, so levels 1 to 3 need three sprites in each array.
    /// </summary>
    void checkItemsInitial()
    {
        /* tikki pan*/
        if (PlayerPrefs.GetInt("TikkiPanUpgradeNo_first") > 0)
        {
            // Every pan gets the sprite for the current upgrade level, but only the first
            // TikkiPanCount_first pans stay active. Example: with a count of 2 and three pans,
            // indices 0 and 1 are shown and index 2 is hidden. When the upgrade level is 0, this
            // whole block is skipped and the pans keep their scene state.
            for (int i = 0; i < tikkkiPan.Length; i++)
            {
                tikkkiPan[i].GetComponent<SpriteRenderer>().sprite = tikkiPan[PlayerPrefs.GetInt("TikkiPanUpgradeNo_first") - 1];
                // The test i <= count - 1 is the same as i < count. A count of 0 gives -1, so
                // every pan in the loop is hidden.
                if (i <= PlayerPrefs.GetInt("TikkiPanCount_first") - 1)
                    tikkkiPan[i].SetActive(true);
                else
                    tikkkiPan[i].SetActive(false);
            }
        }
        /* Sausage pan */
        if (PlayerPrefs.GetInt("sasPanUpgradeNo_first") > 0)
        {
            // Same pattern as the tikki pans. sasPanUpgradeNo_first picks the sprite and
            // SauPanCount_first sets how many pans stay active.
            for (int i = 0; i < sasPan.Length; i++)
            {
                sasPan[i].GetComponent<SpriteRenderer>().sprite = sausagePan[PlayerPrefs.GetInt("sasPanUpgradeNo_first") - 1];
                if (i <= PlayerPrefs.GetInt("SauPanCount_first") - 1)
                    sasPan[i].SetActive(true);
                else
                    sasPan[i].SetActive(false);
            }
        }
        // A sausage pan count of 0 overrides the loop above: the raw sausage, the hot dog table
        // and every pan are hidden, even if an upgrade level was saved. With a count above 0, the
        // raw sausage and table are shown and each pan keeps the state the loop gave it.
        if(PlayerPrefs.GetInt("SauPanCount_first") == 0)
        {
            sasRaw.SetActive(false);
            hotdog_table.SetActive(false);
            for (int i = 0; i < sasPan.Length; i++)
            {
                sasPan[i].SetActive(false);
            }
        }
        else
        {
            sasRaw.SetActive(true);
            hotdog_table.SetActive(true);
        }
        /* fry machine*/
        if (PlayerPrefs.GetInt("FryCount_first") > 0)
            fryMachine[0].gameObject.SetActive(true);
        else
            fryMachine[0].gameObject.SetActive(false);
        /* drink machine*/
        switch (PlayerPrefs.GetInt("DrinkMachineCount_first"))
        {
            // A count of 0 hides the machine, and counts 1 to 3 show it with sprite count minus
            // one. A saved value outside 0 to 3 matches no case, so the machine keeps its scene
            // state and sprite.
            case 0:
                drinkMachine[0].gameObject.SetActive(false);
                break;
            case 1:
                drinkMachine[0].gameObject.SetActive(true);
                drinkMachine[0].GetComponent<SpriteRenderer>().sprite = drinkMachineImg[0];
                break;
            case 2:
                drinkMachine[0].gameObject.SetActive(true);
                drinkMachine[0].GetComponent<SpriteRenderer>().sprite = drinkMachineImg[1];
                break;
            case 3:
                drinkMachine[0].gameObject.SetActive(true);
                drinkMachine[0].GetComponent<SpriteRenderer>().sprite = drinkMachineImg[2];
                break;
        }
        // Purchase flags are read with the default 0, so an unsaved flag hides the cupcake, and
        // any saved value of 1 or more counts as bought. Cupcake slot 0 follows isCupcake1Bought
        // and slot 1 follows isCupcake2Bought.
        if (PlayerPrefs.GetInt("isCupcake1Bought") >= 1)
            cupcake[0].gameObject.SetActive(true);
        else
            cupcake[0].gameObject.SetActive(false);
        if (PlayerPrefs.GetInt("isCupcake2Bought") >= 1)
            cupcake[1].gameObject.SetActive(true);
        else
            cupcake[1].gameObject.SetActive(false);
        /* Topping */
        if (PlayerPrefs.GetInt("isTomatoBought") >= 1)
            topping[0].gameObject.SetActive(true);
        else
            topping[0].gameObject.SetActive(false);
        // Topping slot 0 follows isTomatoBought, slot 1 follows isLattuceBought and slot 2 follows
        // isSauceBought. The sprite updates below use the same three slots.
        if (PlayerPrefs.GetInt("isLattuceBought") >= 1)
            topping[1].gameObject.SetActive(true);
        else
            topping[1].gameObject.SetActive(false);
        if (PlayerPrefs.GetInt("isSauceBought") >= 1)
            topping[2].gameObject.SetActive(true);
        else
            topping[2].gameObject.SetActive(false);
        /* Updating Images */
        if (PlayerPrefs.GetInt("tomatoUpdateNo_first") > 0)
            topping[0].GetComponent<SpriteRenderer>().sprite = tomatoSoup[PlayerPrefs.GetInt("tomatoUpdateNo_first") - 1];
        // Sprites change only for an upgrade level above 0, and they change whether or not the
        // topping was bought, so an inactive topping can still carry an upgraded sprite. Slot 0
        // takes from tomatoSoup by tomatoUpdateNo_first, slot 1 takes from lettuce, and slot 2
        // takes from tomato by ketchupUpdateNo_first.
        if (PlayerPrefs.GetInt("lattuceUpdateNo_first") > 0)
            topping[1].GetComponent<SpriteRenderer>().sprite = lettuce[PlayerPrefs.GetInt("lattuceUpdateNo_first") - 1];
        if (PlayerPrefs.GetInt("ketchupUpdateNo_first") > 0)
            topping[2].GetComponent<SpriteRenderer>().sprite = tomato[PlayerPrefs.GetInt("ketchupUpdateNo_first") - 1];

        /* Tikki Machine */
        if (PlayerPrefs.GetInt("TikkiPanUpgradeNo_first") > 3)
            PlayerPrefs.SetInt("TikkiPanUpgradeNo_first", 3);
        // The upgrade level was clamped to at most 3 just above, so only a value of 0 or below
        // falls through with no write. Levels 1, 2 and 3 store making times of 7, 5 and 3; for
        // example, level 2 writes 5. With level 0, any TikkiMakingTime_first saved earlier is left
        // unchanged.
        switch (PlayerPrefs.GetInt("TikkiPanUpgradeNo_first"))
        {
            case 1:
                PlayerPrefs.SetInt("TikkiMakingTime_first",7);
                break;
            case 2:
                PlayerPrefs.SetInt("TikkiMakingTime_first",5);
                break;
            case 3:
                PlayerPrefs.SetInt("TikkiMakingTime_first", 3);
                break;
        }

        /* Sas Pan */
        if (PlayerPrefs.GetInt("sasPanUpgradeNo_first") > 3)
            PlayerPrefs.SetInt("sasPanUpgradeNo_first", 3);
        // Same mapping for the sausage pan: level 1 gives 7, level 2 gives 5 and level 3 gives 3.
        // Level 0 writes nothing to SasMakingTime_first.
        switch (PlayerPrefs.GetInt("sasPanUpgradeNo_first"))
        {
            case 1:
                PlayerPrefs.SetInt("SasMakingTime_first", 7);
                break;
            case 2:
                PlayerPrefs.SetInt("SasMakingTime_first", 5);
                break;
            case 3:
                PlayerPrefs.SetInt("SasMakingTime_first", 3);
                break;
        }

        /* drink machine speed */
        if (PlayerPrefs.GetInt("drinkMachineUpgradeNo_first") > 3)
            PlayerPrefs.SetInt("drinkMachineUpgradeNo_first", 3);
        // Drink levels 2 and 3 also set the isDrinkAuto flag to true through PlayerPrefsX. Level 1
        // does not set it to false, so a true value saved earlier stays true. The making times
        // follow the same 7, 5, 3 steps.
        switch (PlayerPrefs.GetInt("drinkMachineUpgradeNo_first"))
        {
            case 1:
                PlayerPrefs.SetInt("DrinkMakingTime_first",7);
                break;
            case 2:
                PlayerPrefsX.SetBool("isDrinkAuto", true);
                PlayerPrefs.SetInt("DrinkMakingTime_first",5);
                break;
            case 3:
                PlayerPrefsX.SetBool("isDrinkAuto", true);
                PlayerPrefs.SetInt("DrinkMakingTime_first",3);
                break;
        }

        /* fry machine speed */
        if (PlayerPrefs.GetInt("fryMachineUpgradeNo_first") > 3)
            PlayerPrefs.SetInt("fryMachineUpgradeNo_first", 3);
        // The fry machine times map the same way, 7, 5 and 3.
        switch (PlayerPrefs.GetInt("fryMachineUpgradeNo_first"))
        {
            // Reached after the clamp above, so the saved fryMachineUpgradeNo_first value is at
            // most 3 by this point.
            case 1:
                PlayerPrefs.SetInt("FryMakingTime_first",7);
                break;
            case 2:
                PlayerPrefs.SetInt("FryMakingTime_first", 5);
                break;
            case 3:
                PlayerPrefs.SetInt("FryMakingTime_first", 3);
                break;
        }

        /* buger and hotdog place */
        for (int i = 0; i < PlayerPrefs.GetInt("BurgerPlaceCount_first"); i++)
            bugerLock[i].SetActive(false);
        // Each place count hides that many lock objects, starting from index 0. Example: a
        // BurgerPlaceCount_first of 2 hides bugerLock[0] and bugerLock[1] and leaves the rest. A
        // count of 0 hides none. A count larger than its lock array would index past the end, so
        // each count must not exceed the length of its array.
        for (int i = 0; i < PlayerPrefs.GetInt("SausagePlaceCount_first"); i++)
            hotdogLock[i].SetActive(false);
    }
    /// <summary>
    /// Appends the current level's item codes to customerItemsList in table order. It never clears
    /// the list, so calling it twice for the same level would repeat the sequence.
    /// </summary>
    void addItemsInList()
    {
        for(int i =0;i<itemOrder.Length;i++)
        {
            customerItemsList.Add(itemOrder[i]);
        }
    }
    /// <summary>
    /// Appends one entry per customer from custOrder to customerOrderNoList, in order and without
    /// clearing, in the same way as addItemsInList.
    /// </summary>
    void addCustOrderNo()
    {
        for (int i = 0; i < custOrder.Length; i++)
        {
            customerOrderNoList.Add(custOrder[i]);
        }
    }
    /// <summary>
    /// Resets both target types, leveltip and istimeReset, then takes the level's settings from a
    /// fixed table of 60 cases and appends its two sequences to the public lists. Every case sets
    /// targetType, targetType2, level_time, leveltarget, spawnSpeed, customerWaitingTime,
    /// itemOrder, custOrder and levelTotal_customer. Zeroing the target types first means an
    /// unmatched level number leaves them at 0.
    /// </summary>
    public void levelDataEntry(int level_no)
    {
        targetType = 0;
        targetType2 = 0;
        istimeReset = true;
        leveltip = 0;
        switch (level_no)
        {
            // Level 1 uses only item codes 0 and 4. Its spawnSpeed of 0 is used by no other level,
            // and its customerWaitingTime of 30 is shared only with level 2. Its
            // levelTotal_customer is written as 4, which matches the four entries in custOrder.
            case 1:
                targetType = 1;
                targetType2 = 0;
                level_time = 0;
                levelTotal_customer = 4;
                leveltarget = 10;
                spawnSpeed = 0;
                customerWaitingTime = 30f;
                itemOrder = new int[] { 0, 4, 0, 4, 4, 0 };
                custOrder = new int[] { 1, 1, 1, 2 };
                break;

            // Level 2 also sets levelTotal_customer directly, to 8, which again equals the length
            // of custOrder. From level 3 on, the final value comes from custOrder.Length.
            case 2:
                targetType = 1;
                targetType2 = 0;
                level_time = 0;
                leveltarget = 75;
                spawnSpeed = 6;
                customerWaitingTime = 30f;
                levelTotal_customer = 8;
                itemOrder = new int[] { 0, 0, 0, 4, 4, 0, 4, 0, 4, 0 };
                custOrder = new int[] { 1, 1, 2, 1, 1, 2, 1, 1 };
                break;

            case 3:
                targetType = 2;
                targetType2 = 0;
                level_time = 0;
                leveltarget = 10;
                spawnSpeed = 5;
                customerWaitingTime = 25f;
                itemOrder = new int[] { 0, 0, 4, 4, 0, 4, 0, 4, 4, 0, 0 };
                custOrder = new int[] { 1, 2, 1, 2, 1, 1, 1, 2 };
                // From here on, levelTotal_customer is assigned from custOrder.Length after
                // custOrder is set in the same case, so it picks up the new array's length.
                levelTotal_customer = custOrder.Length;
                break;

            case 4:
                // This literal 5 is overwritten by custOrder.Length below, which is also 5. Level
                // 5 has 8 and 8 and level 6 has 13 and 13, so the final value comes out the same
                // either way.
                levelTotal_customer = 5;
                leveltarget = 54;
                targetType = 1;
                targetType2 = 1;
                level_time = 0;
                spawnSpeed = 5;
                customerWaitingTime = 25f;
                itemOrder = new int[] { 4, 0, 0, 4, 0, 4, 0 };
                custOrder = new int[] { 2, 1, 1, 1, 2 };
                levelTotal_customer = custOrder.Length;
                break;

            case 5:
                levelTotal_customer = 8;
                leveltarget = 110;
                targetType = 1;
                targetType2 = 1;
                level_time = 0;
                spawnSpeed = 5;
                customerWaitingTime = 25f;
                // Level 5 is the first level whose itemOrder contains code 6. Levels 1 to 4 use
                // only codes 0 and 4.
                itemOrder = new int[] { 6, 0, 4, 0, 4, 0, 4, 4, 6, 4, 4, 6, 0, 0 };
                custOrder = new int[] { 2, 1, 2, 1, 2, 2, 2, 2 };
                levelTotal_customer = custOrder.Length;
                break;

            case 6:
                levelTotal_customer = 13;
                leveltarget = 170;
                targetType = 1;
                targetType2 = 1;
                level_time = 0;
                spawnSpeed = 5;
                customerWaitingTime = 25f;
                itemOrder = new int[] { 0, 4, 4, 6, 4, 0, 4, 0, 0, 4, 6, 4, 0, 0, 4, 0, 6, 4, 0, 0, 4, 0 };
                custOrder = new int[] { 2, 1, 2, 2, 3, 2, 1, 2, 1, 2, 1, 2, 1 };
                levelTotal_customer = custOrder.Length;
                break;

            case 7:
                targetType = 2;
                targetType2 = 0;
                level_time = 0;
                levelTotal_customer = 6;
                leveltarget = 7;
                spawnSpeed = 5;
                customerWaitingTime = 25f;
                itemOrder = new int[] { 0, 4, 6, 4, 4, 0, 6, 4 };
                custOrder = new int[] { 1, 2, 1, 1, 1, 2 };
                levelTotal_customer = custOrder.Length;
                break;

            case 8:
                targetType = 1;
                targetType2 = 1;
                level_time = 0;
                leveltarget = 135;
                spawnSpeed = 5;
                customerWaitingTime = 25f;
                itemOrder = new int[] { 4, 0, 4, 4, 6, 4, 0, 0, 6, 0, 4, 0, 0, 4, 4, 6, 4, 4 };
                custOrder = new int[] { 2, 2, 2, 2, 1, 1, 2, 2, 1, 2, 1 };
                levelTotal_customer = custOrder.Length;
                break;
            // Level 9 is the first to set targetType2 to 3. Across the table, targetType takes the
            // values 1 to 3 and targetType2 takes 0 to 3.
            case 9:
                targetType = 1;
                targetType2 = 3;
                level_time = 0;
                leveltarget = 225;
                spawnSpeed = 5;
                customerWaitingTime = 25f;
                itemOrder = new int[] { 0, 4, 4, 0, 4, 0, 0, 4, 0, 0, 0, 4, 4, 0, 0, 0, 4, 4, 4, 0, 4, 0 };
                custOrder = new int[] { 2, 1, 2, 2, 3, 2, 2, 2, 2, 1, 2, 1 };
                levelTotal_customer = custOrder.Length;
                break;

            // Level 10 is the first with a nonzero level_time, 70. Levels 11, 12, 24, 25, 34, 39,
            // 46, 52, 53, 56 and 59 also set one, from 50 to 110, and every other level uses 0.
            case 10:
                targetType = 1;
                targetType2 = 0;
                level_time = 70;
                leveltarget = 105;
                spawnSpeed = 2;
                customerWaitingTime = 25f;
                itemOrder = new int[] { 6, 0, 4, 0, 4, 4, 6, 0, 4, 4, 0, 4, 6, 4 };
                custOrder = new int[] { 1, 2, 1, 2, 1, 2, 1, 2, 2 };
                levelTotal_customer = custOrder.Length;
                break;

            case 11:
                targetType = 1;
                targetType2 = 1;
                level_time = 70;
                leveltarget = 220;
                spawnSpeed = 5;
                customerWaitingTime = 25f;
                itemOrder = new int[] { 0, 4, 0, 0, 4, 0, 0, 4, 6, 4, 0, 4, 0, 0, 0, 4, 4 };
                custOrder = new int[] { 1, 3, 3, 2, 2, 2, 2, 2 };
                levelTotal_customer = custOrder.Length;
                break;
            case 12:
                targetType = 1;
                targetType2 = 0;
                level_time = 78;
                leveltarget = 150;
                spawnSpeed = 5;
                customerWaitingTime = 25f;
                itemOrder = new int[] { 0, 6, 4, 0, 0, 6, 4, 0, 6, 0, 0, 0, 4, 6 };
                custOrder = new int[] { 2, 1, 1, 2, 1, 1, 2, 2, 1, 1 };
                levelTotal_customer = custOrder.Length;
                break;
            case 13:
                targetType = 1;
                targetType2 = 2;
                level_time = 0;
                leveltarget = 100;
                spawnSpeed = 5;
                customerWaitingTime = 25f;
                itemOrder = new int[] { 0, 0, 0, 4, 6, 0, 0, 4, 0, 4, 6, 0, 4, 6 };
                custOrder = new int[] { 2, 2, 1, 3, 1, 2, 2 };
                levelTotal_customer = custOrder.Length;
                break;
            case 14:
                targetType = 1;
                targetType2 = 2;
                level_time = 0;
                leveltarget = 150;
                spawnSpeed = 5;
                customerWaitingTime = 25f;
                itemOrder = new int[] { 0, 4, 6, 4, 4, 4, 0, 6, 4, 0, 4, 0, 4, 6, 4, 4, 0 };
                custOrder = new int[] { 1, 2, 1, 1, 1, 3, 1, 3, 2, 2 };
                levelTotal_customer = custOrder.Length;
                break;
            case 15:
                targetType = 1;
                targetType2 = 2;
                level_time = 0;
                leveltarget = 170;
                spawnSpeed = 5;
                customerWaitingTime = 25f;
                itemOrder = new int[] { 0, 0, 0, 4, 4, 0, 4, 6, 4, 4, 4, 0, 4, 0, 4, 6, 4 };
                custOrder = new int[] { 2, 2, 1, 2, 3, 1, 2, 2, 1, 1 };
                levelTotal_customer = custOrder.Length;
                break;
            case 16:
                // Level 16 is the first with targetType 3. Across the table, leveltarget runs from
                // 5 to 21 for targetType 3, from 7 to 40 for targetType 2, and from 10 to 700 for
                // targetType 1, so the size of a target differs widely between types.
                targetType = 3;
                targetType2 = 2;
                level_time = 0;
                leveltarget = 5;
                spawnSpeed = 5;
                customerWaitingTime = 25f;
                itemOrder = new int[] { 6, 6, 4, 0, 6, 4, 4, 0, 6, 4, 0, 6 };
                custOrder = new int[] { 1, 2, 1, 2, 2, 1, 1, 2 };
                levelTotal_customer = custOrder.Length;
                break;
            case 17:
                targetType = 3;
                targetType2 = 2;
                level_time = 0;
                leveltarget = 8;
                spawnSpeed = 5;
                customerWaitingTime = 25f;
                itemOrder = new int[] { 4, 6, 4, 0, 4, 0, 4, 6, 0, 4, 0, 6, 0, 0, 4, 4, 0, 6 };
                custOrder = new int[] { 2, 2, 2, 2, 2, 1, 2, 2, 2, 1 };
                levelTotal_customer = custOrder.Length;
                break;
            case 18:
                targetType = 3;
                targetType2 = 1;
                level_time = 0;
                leveltarget = 9;
                // Level 18 is the first to use spawnSpeed 1. It is also the first with a
                // customerWaitingTime below 25, here 20.
                spawnSpeed = 1;
                customerWaitingTime = 20f;
                itemOrder = new int[] { 0, 6, 4, 6, 0, 4, 0, 4, 6, 4, 0, 0, 4, 6, 4, 4, 0 };
                custOrder = new int[] { 2, 1, 1, 2, 2, 2, 1, 2, 2, 1, 1 };
                levelTotal_customer = custOrder.Length;
                break;
            case 19:
                targetType = 1;
                targetType2 = 0;
                level_time = 0;
                leveltarget = 145;
                spawnSpeed = 5;
                customerWaitingTime = 25f;
                itemOrder = new int[] { 6, 0, 4, 0, 0, 0, 4, 4, 6, 0, 0, 4, 0, 0 };
                custOrder = new int[] { 1, 2, 1, 3, 2, 2, 2, 1 };
                levelTotal_customer = custOrder.Length;
                break;
            case 20:
                targetType = 1;
                targetType2 = 0;
                level_time = 0;
                leveltarget = 250;
                spawnSpeed = 5;
                customerWaitingTime = 25f;
                // Level 20 introduces item code 7; no earlier itemOrder contains it.
                itemOrder = new int[] { 7, 4, 4, 0, 4, 6, 0, 4, 0, 0, 0, 7, 4, 0, 4, 0, 4, 0, 4, 0 };
                custOrder = new int[] { 2, 2, 1, 2, 2, 2, 2, 2, 1, 2, 1, 1 };
                levelTotal_customer = custOrder.Length;
                break;
            case 21:
                targetType = 1;
                targetType2 = 1;
                level_time = 0;
                leveltarget = 305;
                spawnSpeed = 5;
                customerWaitingTime = 25f;
                itemOrder = new int[] { 6, 7, 4, 6, 4, 0, 4, 6, 0, 6, 6, 4, 0, 6, 0, 4, 7, 0, 6, 6, 4, 6, 6, 0 };
                custOrder = new int[] { 2, 2, 1, 3, 2, 2, 2, 3, 3, 1, 2, 1 };
                levelTotal_customer = custOrder.Length;
                break;
            case 22:
                targetType = 2;
                targetType2 = 0;
                level_time = 0;
                leveltarget = 22;
                spawnSpeed = 5;
                customerWaitingTime = 25f;
                itemOrder = new int[] { 7, 0, 4, 0, 0, 4, 7, 0, 0, 0, 6, 4, 0, 7, 0, 0, 4, 0, 6, 0, 0, 0, 6, 4, 0 };
                custOrder = new int[] { 1, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2 };
                levelTotal_customer = custOrder.Length;
                break;
            case 23:
                targetType = 2;
                targetType2 = 1;
                level_time = 0;
                leveltarget = 24;
                spawnSpeed = 4;
                customerWaitingTime = 25f;
                itemOrder = new int[] { 6, 4, 6, 4, 0, 6, 6, 6, 4, 6, 0, 4, 0, 6, 6, 0, 6, 0, 0, 6, 6, 0, 6, 0 };
                custOrder = new int[] { 1, 2, 3, 2, 2, 2, 2, 2, 2, 1, 1, 2, 2 };
                levelTotal_customer = custOrder.Length;
                break;
            case 24:
                targetType = 2;
                targetType2 = 0;
                level_time = 110;
                leveltarget = 40;
                spawnSpeed = 5;
                customerWaitingTime = 25f;
                // Level 24 has 26 customers, the most of any level, and 44 item codes.
                itemOrder = new int[] { 0, 4, 0, 4, 4, 0, 4, 7, 0, 4, 0, 4, 6, 4, 4, 0, 0, 4, 0, 4, 7, 4, 0, 4, 0, 4, 4, 0, 4, 7, 0, 4, 0, 4, 6, 4, 4, 0, 0, 4, 0, 4, 7, 4 };
                custOrder = new int[] { 2, 1, 2, 2, 1, 2, 2, 2, 2, 2, 1, 1, 2, 2, 1, 2, 2, 1, 2, 2, 2, 2, 2, 1, 1, 2 };
                levelTotal_customer = custOrder.Length;
                break;
            case 25:
                targetType = 3;
                targetType2 = 0;
                level_time = 95;
                leveltarget = 8;
                spawnSpeed = 2;
                customerWaitingTime = 25f;
                itemOrder = new int[] { 6, 4, 0, 4, 6, 0, 4, 7, 0, 4, 0, 6, 0, 4, 4, 6, 0, 6, 4, 0, 4, 6, 0, 4, 7, 0, 4, 0, 6, 0, 4, 4, 6, 0 };
                custOrder = new int[] { 1, 2, 1, 2, 2, 2, 2, 3, 2, 1, 2, 1, 2, 2, 2, 2, 3, 2 };
                levelTotal_customer = custOrder.Length;
                break;
            case 26:
                targetType = 3;
                targetType2 = 0;
                level_time = 0;
                leveltarget = 13;
                spawnSpeed = 1;
                customerWaitingTime = 25f;
                // Level 26 is the first to use item code 1.
                itemOrder = new int[] { 1, 4, 0, 0, 4, 0, 4, 0, 0, 1, 0, 0, 7, 0, 6, 4, 0, 6, 0, 0, 1, 4, 0, 0 };
                custOrder = new int[] { 1, 3, 2, 1, 2, 2, 2, 2, 1, 2, 2, 2, 1 };
                levelTotal_customer = custOrder.Length;
                break;
            case 27:
                targetType = 3;
                targetType2 = 0;
                level_time = 0;
                leveltarget = 14;
                spawnSpeed = 1;
                customerWaitingTime = 18f;
                itemOrder = new int[] { 1, 4, 0, 4, 4, 0, 0, 7, 1, 4, 0, 6, 4, 0, 4, 7, 4, 0, 0, 4, 0, 6, 4, 0, 4 };
                custOrder = new int[] { 2, 2, 2, 2, 1, 1, 3, 2, 1, 2, 2, 1, 2, 2 };
                levelTotal_customer = custOrder.Length;
                break;
            case 28:
                targetType = 1;
                targetType2 = 3;
                level_time = 0;
                leveltarget = 200;
                spawnSpeed = 5;
                customerWaitingTime = 25f;
                itemOrder = new int[] { 1, 0, 4, 6, 4, 6, 0, 0, 0, 6, 4, 1, 4, 6, 4, 1, 0, 6 };
                custOrder = new int[] { 1, 2, 1, 2, 2, 2, 2, 2, 2, 2 };
                levelTotal_customer = custOrder.Length;
                break;
            case 29:
                targetType = 1;
                targetType2 = 1;
                level_time = 0;
                leveltarget = 260;
                spawnSpeed = 5;
                customerWaitingTime = 25f;
                itemOrder = new int[] { 1, 4, 0, 0, 4, 0, 1, 6, 0, 4, 0, 4, 6, 1, 0, 6, 0, 0, 4, 4, 0, 0, 6, 0 };
                custOrder = new int[] { 1, 3, 3, 2, 1, 2, 2, 1, 1, 2, 1, 2, 2, 1 };
                levelTotal_customer = custOrder.Length;
                break;
            case 30:
                targetType = 1;
                targetType2 = 2;
                level_time = 0;
                leveltarget = 385;
                spawnSpeed = 5;
                customerWaitingTime = 25f;
                itemOrder = new int[] { 4, 6, 6, 0, 6, 0, 4, 1, 6, 0, 6, 6, 6, 0, 4, 1, 4, 6, 6, 4, 0, 0, 6, 1, 6, 4, 0, 6, 6, 4 };
                custOrder = new int[] { 3, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 1, 3, 3 };
                levelTotal_customer = custOrder.Length;
                break;
            case 31:
                targetType = 3;
                targetType2 = 0;
                level_time = 0;
                leveltarget = 14;
                spawnSpeed = 5;
                customerWaitingTime = 25f;
                itemOrder = new int[] { 1, 1, 0, 4, 7, 4, 4, 7, 0, 4, 6, 6, 4, 1, 0, 6, 0, 4, 0, 7, 1, 4, 6, 1, 1, 1, 4 };
                custOrder = new int[] { 1, 3, 1, 2, 1, 2, 2, 1, 1, 1, 1, 3, 3, 1, 3, 1 };
                levelTotal_customer = custOrder.Length;
                break;
            case 32:
                targetType = 3;
                targetType2 = 1;
                level_time = 0;
                leveltarget = 17;
                spawnSpeed = 5;
                customerWaitingTime = 25f;
                itemOrder = new int[] { 0, 4, 1, 0, 6, 6, 0, 4, 4, 1, 6, 0, 7, 4, 1, 6, 0, 4, 0, 0, 4, 4, 7, 4, 1, 6, 0, 7, 4, 1 };
                custOrder = new int[] { 1, 2, 2, 2, 1, 1, 2, 2, 2, 2, 1, 2, 2, 1, 1, 2, 2, 2 };
                levelTotal_customer = custOrder.Length;
                break;
            case 33:
                targetType = 3;
                targetType2 = 1;
                level_time = 0;
                leveltarget = 13;
                spawnSpeed = 3;
                customerWaitingTime = 25f;
                itemOrder = new int[] { 4, 0, 1, 4, 1, 1, 4, 4, 6, 7, 4, 7, 4, 7, 1, 6, 1, 1, 4, 4, 6, 1, 4 };
                custOrder = new int[] { 2, 2, 1, 2, 2, 2, 2, 1, 1, 1, 1, 2, 2, 2 };
                levelTotal_customer = custOrder.Length;
                break;
            case 34:
                targetType = 2;
                targetType2 = 0;
                level_time = 80;
                leveltarget = 18;
                spawnSpeed = 2;
                customerWaitingTime = 25f;
                itemOrder = new int[] { 0, 7, 7, 4, 0, 4, 4, 7, 6, 7, 4, 0, 0, 7, 4, 0, 0, 0 };
                custOrder = new int[] { 2, 2, 2, 2, 2, 2, 2, 2, 2 };
                levelTotal_customer = custOrder.Length;
                break;
            case 35:
                targetType = 2;
                targetType2 = 3;
                level_time = 0;
                leveltarget = 23;
                spawnSpeed = 5;
                customerWaitingTime = 25f;
                itemOrder = new int[] { 1, 4, 0, 6, 0, 6, 1, 0, 0, 4, 0, 6, 7, 0, 0, 6, 4, 4, 4, 1, 6, 7, 4, 1 };
                custOrder = new int[] { 1, 3, 2, 1, 1, 2, 1, 1, 2, 2, 1, 1, 3, 1, 2 };
                levelTotal_customer = custOrder.Length;
                break;
            case 36:
                targetType = 2;
                targetType2 = 2;
                level_time = 0;
                leveltarget = 25;
                spawnSpeed = 5;
                customerWaitingTime = 25f;
                itemOrder = new int[] { 6, 7, 4, 0, 4, 1, 0, 6, 6, 0, 1, 7, 4, 4, 7, 4, 7, 4, 6, 4, 0, 4, 7, 4, 7, 7 };
                custOrder = new int[] { 3, 1, 2, 2, 2, 1, 2, 2, 1, 3, 2, 2, 1, 1, 1 };
                levelTotal_customer = custOrder.Length;
                break;
            case 37:
                targetType = 2;
                targetType2 = 0;
                level_time = 0;
                leveltarget = 30;
                spawnSpeed = 5;
                customerWaitingTime = 25f;
                itemOrder = new int[] { 1, 4, 6, 0, 6, 4, 6, 1, 6, 4, 1, 6, 7, 0, 6, 4, 0, 1, 4, 0, 7, 4, 0, 1, 4, 0, 6, 1, 4, 0, 7, 4, 0 };
                custOrder = new int[] { 1, 3, 1, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2 };
                levelTotal_customer = custOrder.Length;
                break;
            case 38:
                targetType = 2;
                targetType2 = 2;
                level_time = 0;
                leveltarget = 35;
                spawnSpeed = 5;
                customerWaitingTime = 25f;
                itemOrder = new int[] { 1, 7, 4, 1, 7, 0, 4, 4, 0, 0, 4, 7, 6, 4, 6, 1, 1, 4, 7, 0, 0, 6, 0, 4, 1, 4, 6, 4, 0, 0, 6, 4, 0, 6, 0, 4 };
                custOrder = new int[] { 2, 3, 2, 2, 3, 3, 2, 2, 2, 2, 2, 2, 2, 2, 3, 2 };
                levelTotal_customer = custOrder.Length;
                break;
            case 39:
                targetType = 2;
                targetType2 = 1;
                level_time = 80;
                leveltarget = 32;
                spawnSpeed = 5;
                customerWaitingTime = 25f;
                itemOrder = new int[] { 7, 1, 1, 4, 4, 4, 1, 7, 0, 4, 6, 6, 1, 1, 4, 4, 6, 4, 6, 1, 6, 1, 7, 4, 4, 0, 1, 6, 4, 4, 1, 6 };
                custOrder = new int[] { 2, 2, 2, 1, 2, 2, 2, 2, 2, 2, 2, 2, 1, 2, 2, 1, 1, 2 };
                levelTotal_customer = custOrder.Length;
                break;
            case 40:
                targetType = 1;
                targetType2 = 0;
                level_time = 0;
                leveltarget = 220;
                spawnSpeed = 5;
                customerWaitingTime = 25f;
                // Level 40 is the first to use item codes 2 and 3.
                itemOrder = new int[] { 7, 2, 7, 1, 3, 4, 4, 6, 1, 4, 1, 4, 4, 3, 2, 2, 7, 4, 1 };
                custOrder = new int[] { 2, 2, 2, 2, 1, 1, 2, 2, 1, 1, 2, 1 };
                levelTotal_customer = custOrder.Length;
                break;
            case 41:
                targetType = 1;
                targetType2 = 3;
                level_time = 0;
                leveltarget = 500;
                spawnSpeed = 1;
                // Level 41 has the shortest customerWaitingTime in the table, 14, together with a
                // spawnSpeed of 1.
                customerWaitingTime = 14f;
                itemOrder = new int[] { 2, 4, 1, 4, 4, 0, 4, 4, 4, 3, 4, 1, 4, 4, 7, 4, 4, 1, 4, 4, 7, 4, 4, 1, 4, 0, 2, 1, 4, 1, 4, 4, 0 };
                custOrder = new int[] { 2, 3, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 3, 2, 2 };
                levelTotal_customer = custOrder.Length;
                break;
            case 42:
                targetType = 1;
                targetType2 = 2;
                level_time = 0;
                leveltarget = 360;
                spawnSpeed = 5;
                customerWaitingTime = 25f;
                itemOrder = new int[] { 2, 4, 4, 4, 0, 4, 1, 4, 4, 0, 6, 4, 3, 0, 1, 4, 4, 6, 1, 1, 4, 0, 7, 4, 0, 3, 4 };
                custOrder = new int[] { 1, 2, 2, 2, 3, 1, 2, 2, 2, 1, 1, 2, 1, 2, 1, 1 };
                levelTotal_customer = custOrder.Length;
                break;
            case 43:
                targetType = 1;
                targetType2 = 3;
                level_time = 0;
                leveltarget = 320;
                spawnSpeed = 5;
                customerWaitingTime = 25f;
                // Level 43 is the first to use item code 5, which completes the set of codes 0 to
                // 7 that the table uses.
                itemOrder = new int[] { 4, 0, 4, 4, 7, 4, 0, 4, 4, 5, 6, 4, 5, 4, 4, 4, 2, 4, 6, 2, 4, 5, 4, 4, 6, 0, 4, 0 };
                custOrder = new int[] { 1, 3, 2, 2, 3, 2, 2, 2, 2, 1, 2, 2, 2, 2 };
                levelTotal_customer = custOrder.Length;
                break;
            case 44:
                targetType = 1;
                targetType2 = 0;
                level_time = 0;
                leveltarget = 450;
                spawnSpeed = 5;
                customerWaitingTime = 25f;
                itemOrder = new int[] { 3, 2, 7, 1, 3, 6, 2, 1, 3, 1, 2, 4, 4, 6, 2, 4, 2, 3, 2, 7, 4, 3, 2, 3, 2, 4, 2, 3, 7 };
                custOrder = new int[] { 3, 2, 3, 2, 2, 2, 1, 2, 2, 1, 2, 1, 2, 1, 2, 1 };
                levelTotal_customer = custOrder.Length;
                break;
            case 45:
                targetType = 1;
                targetType2 = 2;
                level_time = 0;
                leveltarget = 490;
                spawnSpeed = 2;
                customerWaitingTime = 18f;
                itemOrder = new int[] { 1, 5, 4, 5, 1, 4, 1, 4, 0, 1, 4, 4, 6, 1, 5, 4, 0, 4, 6, 4, 4, 1, 0, 7, 4, 1 };
                custOrder = new int[] { 1, 1, 2, 2, 1, 1, 1, 2, 2, 2, 2, 2, 1, 2, 2, 2 };
                levelTotal_customer = custOrder.Length;
                break;
            case 46:
                targetType = 3;
                targetType2 = 0;
                level_time = 70;
                leveltarget = 15;
                spawnSpeed = 2;
                customerWaitingTime = 25f;
                itemOrder = new int[] { 6, 0, 4, 6, 4, 5, 6, 5, 1, 4, 1, 4, 6, 0, 2, 5, 0, 5, 4, 0, 4, 7, 4, 2, 0 };
                custOrder = new int[] { 1, 2, 1, 2, 2, 1, 2, 3, 1, 2, 2, 1, 2, 1, 1, 1 };
                levelTotal_customer = custOrder.Length;
                break;
            case 47:
                targetType = 1;
                targetType2 = 2;
                level_time = 0;
                leveltarget = 430;
                spawnSpeed = 5;
                customerWaitingTime = 25f;
                itemOrder = new int[] { 6, 4, 0, 3, 5, 5, 6, 3, 0, 4, 6, 0, 5, 3, 6, 5, 4, 0, 5, 6, 4, 0, 5, 6, 0, 6, 4, 1, 6, 4, 2, 6 };
                custOrder = new int[] { 1, 2, 2, 2, 1, 3, 1, 1, 2, 1, 2, 2, 2, 2, 2, 2, 1, 3 };
                levelTotal_customer = custOrder.Length;
                break;
            case 48:
                targetType = 1;
                targetType2 = 0;
                level_time = 0;
                leveltarget = 500;
                spawnSpeed = 5;
                customerWaitingTime = 25f;
                itemOrder = new int[] { 0, 5, 6, 5, 6, 4, 5, 1, 3, 6, 4, 0, 5, 4, 2, 5, 6, 4, 3, 5, 6, 4, 0, 5, 6, 4, 5, 4, 1, 6, 2, 5 };
                custOrder = new int[] { 3, 2, 2, 1, 2, 1, 2, 2, 2, 1, 3, 2, 2, 1, 1, 1, 2, 2 };
                levelTotal_customer = custOrder.Length;
                break;
            case 49:
                targetType = 1;
                targetType2 = 3;
                level_time = 0;
                leveltarget = 490;
                spawnSpeed = 1;
                customerWaitingTime = 19f;
                itemOrder = new int[] { 6, 3, 3, 0, 4, 6, 4, 4, 4, 4, 7, 5, 0, 3, 7, 5, 3, 4, 6, 0, 7, 3, 1, 3, 5, 1, 3, 4, 7, 0, 4 };
                custOrder = new int[] { 3, 2, 3, 2, 3, 2, 2, 3, 2, 2, 3, 2, 2 };
                levelTotal_customer = custOrder.Length;
                break;
            case 50:
                targetType = 1;
                targetType2 = 3;
                level_time = 0;
                leveltarget = 540;
                spawnSpeed = 3;
                customerWaitingTime = 20f;
                itemOrder = new int[] { 6, 4, 5, 5, 3, 6, 5, 5, 5, 3, 6, 5, 4, 5, 5, 6, 5, 5, 5, 5, 2, 5, 6, 4, 5, 5, 4, 6, 4, 5, 5, 6, 4, 6, 5, 5, 6, 5, 4, 6, 5 };
                custOrder = new int[] { 1, 3, 3, 2, 3, 3, 2, 2, 2, 2, 3, 2, 2, 2, 3, 2, 1, 3 };
                levelTotal_customer = custOrder.Length;
                break;
            case 51:
                targetType = 1;
                targetType2 = 3;
                level_time = 0;
                leveltarget = 700;
                spawnSpeed = 3;
                customerWaitingTime = 20f;
                itemOrder = new int[] { 2, 2, 2, 2, 4, 6, 2, 2, 6, 2, 2, 6, 2, 5, 2, 4, 0, 2, 5, 2, 4, 2, 2, 6, 2, 4, 6, 2, 2, 4, 6, 2, 6, 2, 2, 4, 2, 6, 2, 6, 2 };
                custOrder = new int[] { 2, 2, 2, 2, 3, 2, 2, 3, 2, 3, 2, 2, 2, 3, 3, 2, 2, 2 };
                levelTotal_customer = custOrder.Length;
                break;
            case 52:
                targetType = 1;
                targetType2 = 1;
                level_time = 60;
                leveltarget = 400;
                spawnSpeed = 2;
                customerWaitingTime = 20f;
                itemOrder = new int[] { 3, 3, 2, 4, 3, 3, 1, 4, 3, 4, 0, 7, 5, 0, 6, 5, 4, 6, 0, 4, 4, 6, 0 };
                custOrder = new int[] { 1, 1, 1, 1, 1, 1, 1, 2, 2, 1, 1, 2, 1, 2, 1, 1, 2, 1 };
                levelTotal_customer = custOrder.Length;
                break;
            case 53:
                targetType = 1;
                targetType2 = 0;
                level_time = 50;
                leveltarget = 400;
                spawnSpeed = 2;
                customerWaitingTime = 20f;
                itemOrder = new int[] { 5, 4, 0, 7, 3, 5, 6, 0, 7, 0, 4, 3, 7, 5, 0, 6, 5, 4, 1, 5, 6, 4, 0, 5, 5, 4, 7, 5, 5, 0, 6, 1, 2, 6 };
                // A trailing comma after the last value is allowed in a C# array initializer and
                // adds no element. custOrder therefore has 20 entries, and levelTotal_customer
                // becomes 20.
                custOrder = new int[] { 1, 3, 1, 2, 2, 2, 2, 1, 2, 1, 2, 2, 3, 1, 2, 1, 1, 2, 1, 2,  };
                levelTotal_customer = custOrder.Length;
                break;
            case 54:
                targetType = 1;
                targetType2 = 0;
                level_time = 0;
                leveltarget = 650;
                spawnSpeed = 4;
                customerWaitingTime = 20f;
                itemOrder = new int[] { 5, 3, 3, 3, 4, 7, 3, 3, 3, 3, 5, 1, 4, 2, 5, 1, 3, 4, 5, 4, 3, 2, 1, 4, 5, 3, 3, 5, 3, 7, 2, 3 };
                custOrder = new int[] { 2, 2, 2, 1, 2, 1, 2, 2, 3, 1, 1, 2, 2, 3, 1, 2, 2, 1 };
                levelTotal_customer = custOrder.Length;
                break;
            case 55:
                targetType = 2;
                targetType2 = 2;
                level_time = 0;
                leveltarget = 25;
                spawnSpeed = 4;
                customerWaitingTime = 20f;
                itemOrder = new int[] { 6, 6, 6, 4, 4, 6, 6, 6, 6, 6, 2, 4, 4, 6, 6, 6, 5, 5, 4, 6, 6, 5, 4, 6, 5, 0 };
                custOrder = new int[] { 2, 2, 1, 2, 1, 1, 3, 1, 2, 2, 1, 3, 1, 2, 1, 1 };
                levelTotal_customer = custOrder.Length;
                break;
            case 56:
                targetType = 2;
                targetType2 = 2;
                level_time = 60;
                leveltarget = 35;
                spawnSpeed = 2;
                customerWaitingTime = 16f;
                itemOrder = new int[] { 2, 4, 0, 3, 5, 6, 0, 7, 7, 0, 7, 5, 0, 6, 5, 4, 1, 4, 6, 4, 6, 4, 5, 5, 4, 5, 6, 5, 7, 3, 0, 6, 1, 2, 6 };
                custOrder = new int[] { 1, 2, 1, 2, 3, 1, 1, 1, 2, 1, 2, 2, 2, 2, 2, 2, 1, 2, 1, 2 };
                levelTotal_customer = custOrder.Length;
                break;
            case 57:
                targetType = 3;
                targetType2 = 2;
                level_time = 0;
                leveltarget = 21;
                spawnSpeed = 2;
                customerWaitingTime = 16f;
                // Level 57 has the longest itemOrder in the table, 58 codes, with 22 customers.
                itemOrder = new int[] { 4, 3, 4, 6, 1, 4, 4, 4, 6, 4, 3, 6, 4, 1, 6, 4, 4, 5, 1, 4, 3, 6, 4, 4, 3, 4, 6, 1, 5, 3, 4, 6, 4, 6, 6, 7, 4, 5, 4, 6, 4, 4, 1, 6, 4, 4, 6, 4, 4, 6, 5, 7, 4, 4, 6, 4, 7, 6 };
                custOrder = new int[] { 3, 3, 3, 2, 3, 3, 3, 3, 2, 3, 2, 3, 3, 3, 2, 2, 3, 2, 2, 3, 3, 2 };
                levelTotal_customer = custOrder.Length;
                break;
            case 58:
                targetType = 3;
                targetType2 = 0;
                level_time = 0;
                leveltarget = 14;
                spawnSpeed = 4;
                customerWaitingTime = 18f;
                itemOrder = new int[] { 7, 5, 4, 0, 0, 4, 6, 7, 7, 5, 4, 5, 6, 4, 4, 7, 5, 6, 7, 7, 6, 5, 6, 5, 7, 4, 0 };
                custOrder = new int[] { 2, 1, 2, 2, 1, 3, 2, 1, 3, 2, 1, 2, 1, 2, 2 };
                levelTotal_customer = custOrder.Length;
                break;
            case 59:
                targetType = 1;
                targetType2 = 0;
                level_time = 60;
                leveltarget = 590;
                spawnSpeed = 2;
                customerWaitingTime = 18f;
                itemOrder = new int[] { 4, 0, 7, 7, 7, 7, 2, 7, 1, 7, 4, 7, 5, 7, 1, 7, 7, 1, 6, 4, 4, 5, 4, 7, 1, 7, 4, 7, 0, 4, 7, 4, 2, 7, 7 };
                custOrder = new int[] { 1, 2, 1, 2, 1, 1, 2, 3, 2, 2, 3, 2, 2, 3, 2, 2, 2, 2 };
                levelTotal_customer = custOrder.Length;
                break;
            case 60:
                targetType = 3;
                targetType2 = 2;
                level_time = 0;
                leveltarget = 18;
                spawnSpeed = 1;
                customerWaitingTime = 18f;
                // Level 60 is the last case, so any level number above 60 matches nothing.
                itemOrder = new int[] { 4, 7, 5, 0, 4, 6, 5, 5, 7, 1, 0, 5, 2, 0, 5, 7, 0, 5, 1, 6, 0, 4, 7, 5, 5, 2, 4, 0, 5, 7, 0, 4, 2, 0, 6, 0, 5, 6, 4, 6, 2, 4, 6, 0, 6, 0, 7, 4 };
                custOrder = new int[] { 2, 2, 2, 2, 2, 2, 3, 3, 3, 3, 3, 2, 3, 3, 2, 2, 3, 2, 2 };
                levelTotal_customer = custOrder.Length;
                break;
        }
        // Both appends run after the switch, so they read the arrays that the matched case has
        // just assigned.
        addCustOrderNo();
        addItemsInList();
    }
    /// <summary>
    /// Prices an order by its name. Each component in the name adds the price for its own saved
    /// upgrade level, looked up through itemUpgradeCheck. Example: "burger+tikki+tomato+lattuce"
    /// with tikki at level 2, tomato at level 1 and lattuce at level 3 gives 7 + 3 + 5 = 15. A name
    /// that matches no case returns 0, and a name must match exactly, including letter case and the
    /// plus signs.
    /// </summary>
    public int itemPricetoPay(string name)
    {
        /*burger+tikki    burger+tikki+lattuce    burger+tikki+tomato     burger+tikki+tomato+lattuce fry drink sausage+sas   sausage+sas+sauce cupcake1  cupcake2*/
        int priceItem = 0;
        switch (name) { 
            case "burger+tikki":
                // itemUpgradeCheck reads tikkiUpdateNo_first with a default of 0, so with no saved
                // tikki level this part adds 0. The fry, drink, sausage, ketchup and cupcake keys
                // default to 1, so they pay their level-1 price even when never saved.
                priceItem += itemUpgradeCheck("tikkiUpdateNo_first");
                break;
            case "burger+tikki+lattuce":
                priceItem += itemUpgradeCheck("tikkiUpdateNo_first");
                priceItem += itemUpgradeCheck("lattuceUpdateNo_first");
                break;
            case "burger+tikki+tomato":
                priceItem += itemUpgradeCheck("tikkiUpdateNo_first");
                priceItem += itemUpgradeCheck("tomatoUpdateNo_first");
                break;
            case "burger+tikki+tomato+lattuce":
                priceItem += itemUpgradeCheck("tikkiUpdateNo_first");
                priceItem += itemUpgradeCheck("tomatoUpdateNo_first");
                priceItem += itemUpgradeCheck("lattuceUpdateNo_first");
                break;
            // For a player with no saved fry level, the default of 1 gives fryPrice1, which is 5.
            case "fry":
                priceItem += itemUpgradeCheck("fryUpdateNo_first");
                break;
            case "drink":
                priceItem += itemUpgradeCheck("drinkUpdateNo_first");
                break;
            // "sausage+sas" prices only the sausage component. "sausage+sas+sauce" adds the
            // ketchup price, so with no saved levels it pays 5 + 3 = 8.
            case "sausage+sas":
                priceItem += itemUpgradeCheck("sausageUpdateNo_first");
                break;
            case "sausage+sas+sauce":
                priceItem += itemUpgradeCheck("sausageUpdateNo_first");
                priceItem += itemUpgradeCheck("ketchupUpdateNo_first");
                break;
            // Each cupcake has its own key and its own price set: 6, 8 and 10 for levels 1 to 3.
            case "cupcake1":
                priceItem += itemUpgradeCheck("cupcake1UpdateNo_first");
                break;
            case "cupcake2":
                priceItem += itemUpgradeCheck("cupcake2UpdateNo_first");
                break;
           }
           return priceItem;
    }
    /// <summary>
    /// Looks up one component's price from its saved upgrade level. A level of 1, 2 or 3 selects
    /// the matching constant. Any other saved level, or a key name with no case, leaves priceItem
    /// at 0. Example: tomatoUpdateNo_first saved as 2 returns tomatoPrice2, which is 4, while a
    /// saved 4 returns 0.
    /// </summary>
    public int itemUpgradeCheck(string name)
    {
        int priceItem=0;
        switch (name)
        {
            // The burger, tikki, lattuce and tomato keys are read with PlayerPrefs' default of 0.
            // An unsaved level therefore prices them at 0, unlike the keys from fry onward.
            case "burgerUpdateNo_first":
                switch (PlayerPrefs.GetInt(name))
                {
                    case 1:
                        priceItem = burgerPrice1;
                        break;
                    case 2:
                        priceItem = burgerPrice2;
                        break;
                    case 3:
                        priceItem = burgerPrice3;
                        break;

                }
                break;
            case "tikkiUpdateNo_first":
                switch (PlayerPrefs.GetInt(name))
                {
                    case 1:
                        priceItem = tikkiPrice1;
                        break;
                    case 2:
                        priceItem = tikkiPrice2;
                        break;
                    case 3:
                        priceItem = tikkiPrice3;
                        break;

                }
                break;
            case "lattuceUpdateNo_first":
                switch (PlayerPrefs.GetInt(name))
                {
                    case 1:
                        priceItem = lattucePrice1;
                        break;
                    case 2:
                        priceItem = lattucePrice2;
                        break;
                    case 3:
                        priceItem = lattucePrice3;
                        break;

                }
                break;
            case "tomatoUpdateNo_first":
                switch (PlayerPrefs.GetInt(name))
                {
                    case 1:
                        priceItem = tomatoPrice1;
                        break;
                    case 2:
                        priceItem = tomatoPrice2;
                        break;
                    case 3:
                        priceItem = tomatoPrice3;
                        break;

                }
                break;
            case "fryUpdateNo_first":
                // From here on, each key is read with a default of 1, so a level that was never
                // saved is priced as level 1.
                switch (PlayerPrefs.GetInt(name,1))
                {
                    case 1:
                        priceItem = fryPrice1;
                        break;
                    case 2:
                        priceItem = fryPrice2;
                        break;
                    case 3:
                        priceItem = fryPrice3;
                        break;

                }
                break;
            case "drinkUpdateNo_first":
                switch (PlayerPrefs.GetInt(name, 1))
                {
                    case 1:
                        priceItem = drinkPrice1;
                        break;
                    case 2:
                        priceItem = drinkPrice2;
                        break;
                    case 3:
                        priceItem = drinkPrice3;
                        break;

                }
                break;
            // hotdogUpdateNo_first has its own price set of 5, 7 and 9, separate from the sausage
            // key.
            case "hotdogUpdateNo_first":
                switch (PlayerPrefs.GetInt(name, 1))
                {
                    case 1:
                        priceItem = hotdogPrice1;
                        break;
                    case 2:
                        priceItem = hotdogPrice2;
                        break;
                    case 3:
                        priceItem = hotdogPrice3;
                        break;

                }
                break;
            case "sausageUpdateNo_first":
                switch (PlayerPrefs.GetInt(name, 1))
                {
                    case 1:
                        priceItem = sausagePrice1;
                        break;
                    case 2:
                        priceItem = sausagePrice2;
                        break;
                    case 3:
                        priceItem = sausagePrice3;
                        break;

                }
                break;
            case "ketchupUpdateNo_first":
                switch (PlayerPrefs.GetInt(name, 1))
                {
                    case 1:
                        priceItem = ketchupPrice1;
                        break;
                    case 2:
                        priceItem = ketchupPrice2;
                        break;
                    case 3:
                        priceItem = ketchupPrice3;
                        break;

                }
                break;
            case "cupcake1UpdateNo_first":
                switch (PlayerPrefs.GetInt(name, 1))
                {
                    case 1:
                        priceItem = cupcake1Price1;
                        break;
                    case 2:
                        priceItem = cupcake1Price2;
                        break;
                    case 3:
                        priceItem = cupcake1Price3;
                        break;

                }
                break;
            case "cupcake2UpdateNo_first":
                switch (PlayerPrefs.GetInt(name, 1))
                {
                    case 1:
                        priceItem = cupcake2Price1;
                        break;
                    case 2:
                        priceItem = cupcake2Price2;
                        break;
                    case 3:
                        priceItem = cupcake2Price3;
                        break;

                }
                break;
        }
        return priceItem;
    }

    /// <summary>
    /// Order display objects. Only index 4 is used in this code, to show the drink sprite, so the
    /// array needs at least five entries.
    /// </summary>
    public GameObject[] allOrders;
    /// <summary>
    /// Pan objects. The tikkiPan sprite array below holds the sprites shown on them.
    /// </summary>
    public GameObject[] tikkkiPan;
    public GameObject[] sasPan;
    public GameObject[] fryMachine;
    public GameObject[] drinkMachine;
    public GameObject[] cupcake;
    /// <summary>
    /// Topping objects, in the slot order tomato, lettuce and sauce used by checkItemsInitial.
    /// </summary>
    public GameObject[] topping;
    /// <summary>
    /// Lock objects over the burger places. The first BurgerPlaceCount_first of them are hidden
    /// when the level starts, and hotdogLock works the same way with SausagePlaceCount_first.
    /// </summary>
    public GameObject[] bugerLock;
    public GameObject[] hotdogLock;
    /// <summary>
    /// In the methods here, only sasRaw and hotdog_table are switched, and both follow the sausage
    /// pan count.
    /// </summary>
    public GameObject tikkiRaw, sasRaw, burgerBun_table, hotdog_table;

    /// <summary>
    /// Machine sprites chosen by drink machine count minus one, so counts 1 to 3 need three
    /// entries.
    /// </summary>
    public Sprite[] drinkMachineImg;
    /// <summary>
    /// Each sprite array in this group is indexed by an upgrade level minus one.
    /// </summary>
    public Sprite[] tikkiPan;
    public Sprite[] sausagePan;
    public Sprite[] tomatoSoup;
    public Sprite[] lettuce;
    public Sprite[] tomato;
    public Sprite[] drinkImg;
    public Sprite redBar, redBar_base, greenBar,greenBarBase;

    /// <summary>
    /// Round state is kept in static fields so any script can read it without a reference to this
    /// component. Awake sets all of these to 0. levelDataEntry then sets levelTotal_customer and
    /// leveltarget and zeroes leveltip again, while the code here only ever zeroes the others.
    /// </summary>
    public static int levelTotal_customer, leveltarget,levelcurrent_earning, serverdCustomer, leveltip,levelcurrent_likes,level_currentDish,level_comboAmount;
    /// <summary>
    /// Zeroed in Awake and set per level. It is 0 for most levels and between 50 and 110 for the
    /// twelve levels that set it.
    /// </summary>
    public static int level_time;
    int[] levelItems = new int[6] { 1, 1, 0, 0, 0, 0 };
    int[] levelItems_topping = new int[3];
    /// <summary>
    /// Public lists that levelDataEntry appends to. In offline mode, Awake first replaces them with
    /// new empty lists.
    /// </summary>
    public List<int> customerItemsList = new List<int>();
    public List<int> customerOrderNoList = new List<int>();
    private bool istimeReset;
    /// <summary>
    /// Per-level arrays assigned by each case of levelDataEntry and copied element by element into
    /// the public lists. Each call replaces them with new arrays.
    /// </summary>
    int[] itemOrder,custOrder;
    /// <summary>
    /// Not reset in Awake. Only levelDataEntry assigns it, so between calls it holds the value from
    /// the last loaded level.
    /// </summary>
    public static int spawnSpeed;
    /// <summary>
    /// Like spawnSpeed, it is not reset in Awake and keeps the last loaded level's value. It is 30
    /// for levels 1 and 2 and between 14 and 25 elsewhere.
    /// </summary>
    public static float customerWaitingTime;
    /// <summary>
    /// Zeroed at the start of levelDataEntry and then set by the matched case.
    /// </summary>
    public static int targetType, targetType2;

    /// <summary>
    /// Price for each upgrade level: the suffixes 1, 2 and 3 match saved levels 1, 2 and 3 in
    /// itemUpgradeCheck. Main items step 5, 7, 9, toppings step 3, 4, 5, and cupcakes step 6, 8,
    /// 10.
    /// </summary>
    const int burgerPrice1 = 5, burgerPrice2 = 7, burgerPrice3 = 9;
    const int tikkiPrice1 = 5, tikkiPrice2 = 7, tikkiPrice3 = 9;
    const int lattucePrice1 = 3, lattucePrice2 = 4, lattucePrice3 = 5;
    const int tomatoPrice1 = 3, tomatoPrice2 = 4, tomatoPrice3 = 5;
    const int fryPrice1 = 5, fryPrice2 = 7, fryPrice3 = 9;
    const int drinkPrice1 = 5, drinkPrice2 = 7, drinkPrice3 = 9;
    const int hotdogPrice1 = 5, hotdogPrice2 = 7, hotdogPrice3 = 9;
    const int sausagePrice1 = 5, sausagePrice2 = 7, sausagePrice3 = 9;
    const int ketchupPrice1 = 3, ketchupPrice2 = 4, ketchupPrice3 = 5;
    const int cupcake1Price1 = 6, cupcake1Price2 = 8, cupcake1Price3 = 10;
    const int cupcake2Price1 = 6, cupcake2Price2 = 8, cupcake2Price3 = 10;
}
