/*
 * Spawns customer prefabs into numbered slots and triggers the level-over check once a level's
 * quota has been used up. Start, startGenerationFor_online and startGenerationFor_tut set the slot
 * count and quota, then call generate_Customer once per slot. generate_Customer either asks the UI
 * Root's GameUIHandling to check for level over or starts a coroutine. That coroutine instantiates
 * the next prefab, wires its CustomerHandling to that slot's scene objects and activates it after
 * a delay. The static customerOnScreen and the field current_customerNo track how many customers
 * are showing and how many have been spawned; generatedCustomer is only allocated in Start.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

public class CustomerGenration : MonoBehaviour
{
    public GameObject[] allCustomers;
    private int onScreenCustomers;
    public GameObject[] customer_place;
    public GameObject[] tip_place;
    public GameObject[] generatedCustomer;
    public int current_customerNo;
    private int selectRendom;
    private int total_customer;
    public static int customerOnScreen = 0;
    /// <summary>
    /// Both entries are 12, so every customer starts at x = 12 whichever index is picked.
    /// </summary>
    private int[] initial_xPos = new int[]{ 12, 12 };
    public List<GameObject> currentCustomer = new List<GameObject>();

    private IEnumerator Start()
    {
        customerOnScreen = 0;
        onScreenCustomers = 2;
        current_customerNo = 0;
        total_customer = DataEntry.levelTotal_customer;
        generatedCustomer = new GameObject[onScreenCustomers];
        // Random starting prefab. Later spawns step through allCustomers in order and wrap, e.g.
        // with 3 prefabs and a start of 2 the order is 2, 0, 1, 2.
        selectRendom = UnityEngine.Random.Range(0, allCustomers.Length);
        // Offline without the tutorial, fills slots 1 and 2 half a second apart. Otherwise nothing
        // spawns until an online or tutorial start method is called.
        if (GamePlayHandling.isOfflineMode && (!PlayerPrefsX.GetBool("isTuotialActive")))
        {
            for (int a = 1; a <= onScreenCustomers; a++)
            {
                yield return new WaitForSeconds(0.5f);
                generate_Customer(a);
            }
        }
    }

    public void startGenerationFor_online()
    {
        total_customer = DataEntry.levelTotal_customer;
        for (int a = 1; a <= onScreenCustomers; a++)
        {
            generate_Customer(a);
        }
    }//startGenerationFor_online() function...

    public void startGenerationFor_tut()
    {
        // Only slot 1 is used here. generatedCustomer keeps the size Start gave it.
        onScreenCustomers = 1;
        total_customer = 2;
        current_customerNo = 0;
        for (int a = 1; a <= onScreenCustomers; a++)
        {
            generate_Customer(a);
        }
    }//startGenerationFor_tut() function...

    public void generate_Customer(int custNo)
    {
        if (!GameUIHandling.isTimeOver && GameUIHandling.isStopEverything == false)
        {
            // Level over requires the quota spent, offline mode and no customer counted on screen.
            // Once the quota is spent, nothing else happens.
            if (current_customerNo >= total_customer && GamePlayHandling.isOfflineMode == true && customerOnScreen <= 0)
            {
                GameObject.Find("UI Root").GetComponent<GameUIHandling>().checkForLevelOver(1);
            }
            else if (current_customerNo < total_customer)
            {
                StartCoroutine(generate_Customer_enum(custNo));
            }
        }
    }//generate_Customer() function...

    IEnumerator generate_Customer_enum(int custNo)
    {
        // The bound is re-read every pass and customerOnScreen rises on each spawn, so one call
        // spawns at most one customer. With 0 on screen: pass 0 spawns (count 1), then 1 < 1
        // stops. With 1 on screen: pass 0 spawns (count 2), then 1 < 0 stops.
        for (int a = 0; a < 2 - customerOnScreen; a++)
        {
            // custNo is 1-based. An occupied slot is never overwritten.
            if (current_customerNo < total_customer && generatedCustomer[custNo - 1] == null)
            {
                generatedCustomer[custNo - 1] = Instantiate(allCustomers[selectRendom]);
                selectRendom++;
                current_customerNo++;
                customerOnScreen++;
                if (selectRendom >= allCustomers.Length)
                {
                    selectRendom = 0;
                }
                int xPosNo = UnityEngine.Random.Range(0, initial_xPos.Length);

                generatedCustomer[custNo - 1].GetComponent<CustomerHandling>().initial_pos = new Vector3(initial_xPos[xPosNo], customer_place[custNo - 1].transform.position.y, 0);
                generatedCustomer[custNo - 1].GetComponent<CustomerHandling>().final_pos = customer_place[custNo - 1].transform.position;
                generatedCustomer[custNo - 1].GetComponent<CustomerHandling>().bill_obj = customer_place[custNo - 1].transform.Find("bill_amount").gameObject;
                generatedCustomer[custNo - 1].GetComponent<CustomerHandling>().cust_no = custNo;
                generatedCustomer[custNo - 1].GetComponent<CustomerHandling>().current_customerNo = current_customerNo;
                generatedCustomer[custNo - 1].transform.parent = transform;

                generatedCustomer[custNo - 1].GetComponent<CustomerHandling>().like_Obj = customer_place[custNo - 1].transform.Find("like/like").gameObject;
                generatedCustomer[custNo - 1].GetComponent<CustomerHandling>().dish_obj = customer_place[custNo - 1].transform.Find("like/dish").gameObject;
                generatedCustomer[custNo - 1].GetComponent<CustomerHandling>().tip_obj = tip_place[custNo - 1];
                // Kept hidden during the spawn delay. If time runs out or play stops meanwhile, it
                // stays inactive but remains counted in customerOnScreen and current_customerNo.
                generatedCustomer[custNo - 1].SetActive(false);
                // For example, a spawnSpeed of 3 gives a 2-second wait. The tutorial skips the
                // wait.
                float delay = (DataEntry.spawnSpeed / 1.5f);
                if (PlayerPrefsX.GetBool("isTuotialActive"))
                {
                    delay = 0;
                }
                yield return new WaitForSeconds(delay);
                if ((!GameUIHandling.isTimeOver) && (!GameUIHandling.isStopEverything))
                {
                    generatedCustomer[custNo - 1].SetActive(true);
                }
            }
        }
        // Runs after the loop even when nothing was spawned.
        if (PlayerPrefsX.GetBool("isTuotialActive"))
        {
            GameObject.Find("UI Root").GetComponent<GameUIHandling>().tutorialPanel.transform.Find("tut7").gameObject.SetActive(false);
        }
    }//generate_Customer_enum() function...

    public bool isCustomerOnScreen()
    {
        // Null slots are skipped. Only an active customer counts.
        for (int a = 0; a < generatedCustomer.Length; a++)
        {
            if (generatedCustomer[a] != null)
            {
                if (generatedCustomer[a].activeSelf)
                {
                    return true;
                }
            }
        }
        return false;
    }//isCustomerOnScreen() function...

    public bool isCashOnScreen()
    {
        // Returns true as soon as any customer_place entry is non-null, and false for an empty
        // array.
        for (int a = 0; a < customer_place.Length; a++)
        {
            if (customer_place[a] != null)
            {
                return true;
            }
        }
        return false;
    }//isCashOnScreen()...

    public void allCustomerCashCompleted()
    {
        // Same offline quota condition as generate_Customer, but gated on isCashOnScreen instead
        // of customerOnScreen.
        if (current_customerNo >= total_customer && GamePlayHandling.isOfflineMode && !isCashOnScreen())
        {
            GameObject.Find("UI Root").GetComponent<GameUIHandling>().checkForLevelOver(1);
        }
    }//allCustomerCashCompleted() function...
}//class...
