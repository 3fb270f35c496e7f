/*
 * Collects a customer's payment when the bill sprite is clicked, or one second after the bill is
 * enabled. Collection adds payAmount to the level earnings and adds it again when the coin booster
 * is selected. In offline mode it also adds payAmount to the saved "Total_Cash". It then frees the
 * customer slot, either directly or through the tutorial steps, and checks for level end once time
 * is over. Finally the bill deactivates itself, so the next OnEnable starts the cycle again.
 */
using UnityEngine;

public class onBillClick : MonoBehaviour {

    /// <summary>
    /// Amount credited on collection; it is zeroed after each collection, so a bill enabled again
    /// without a new amount pays nothing.
    /// </summary>
    public int payAmount = 0;
    /// <summary>
    /// One-based customer slot number: the generator's array is indexed with custNo-1, so slot 1
    /// clears generatedCustomer[0].
    /// </summary>
    public int custNo;

	// Use this for initialization
	void Start () {
	
	}

    void OnEnable()
    {
        if (transform.parent.Find("anim") != null)
        {
            transform.parent.Find("anim").gameObject.SetActive(false);
        }
        if (PlayerPrefsX.GetBool("isTuotialActive"))
        {
            // Draws the bill above sprites with a lower sorting order while the tutorial is
            // active.
            GetComponent<SpriteRenderer>().sortingOrder = 300;
        }

        Invoke("OnMouseDown", 1);           // auto collection
    }
    void OnMouseDown()
    {

        CustomerGenration.customerOnScreen--;

        transform.parent.Find("anim").gameObject.SetActive(true);
        DataEntry.levelcurrent_earning += payAmount;

        if (GameUIHandling.isCoinBoosterSelected)
        {
            // A second addition doubles the credit, so a payAmount of 50 adds 100 to the earnings
            // with the booster.
            DataEntry.levelcurrent_earning += payAmount;
        }

        SoundManager.Static.CoinCollectSoundPlay();
        GameObject.Find("UI Root").GetComponent<GameUIHandling>().resetCurrentTargetLabel();

        if (GamePlayHandling.isOfflineMode)
        {
            SoundManager.Static.CoinCollectSoundPlay();
            PlayerPrefs.SetInt("Total_Cash", PlayerPrefs.GetInt("Total_Cash") + payAmount);
            Debug.Log("Total_Cash :" + PlayerPrefs.GetInt("Total_Cash"));
        }

        payAmount = 0;


        if (PlayerPrefsX.GetBool("isTuotialActive"))
        {
            if (GameObject.Find("UI Root").GetComponent<GameUIHandling>().tutorialPanel.transform.Find("tut17").gameObject.activeSelf)
            {
                GameObject.Find("UI Root").GetComponent<GameUIHandling>().tutorialPanel.transform.Find("tut17").gameObject.SetActive(false);

                GameObject.Find("CustomerGeneration").GetComponent<CustomerGenration>().generatedCustomer[custNo-1] = null;
                GameObject.Find("CustomerGeneration").GetComponent<CustomerGenration>().generate_Customer(custNo);

            }
            else
            {
                GameObject.Find("UI Root").GetComponent<GameUIHandling>().tutorialPanel.transform.Find("tut8").gameObject.SetActive(false);
                GameObject.Find("UI Root").GetComponent<GameUIHandling>().tutorialPanel.transform.Find("tut9").gameObject.SetActive(false);

                GameObject.Find("UI Root").GetComponent<GameUIHandling>().tutorialPanel.transform.Find("tut10").gameObject.SetActive(true);        

            }
            GameObject.Find("UI Root").GetComponent<GameUIHandling>().tutorialPanel.transform.Find("tut9").gameObject.SetActive(false);
            GameObject.Find("UI Root").GetComponent<GameUIHandling>().tutorialPanel.transform.Find("tut17").gameObject.SetActive(false);

        }
        else
        {
            GameObject.Find("CustomerGeneration").GetComponent<CustomerGenration>().generatedCustomer[custNo-1] = null;
            GameObject.Find("CustomerGeneration").GetComponent<CustomerGenration>().generate_Customer(custNo);
        }

        if (GameUIHandling.isTimeOver)
        {
            Debug.Log("bbbb time finish on customer handling");
            // The level-over check runs only when time is over and no customer remains on screen.
            if (!GameObject.Find("CustomerGeneration").GetComponent<CustomerGenration>().isCustomerOnScreen())
            {
                GameObject.Find("UI Root").GetComponent<GameUIHandling>().checkForLevelOver(0);
            }
        }

        gameObject.SetActive(false);
    }
}
