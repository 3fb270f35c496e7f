/*
 * Drives one customer through a level: it walks from initial_pos to final_pos, takes its order
 * from the queues in DataEntry, loses patience on a repeating timer, then walks back to
 * initial_pos and destroys itself once it is served or its patience runs out. Both ways out end in
 * checkAmount, which prices the served items, gives tips, likes or a bill, frees the customer's
 * CustomerGenration slot and asks for a replacement. The customer keeps
 * CustomerGenration.currentCustomer in step, adding itself on arrival and removing itself when it
 * leaves. checkLayer shifts sprite sorting orders by a signed amount, and the calls over a
 * customer's life are -20 at Start, +10 on arrival and -30 on leaving.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CustomerHandling : MonoBehaviour {

	/// <summary>
	/// A 1-based slot number: checkAmount clears generatedCustomer[cust_no - 1] and asks
	/// CustomerGenration for a new customer in that same slot.
	/// </summary>
	public int cust_no;
	/// <summary>
	/// Passed to resetCustomerLabel on arrival; in tutorial mode, 1 or 2 picks which fixed order is
	/// shown.
	/// </summary>
	public int current_customerNo;
	public Vector3 initial_pos;
	public Vector3 final_pos;
	/// <summary>
	/// isComing holds from Start until final_pos is reached; isGoing (served) or isTimeOut
	/// (patience gone) sends the customer back to initial_pos.
	/// </summary>
	bool isComing;
	bool isGoing;
	bool isTimeOut;
	DataEntry DE;
	public GameObject OrderPrompt;
	public GameObject bar;
	public GameObject bill_obj;
    public GameObject like_Obj;
    public GameObject dish_obj;
	public GameObject tip_obj;

	public Transform[] order_place;
	/// <summary>
	/// Patience from 100 down to 0; it drives the bar, the face, the tip band and the like.
	/// </summary>
	public float currentHealth;

	/// <summary>
	/// Number of items ordered; checkServedItem and checkAmount compare the count of "served"
	/// children against it.
	/// </summary>
	int noOfOrders;
	int billAmount;
	int orderItemNo;

    /// <summary>
    /// Guards the payout and slot release in checkAmount, so a repeated call can't decrement
    /// customerOnScreen or regenerate the slot twice.
    /// </summary>
    bool callOnlyOnce = true;
	public GameObject expression;
	public Sprite openEye;
	public Sprite closeEye;

	/// <summary>
	/// Passed through to every SoundManager customer sound call.
	/// </summary>
	public int CustomerIndex;
	GameUIHandling GUIH;
	CustomerGenration CG;
    /// <summary>
    /// True until a like has been given; checkAmount clears it, so one customer yields at most one
    /// like.
    /// </summary>
    bool isLikeAdded;

	/// <summary>
	/// Each flag is set on the first entry into its mood band, so the impatient and angry sounds
	/// play once per customer.
	/// </summary>
	bool isImpatientSound, isAngrySound;
    void Start () {
        callOnlyOnce = true;
        isLikeAdded = true;
        isComing = true;
		isGoing = false;
		isTimeOut =false;
		noOfOrders = 0;
		billAmount = 0;
		currentHealth = 100f;
		// Lookups by scene object name; if an object is missing, the GetComponent call on the null
		// result throws.
		DE = GameObject.Find ("PlayMode").GetComponent<DataEntry>();
        GUIH = GameObject.Find("UI Root").GetComponent<GameUIHandling>();
		OrderPrompt.SetActive (false);
		// Pushes the customer's sprites 20 orders back while it walks in.
		checkLayer (-20);
		CG = GameObject.Find ("CustomerGeneration").GetComponent<CustomerGenration>();

		// A customer spawned after the level has been stopped takes itself off the active list and
		// is destroyed almost at once.
		if (GameUIHandling.isStopEverything) {
			if(CG.currentCustomer.Contains(this.gameObject)){
				CG.currentCustomer.Remove(this.gameObject);
			}
			Destroy(this.gameObject, 0.01f);
		}
	}
	void FixedUpdate () {
		if (tag != "enemy") {
			if (isComing) {
				// MoveTowards lands exactly on the target when less than one step remains, so the
				// equality test does become false. The speed is 5 units per second, and
				// Time.deltaTime inside FixedUpdate is the fixed step.
				if (transform.position != final_pos) {
					transform.position = Vector3.MoveTowards (transform.position, final_pos, Time.deltaTime * 5);
				} else {
					isComing = false;
					transform.position = final_pos;
					GUIH.resetCustomerLabel (current_customerNo);
					SoundManager.Static.CustomerComeSoundPlay (CustomerIndex);

					checkLayer (10);
					transform.Find ("Order").gameObject.SetActive (true);

					// Null entries left by destroyed customers are purged; i-- keeps the index on
					// the element that shifted into the removed place.
					for (int i = 0; i < CG.currentCustomer.Count; i++) {
						if(CG.currentCustomer[i] == null){
							CG.currentCustomer.RemoveAt(i);
							i--;
						}
					}
					if(!CG.currentCustomer.Contains(this.gameObject)){
						CG.currentCustomer.Add(this.gameObject);
					}
					checkForOrderItem ();
					currentHealth = 100f;
					StartCoroutine ("blinkEye");
					// Patience ticks four times a second, with the first tick after half a second.
					InvokeRepeating ("health_bar_fn", 0.5f, 0.25f);

					// for others
					if (DataEntry.targetType == 3) {
						// Target type 3 shows a thumbs-up, which health_bar_fn hides once patience
						// falls to 70 or below.
						transform.Find ("Order/like").gameObject.SetActive(true);
					}
					SoundManager.Static.ShowOrderPlay();
				}
			}
			if (isGoing || isTimeOut) {
				if (transform.Find ("Order").gameObject.activeSelf) {
					// Hidden on the first leaving frame, so no dish can be served on the way out.
					transform.Find ("Order").gameObject.SetActive (false);
				}
				if (transform.position != initial_pos) {
					if (tag != "enemy") {
						transform.position = Vector3.MoveTowards (transform.position, initial_pos, Time.deltaTime * 5);
					}
				} else {
					// Back at the start point: flags are cleared and the object leaves the active
					// list before it is destroyed.
					isGoing = false;
					isTimeOut = false;
					if(CG.currentCustomer.Contains(this.gameObject)){
						CG.currentCustomer.Remove(this.gameObject);
					}
					Destroy (this.gameObject, 0.1f);
				}
			}
		}
	}

	/// <summary>
	/// Waits a whole number of seconds from 1 to 7 (integer Random.Range excludes the max), closes
	/// both eyes for 0.2 s, then restarts itself by name, which lets StopCoroutine("blinkEye") in
	/// checkAmount end the loop.
	/// </summary>
	IEnumerator blinkEye(){
		int blinkDelay = UnityEngine.Random.Range (1, 8);
		yield return new WaitForSeconds (blinkDelay);
		transform.Find ("customer/eye1").GetComponent<SpriteRenderer> ().sprite = closeEye;
		transform.Find ("customer/eye2").GetComponent<SpriteRenderer> ().sprite = closeEye;
		yield return new WaitForSeconds (0.2f);
		transform.Find ("customer/eye1").GetComponent<SpriteRenderer>().sprite = openEye;
		transform.Find ("customer/eye2").GetComponent<SpriteRenderer> ().sprite = openEye;
		StartCoroutine ("blinkEye");
    }
	void health_bar_fn()
	{
		// Each tick subtracts 100 / (customerWaitingTime * 4), so patience empties in
		// customerWaitingTime seconds: with 20, each tick takes 1.25 and 80 ticks reach 0. In
		// tutorial mode nothing is subtracted. Bands: above 70 happy, above 40 up to 70 impatient,
		// 40 or less angry.
		if (currentHealth > 0) {
			if (!PlayerPrefsX.GetBool ("isTuotialActive")) {
				currentHealth -= (100f) / (DataEntry.customerWaitingTime * 4);
			}
			// The bar height follows patience: 55 gives a y scale of 0.55.
			bar.transform.localScale = new Vector3 (1f, currentHealth / 100f, 1f);
			if (currentHealth > 70) {
				expression.transform.Find ("exp1").gameObject.SetActive(true);
				expression.transform.Find ("exp2").gameObject.SetActive(false);
				expression.transform.Find ("exp3").gameObject.SetActive(false);

				OrderPrompt.transform.Find("smile1").gameObject.SetActive(true);
				OrderPrompt.transform.Find("smile2").gameObject.SetActive(false);
				OrderPrompt.transform.Find("smile3").gameObject.SetActive(false);

			} 
			else if (currentHealth > 40 && currentHealth <=70) {

				// Leaving the top band removes the thumbs-up, in line with checkAmount's like rule
				// of health above 70.
				transform.Find ("Order/like").gameObject.SetActive(false);
				expression.transform.Find ("exp1").gameObject.SetActive(false);
				expression.transform.Find ("exp2").gameObject.SetActive(true);
				expression.transform.Find ("exp3").gameObject.SetActive(false);

				OrderPrompt.transform.Find("smile1").gameObject.SetActive(false);
				OrderPrompt.transform.Find("smile2").gameObject.SetActive(true);
				OrderPrompt.transform.Find("smile3").gameObject.SetActive(false);

                //play impati 
                if (!isImpatientSound)
                {
                    isImpatientSound = true;
					SoundManager.Static.CustomerImpatientSoundPlay(CustomerIndex);
                }
			} 
			else if (currentHealth <= 40) {
				expression.transform.Find ("exp1").gameObject.SetActive(false);
				expression.transform.Find ("exp2").gameObject.SetActive(false);
				expression.transform.Find ("exp3").gameObject.SetActive(true);

				OrderPrompt.transform.Find("smile1").gameObject.SetActive(false);
				OrderPrompt.transform.Find("smile2").gameObject.SetActive(false);
				OrderPrompt.transform.Find("smile3").gameObject.SetActive(true);

                //play angry
                if (!isAngrySound)
                {
                    isAngrySound = true;
					SoundManager.Static.CustomerAngrySoundPlay(CustomerIndex);
                }
			}
		} else {
			// Runs on the first tick that finds patience at or below zero. Health is clamped to 0
			// and the timer stops, so checkAmount sees 0 and gives no tip and no like.
			currentHealth = 0f;
			bar.transform.localScale = new Vector3 (1f, currentHealth / 100f, 1f);
			CancelInvoke ("health_bar_fn");

			SoundManager.Static.CustomerLeaveSoundPlay(CustomerIndex);

			isTimeOut = true;
			checkAmount ();
            Debug.Log("time out and m going,,, bill amount :" + billAmount);

			// for other targets
			// reset thumbs up up one
			if (DataEntry.targetType == 3) {
				transform.Find ("Order/like").gameObject.SetActive(false);
            }

		}
	}

    //--------

    void tut1() {
        // Invoked 0.2 s after the tutorial order appears, to open the matching tutorial step
        // panel.
        GameObject.Find("UI Root").GetComponent<GameUIHandling>().tutorialPanel.transform.Find("tut8").gameObject.SetActive(true);
    }

    void tut2() {
        GameObject.Find("UI Root").GetComponent<GameUIHandling>().tutorialPanel.transform.Find("tut11").gameObject.SetActive(true);
    }

	/// <summary>
	/// Shows the order bubble and fills it with item prefabs from DataEntry.allOrders, setting
	/// noOfOrders.
	/// </summary>
	void checkForOrderItem(){
        OrderPrompt.SetActive(true);
        // Tutorial: one order, with a fixed item in order_place[1] for customers 1 and 2.
        if (PlayerPrefsX.GetBool("isTuotialActive")) {
            noOfOrders = 1;
            if (current_customerNo == 1) {
                GameObject orderItem = Instantiate(DE.allOrders[0]);
                orderItem.transform.parent = OrderPrompt.transform;
                orderItem.transform.localPosition = order_place[1].transform.localPosition;
                orderItem.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
                // Stripping "(Clone)" matters because checkAmount prices each served child by its
                // name through itemPricetoPay.
                orderItem.name = orderItem.name.Replace("(Clone)", string.Empty);

                if (PlayerPrefsX.GetBool("isTuotialActive")) {
                    Invoke("tut1",0.2f);
                    // Raises the customer by 200 so it draws above the tutorial panel; item
                    // children get 202, which keeps them above the item's own sprite.
                    checkLayer(200);
                    SpriteRenderer sr = orderItem.GetComponent<SpriteRenderer>();
                    sr.sortingOrder = sr.sortingOrder +200;

                    foreach (Transform child in orderItem.transform) {
                        // if it has a spriteRenderer....
                        if (child.GetComponent<SpriteRenderer>() != null) {
                            SpriteRenderer csr = child.GetComponent<SpriteRenderer>();
                            csr.sortingOrder = csr.sortingOrder + 202;

                        }
                    }

                }
            } else if (current_customerNo == 2) {
                GameObject orderItem = Instantiate(DE.allOrders[4]);
                orderItem.transform.parent = OrderPrompt.transform;
                orderItem.transform.localPosition = order_place[1].transform.localPosition;
                orderItem.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
                orderItem.name = orderItem.name.Replace("(Clone)", string.Empty);
                if (PlayerPrefsX.GetBool("isTuotialActive")) {
                    Invoke("tut2", 0.2f);
                    checkLayer(200);
                    SpriteRenderer sr = orderItem.GetComponent<SpriteRenderer>();
                    sr.sortingOrder = sr.sortingOrder + 200;

                    foreach (Transform child in orderItem.transform) {
                        // if it has a spriteRenderer....
                        if (child.GetComponent<SpriteRenderer>() != null) {
                            SpriteRenderer csr = child.GetComponent<SpriteRenderer>();
                            csr.sortingOrder = csr.sortingOrder + 202;

                        }
                    }
                }
            }
        } else {
            // Normal play takes one count off the front of customerOrderNoList, then that many
            // indices off customerItemsList. For example, counts [2, ...] and items [5, 1, ...]
            // place allOrders[5] at order_place[0] and allOrders[1] at order_place[1]. An empty
            // count list leaves noOfOrders at its earlier value.
            if (DE.customerOrderNoList.Count > 0) {
                noOfOrders =DE.customerOrderNoList [0];
                DE.customerOrderNoList.RemoveAt (0);
            }
            for (int i = 1; i <= noOfOrders; i++) {
                if (DE.customerItemsList.Count > 0) {
                    orderItemNo = DE.customerItemsList [0];
                    DE.customerItemsList.RemoveAt (0);

                    GameObject orderItem = Instantiate (DE.allOrders [orderItemNo], Vector3.zero, Quaternion.identity);
                    orderItem.transform.parent = OrderPrompt.transform;
                    orderItem.transform.localPosition = order_place [i - 1].transform.localPosition;
                    orderItem.transform.localScale = new Vector3 (0.8f, 0.8f, 1f);
                    orderItem.name = orderItem.name.Replace ("(Clone)", string.Empty);
                }
            }
        }
	}

	public void checkServedItem(){
		int servedCount = 0;
		// Every serve adds 20 patience, capped at 100 (85 becomes 100), even when more items are
		// still owed.
		if (currentHealth < 100) {
			currentHealth += 20f;
			if(currentHealth > 100f){
				currentHealth = 100f;
			}
		}

		for (int i = 0; i < OrderPrompt.transform.childCount; i++) {
			if(OrderPrompt.transform.GetChild(i).tag == "served"){
				servedCount++;
			}
		}
		// The customer leaves once the number of children tagged "served" under OrderPrompt
		// equals noOfOrders, so a partial serve just tops up patience. Dishes are tagged when
		// tapped, so a second dish arriving after that count is met finds the customer going.
		if (servedCount == noOfOrders && !isGoing) {
			// A served customer loses no more patience while walking away.
			CancelInvoke ("health_bar_fn");
			// Counts the customer as served for the level before checkAmount uses the current
			// patience for the tip.
			DataEntry.serverdCustomer ++;
			checkAmount ();
			if(CG.currentCustomer.Contains(this.gameObject)){
				CG.currentCustomer.Remove(this.gameObject);
			}
			transform.Find ("Order").gameObject.SetActive (false);
			isGoing = true;
		}
	}

	void checkAmount(){
        // A like needs health strictly above 70, target type 3, and no like given yet.
        if(currentHealth > 70  && DataEntry.targetType == 3 && isLikeAdded) {
            Debug.Log("hiiiiiiiiiiiiiiiiiiiiiiiiiiiiiiiiiiiiiiiiiiiiii");
            isLikeAdded = false;

            DataEntry.levelcurrent_likes++;
            like_Obj.SetActive(true);
            like_Obj.GetComponent<Animation>().Play();
            GameObject.Find("UI Root").GetComponent<GameUIHandling>().resetCurrentTargetLabel();
            like_Obj.GetComponent<Animation>().Play();
            SoundManager.Static.likeCollectSoundPlay();
        }

		// The bill is the sum of the prices of the bubble's children tagged "served"; unserved
		// items add nothing.
		billAmount = 0;
		foreach (Transform child in OrderPrompt.transform) {
			if(child.tag == "served"){
				billAmount +=	DE.itemPricetoPay (child.name);
			}
		}
		// bill stuff
		if(CG.currentCustomer.Contains(this.gameObject)){
			CG.currentCustomer.Remove(this.gameObject);
		}
		transform.Find ("Order").gameObject.SetActive (false);

		// The tip bands use 70 inclusively while the like needs more than 70, so health of exactly
		// 70 earns the +4 tip but no like. Below 40 there is no tip.
		if (currentHealth >= 70) {
			DataEntry.leveltip += 4;
			if (tip_obj != null) {
				tip_obj.SetActive (true);
				tip_obj.GetComponent<UILabel> ().text = "+4";
				tip_obj.GetComponent<Animation> ().Play ();
			}
			DataEntry.levelcurrent_earning +=4;
		} else if (currentHealth >= 40 && currentHealth < 70) {
			DataEntry.leveltip += 2;
			if (tip_obj != null) {
				tip_obj.SetActive (true);
				tip_obj.GetComponent<UILabel> ().text = "+2";
				tip_obj.GetComponent<Animation> ().Play ();
			}
			DataEntry.levelcurrent_earning +=2;

		}

        if (billAmount > 0) {
            // Target type 1 hands the amount and slot to bill_obj instead of paying here; this
            // branch frees no slot.
            if (DataEntry.targetType == 1) {
                bill_obj.SetActive(true);
                bill_obj.GetComponent<onBillClick>().payAmount = billAmount;
                bill_obj.GetComponent<onBillClick>().custNo = cust_no;
            } else {
				Debug.Log ("custNo :" + cust_no);
				// Other targets pay at once: level earnings and the stored Total_Cash grow by the
				// bill, then the slot is freed and refilled.
				if (callOnlyOnce) {
                    callOnlyOnce = false;
					DataEntry.levelcurrent_earning +=billAmount;
					PlayerPrefs.SetInt ("Total_Cash", PlayerPrefs.GetInt ("Total_Cash") + billAmount);
					CustomerGenration.customerOnScreen--;
					GameObject.Find ("CustomerGeneration").GetComponent<CustomerGenration> ().generatedCustomer [cust_no - 1] = null;
					GameObject.Find ("CustomerGeneration").GetComponent<CustomerGenration> ().generate_Customer (cust_no);
				}
				// After the level clock runs out, the level-over check runs when this was the last
				// customer on screen.
				if (GameUIHandling.isTimeOver) {
					Debug.Log ("only check when level time finish on customer handling");
					if (!GameObject.Find ("CustomerGeneration").GetComponent<CustomerGenration> ().isCustomerOnScreen ()) {
						GameObject.Find ("UI Root").GetComponent<GameUIHandling> ().checkForLevelOver (0);
					}
				}

            }
        } else {
			// With nothing served there is no cash, but the slot is still freed and refilled once.
			if (callOnlyOnce) {
                callOnlyOnce = false;
				CustomerGenration.customerOnScreen--;
				GameObject.Find ("CustomerGeneration").GetComponent<CustomerGenration> ().generatedCustomer [cust_no - 1] = null;
				GameObject.Find ("CustomerGeneration").GetComponent<CustomerGenration> ().generate_Customer (cust_no);
			}
			if (GameUIHandling.isTimeOver) {
				Debug.Log ("only check when level time finish on customer handling");
				if (!GameObject.Find ("CustomerGeneration").GetComponent<CustomerGenration> ().isCustomerOnScreen ()) {
					GameObject.Find ("UI Root").GetComponent<GameUIHandling> ().checkForLevelOver (0);
				}
			}
		}

		// Blinking stops with both eyes left open.
		StopCoroutine ("blinkEye");
		transform.Find ("customer/eye1").GetComponent<SpriteRenderer> ().sprite = openEye;
		transform.Find ("customer/eye2").GetComponent<SpriteRenderer> ().sprite = openEye;
		// Drops the customer 30 orders as it walks away.
		checkLayer (-30);

		// complete target check here
		int servedCount = 0;
		// The bubble's children are counted again, since the timeout path reaches here without
		// checkServedItem.
		for (int i = 0; i < OrderPrompt.transform.childCount; i++) {
			if(OrderPrompt.transform.GetChild(i).tag == "served"){
				servedCount++;
			}
		}
		// With targetType2 equal to 3, leaving with any order item unserved stops everything and
		// runs the level-over check, unless the level is already stopped.
		if (servedCount != noOfOrders && DataEntry.targetType2 == 3 && !GameUIHandling.isStopEverything) {
			GameUIHandling.isStopEverything = true;
			GameObject.Find ("UI Root").GetComponent<GameUIHandling> ().checkForLevelOver (0);
		}
	}

	/// <summary>
	/// Adds layerAdd to the sorting order of each direct child of "customer" that has a
	/// SpriteRenderer, of the grandchildren under active expression children, and in tutorial mode
	/// of the bubble and its smiles.
	/// </summary>
	void checkLayer(int layerAdd){
		GameObject customer = transform.Find ("customer").gameObject;

		// Every child of "customer" that has a sprite has its sorting order shifted.
		for (int i = 0; i < customer.transform.childCount; i++) {
			// if it has a spriteRenderer....
			if (customer.transform.GetChild(i).GetComponent<SpriteRenderer>() != null) {
				SpriteRenderer csr = customer.transform.GetChild(i).GetComponent<SpriteRenderer>();
				csr.sortingOrder = csr.sortingOrder + layerAdd;
			}
		}

		for (int i = 0; i < expression.transform.childCount; i++) {
			// Only faces active at the time of the call shift; faces hidden then keep their old
			// order.
			if (expression.transform.GetChild (i).gameObject.activeSelf) {
				foreach (Transform child in expression.transform.GetChild(i)) {
						SpriteRenderer csr = child.GetComponent<SpriteRenderer> ();
						csr.sortingOrder = csr.sortingOrder + layerAdd;
				}
			}
		}
		// pple prefs for tutorial
		if (PlayerPrefsX.GetBool ("isTuotialActive")) {
			SpriteRenderer sr1 = OrderPrompt.GetComponent<SpriteRenderer>();
			sr1.sortingOrder = sr1.sortingOrder + layerAdd;
			SpriteRenderer sr2 = OrderPrompt.transform.Find("smile1").GetComponent<SpriteRenderer>();
			sr2.sortingOrder = sr2.sortingOrder + layerAdd;
			SpriteRenderer sr3 = OrderPrompt.transform.Find("smile1/bg").GetComponent<SpriteRenderer>();
			sr3.sortingOrder = sr3.sortingOrder + layerAdd;
			SpriteRenderer sr4 = OrderPrompt.transform.Find("smile2").GetComponent<SpriteRenderer>();
			sr4.sortingOrder = sr4.sortingOrder + layerAdd;
			SpriteRenderer sr5 = OrderPrompt.transform.Find("smile2/bg").GetComponent<SpriteRenderer>();
			sr5.sortingOrder = sr5.sortingOrder + layerAdd;
			SpriteRenderer sr6 = OrderPrompt.transform.Find("smile3").GetComponent<SpriteRenderer>();
			sr6.sortingOrder = sr6.sortingOrder + layerAdd;
			SpriteRenderer sr7 = OrderPrompt.transform.Find("smile3/bg").GetComponent<SpriteRenderer>();
			sr7.sortingOrder = sr7.sortingOrder + layerAdd;
		}
	}

    #region Target1 only
    /// <summary>
    /// For target type 2, counts a collected dish, plays its animation and sound, and refreshes the
    /// target label.
    /// </summary>
    public void playDishAnim() {
        if (DataEntry.targetType == 2) {
            dish_obj.SetActive(true);
            dish_obj.GetComponent<Animation>().Play();
            DataEntry.level_currentDish++;
            GameObject.Find("UI Root").GetComponent<GameUIHandling>().resetCurrentTargetLabel();
            SoundManager.Static.DishCollectSoundPlay();
        }
    }

    /// <summary>
    /// Hides the served item after 0.7 s, then runs checkServedItem; the hidden item stays a child
    /// of the bubble, so its "served" tag still counts.
    /// </summary>
    public void startFalse(GameObject servedItem) {
        StartCoroutine(falseSelected_obj(servedItem));
    }

    IEnumerator falseSelected_obj(GameObject servedItem) {
        yield return new WaitForSeconds(0.7f);
        servedItem.SetActive(false);
        checkServedItem();
    }


    #endregion
}
