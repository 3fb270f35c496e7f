/*
 * Controls a prepared dish on the counter, chosen by its object name: a drink, a fry, or a burger
 * or sausage whose name is rebuilt from its active parts. In offline mode a drink first brews
 * through a self-restarting coroutine, with a looping fill sound, and becomes tappable when done.
 * Once isCanDrag is true, a tap claims the first matching unserved order among the current
 * customers. A quick second tap on a dish other than a drink or fry sends it to the dustbin
 * instead. FixedUpdate then flies the dish to its target, finishes the serve or the disposal, and
 * destroys it.
 */
using UnityEngine;
using System.Collections;

public class itemsHandling : MonoBehaviour
{

    public bool isDropped = false;
    /// <summary>
    /// Gates serving. startDrinkMaking sets it for a drink when brewing ends; other dishes depend
    /// on it being set from outside this class.
    /// </summary>
    public bool isCanDrag = false;
    /// <summary>
    /// Base sorting order for a picked-up dish; child sprite i is drawn at pickUpLayer + i + 1, so
    /// the parts stack in child order.
    /// </summary>
    public int pickUpLayer = 0;
    Vector3 initial_position;
    Vector3 initial_scale;
    int initial_layer;
    /// <summary>
    /// PlayerPrefs key that holds the brew length in ticks; it is set only for an offline drink.
    /// </summary>
    string makingKey;
    /// <summary>
    /// Ticks already waited by startDrinkMaking; it is reset to 0 when the drink is ready.
    /// </summary>
    int count;
    public Sprite readyImg, pickUpImg;
    public Sprite[] drinkImg;

    DataEntry DE;
    CustomerGenration CG;
    /// <summary>
    /// True from the moment a tap claims a target until FixedUpdate reaches it; while it is true,
    /// further taps only play the lock sound.
    /// </summary>
    bool isFound;
    Vector3 targetPos;
    /// <summary>
    /// selected_obj is the claimed order slot under a customer's Order, or the Dustbin.
    /// selectedCustomer is the object the dish flies to, which is the customer root for a serve.
    /// </summary>
    GameObject selected_obj, selectedCustomer;
    /// <summary>
    /// touchCount counts taps on a non-drink, non-fry dish outside the tutorial. FixedUpdate resets
    /// it once touchTime, which every tap zeroes, passes 0.3 s, so two taps within 0.3 s make a
    /// double tap.
    /// </summary>
    int touchCount;
    float touchTime;
    bool isCollide;
    // Use this for initialization
    void Start()
    {
        isFound = false;
        // Scene objects named PlayMode and CustomerGeneration must exist when this runs, or these
        // lookups throw.
        DE = GameObject.Find("PlayMode").GetComponent<DataEntry>();
        CG = GameObject.Find("CustomerGeneration").GetComponent<CustomerGenration>();
        count = 0;
        initial_position = transform.position;
        initial_layer = transform.GetComponent<SpriteRenderer>().sortingOrder;
        initial_scale = transform.localScale;
        // Brewing starts only for a drink in offline mode; while the tutorial flag is on, the
        // drink and its fill_anim child are also lifted by 220 sorting steps.
        if (GamePlayHandling.isOfflineMode && name == "drink")
        {
            makingKey = "DrinkMakingTime_first";
            // Started by name, because StopCoroutine with the same string affects only coroutines
            // started this way.
            StartCoroutine("startDrinkMaking");
            //Tutorial layer
            if (PlayerPrefsX.GetBool("isTuotialActive"))
            {
                SpriteRenderer r = GetComponent<SpriteRenderer>();
                r.sortingOrder = r.sortingOrder + 220;
                if (name == "drink")
                {
                    SpriteRenderer r1 = transform.Find("fill_anim").GetComponent<SpriteRenderer>();
                    r1.sortingOrder = r1.sortingOrder + 220;
                }
            }
        }
        // The fill sound loops from the start; music_on defaults to 1, so it plays unless music
        // was turned off.
        if (GamePlayHandling.isOfflineMode && name == "drink")
        {
            transform.Find("fill_anim").gameObject.SetActive(true);
            transform.Find("fill_anim").GetComponent<AudioSource>().clip = SoundManager.Static.CoffeeFillSound;
            transform.Find("fill_anim").GetComponent<AudioSource>().loop = true;
            if (PlayerPrefs.GetInt("music_on", 1) == 1)
            {
                transform.Find("fill_anim").GetComponent<AudioSource>().Play();
            }
            else
            {
                transform.Find("fill_anim").GetComponent<AudioSource>().Stop();
            }
        }
        // Renames burgers and sausages right away, so a dish already carries the order-style name
        // before any tap or topping.
        if (GamePlayHandling.isOfflineMode)
        {
            if (name == "burger" || name == "sausage")
            {
                changeBurgerSasImg_local();
            }
        }
    }

    /// <summary>
    /// One brew tick per call: it waits 1 s, or 0.01 s with the instant booster, and then either
    /// starts a fresh copy of itself or finishes.
    /// </summary>
    IEnumerator startDrinkMaking()
    {
        if (!GameUIHandling.isInstantBoosterSelected)
        {
            yield return new WaitForSeconds(1f);
        }
        else
        {
            yield return new WaitForSeconds(0.01f);
        }

        // With DrinkMakingTime_first = 5, count goes 0, 1, 2, 3 and the fourth call finishes, so
        // the drink is ready after 4 waits, one fewer than the key. An unset key reads 0 and
        // finishes after one wait.
        if (count < PlayerPrefs.GetInt(makingKey) - 2)
        {
            count++;
            StartCoroutine("startDrinkMaking");
        }
        else
        {
            // Only from here on can the drink be tapped to serve.
            isCanDrag = true;
            count = 0;
            transform.Find("fill_anim").gameObject.SetActive(false);
            // drinkUpdateNo_first is 1-based and must lie between 1 and drinkImg.Length. An unset
            // key reads as 1.
            this.GetComponent<SpriteRenderer>().sprite = drinkImg[PlayerPrefs.GetInt("drinkUpdateNo_first", 1) - 1];
            //Tutorial layer
            if (PlayerPrefsX.GetBool("isTuotialActive"))
            {
                //setCorrectTutorial
                GameObject.Find("UI Root").GetComponent<GameUIHandling>().tutorialPanel.transform.Find("tut14").gameObject.SetActive(false);
                // During the tutorial, a finished drink moves the tutorial panel on from step
                // tut14 to tut16.
                GameObject.Find("UI Root").GetComponent<GameUIHandling>().tutorialPanel.transform.Find("tut16").gameObject.SetActive(true);
            }
            SoundManager.Static.ReadySoundPlay();
            StopCoroutine("startDrinkMaking");
        }
    }
    /// <summary>
    /// Keeps the drink's fill sound in line with the settings each frame, but only while fill_anim
    /// is active. A global pause or a music_on of 0 stops it, and turning music back on restarts
    /// it.
    /// </summary>
    void Update()
    {
        if (name == "drink")
        {
            if (!SoundManager.Static.PauseSound)
            {
                if (PlayerPrefs.GetInt("music_on", 1) == 1)
                {
                    if (transform.Find("fill_anim").gameObject.activeSelf)
                    {
                        if (!transform.Find("fill_anim").GetComponent<AudioSource>().isPlaying)
                        {
                            transform.Find("fill_anim").GetComponent<AudioSource>().Play();
                        }
                    }
                }
                else
                {
                    if (transform.Find("fill_anim").gameObject.activeSelf)
                    {
                        if (transform.Find("fill_anim").GetComponent<AudioSource>().isPlaying)
                        {
                            transform.Find("fill_anim").GetComponent<AudioSource>().Stop();
                        }
                    }
                }
            }
            else
            {
                if (transform.Find("fill_anim").gameObject.activeSelf)
                {
                    if (transform.Find("fill_anim").GetComponent<AudioSource>().isPlaying)
                    {
                        transform.Find("fill_anim").GetComponent<AudioSource>().Stop();
                    }
                }
            }
        }
    }
    void FixedUpdate()
    {
        if (isCanDrag)
        {
            // Inside FixedUpdate, Time.deltaTime is the fixed step, so touchTime and the flight
            // below advance in real seconds.
            touchTime += Time.deltaTime;
            if (touchTime > 0.3f)
            {
                touchCount = 0;
            }
            if (isFound)
            {

                // A dustbin target leaves selectedCustomer null, so the dish flies to
                // selected_obj, the Dustbin, instead.
                if (selectedCustomer == null)
                {
                    selectedCustomer = selected_obj;
                }
                // The dish flies at 15 units per second; a served dish flies to the customer's
                // root, not to the order slot.
                if (transform.position != selectedCustomer.transform.position)
                {
                    transform.position = Vector3.MoveTowards(transform.position, selectedCustomer.transform.position, Time.deltaTime * 15f);
                }
                else
                {
                    isFound = false;
                    // Any target other than the object named Dustbin counts as a served order.
                    if (selected_obj.name != "Dustbin")
                    {
                        // The slot was already tagged served on the tap; the tick and the customer
                        // calls here mark the order as done.
                        selected_obj.tag = "served";
                        selected_obj.transform.Find("tick").gameObject.SetActive(true);
                        SoundManager.Static.orderDonePlay();
                        if (selectedCustomer != null)
                        {
                            selectedCustomer.GetComponent<CustomerHandling>().startFalse(selected_obj);
                            selectedCustomer.GetComponent<CustomerHandling>().playDishAnim();
                        }
                        //Tutorial layer
                        if (PlayerPrefsX.GetBool("isTuotialActive") && name.Contains("burger"))
                        {
                            Debug.Log("moe nexttt");
                            //setCorrectTutorial
                            GameObject.Find("UI Root").GetComponent<GameUIHandling>().tutorialPanel.transform.Find("tut8").gameObject.SetActive(false);
                            GameObject.Find("UI Root").GetComponent<GameUIHandling>().tutorialPanel.transform.Find("tut9").gameObject.SetActive(true);
                        }
                        if (PlayerPrefsX.GetBool("isTuotialActive") && name.Contains("drink"))
                        {
                            //setCorrectTutorial
                            GameObject.Find("UI Root").GetComponent<GameUIHandling>().tutorialPanel.transform.Find("tut16").gameObject.SetActive(false);
                            GameObject.Find("UI Root").GetComponent<GameUIHandling>().tutorialPanel.transform.Find("tut17").gameObject.SetActive(true);
                        }
                        // The dish, and a drink's fill child, are hidden at once, so nothing shows
                        // during the short destroy delay.
                        if (GetComponent<SpriteRenderer>() != null)
                        {
                            GetComponent<SpriteRenderer>().enabled = false;
                        }
                        if (transform.name == "drink")
                        {
                            transform.Find("fill").gameObject.SetActive(false);
                        }
                        // Each serve adds to the shared combo count; the serve that takes it from
                        // 0 to 1 starts the bonus.
                        GameUIHandling.comboDishCount++;
                        GameObject.Find("UI Root").GetComponent<GameUIHandling>().resetComboLabel();
                        if (GameUIHandling.comboDishCount == 1)
                        {
                            GameObject.Find("UI Root").GetComponent<GameUIHandling>().startBonus();
                        }
                    }
                    else
                    {
                        // Disposal: the dustbin's first child, shown on the tap, is hidden again,
                        // and dustbinHandling plays the throw-away and may end a WASTE level.
                        selected_obj.transform.GetChild(0).gameObject.SetActive(false);
                        if (selected_obj.GetComponent<dustbinHandling>() != null)
                        {
                            selected_obj.GetComponent<dustbinHandling>().checkForDustbin();
                        }
                    }
                    // isFound was cleared above, so any physics steps before the 0.02 s destroy do
                    // nothing.
                    Destroy(gameObject, 0.02f);
                }
            }
        }
    }

    /// <summary>
    /// Each tap zeroes touchTime, so a second tap within 0.3 s still sees touchCount 2 here.
    /// Drinks, fries and every tap during the tutorial never raise touchCount, so they can't be
    /// binned by a double tap.
    /// </summary>
    void OnMouseDown()
    {
        touchTime = 0;
        if (!PlayerPrefsX.GetBool("isTuotialActive"))
        {
            if (name != "drink" && name != "fry")
            {
                touchCount++;
            }
        }
        // The name is rebuilt from the active parts in tikki, tomato, lattuce order; with tikki
        // and lattuce active it becomes "burger+tikki+lattuce". It has to equal an order slot's
        // name exactly to be served.
        if (name.Contains("burger"))
        {
            string prefix = "burger";
            if (transform.Find("tikki").gameObject.activeSelf)
            {
                prefix += "+tikki";
            }
            if (transform.Find("tomato").gameObject.activeSelf)
            {
                prefix += "+tomato";
            }
            if (transform.Find("lattuce").gameObject.activeSelf)
            {
                prefix += "+lattuce";
            }
            name = prefix;
            //Layer updation
            if (!PlayerPrefsX.GetBool("isTuotialActive"))
            {
                for (int i = 0; i < transform.childCount; i++)
                {
                    if (transform.GetChild(i).GetComponent<SpriteRenderer>() != null)
                    {
                        transform.GetChild(i).GetComponent<SpriteRenderer>().sortingOrder = pickUpLayer + (i + 1);
                    }
                }
            }
        }
        else if (name.Contains("sausage"))
        {
            // Same for sausages, with sas then sauce, giving names such as "sausage+sas+sauce".
            string prefix = "sausage";
            if (transform.Find("sas").gameObject.activeSelf)
            {
                prefix += "+sas";
            }
            if (transform.Find("sauce").gameObject.activeSelf)
            {
                prefix += "+sauce";
            }
            name = prefix;
            //Layer updation
            if (!PlayerPrefsX.GetBool("isTuotialActive"))
            {
                for (int i = 0; i < transform.childCount; i++)
                {
                    if (transform.GetChild(i).GetComponent<SpriteRenderer>() != null)
                    {
                        transform.GetChild(i).GetComponent<SpriteRenderer>().sortingOrder = pickUpLayer + (i + 1);
                    }
                }
            }
        }
        if (isCanDrag)
        {
            // On a first tap, customers are searched in list order and their Order children in
            // child order; the first active, unserved slot with exactly this name is claimed.
            if (CG.currentCustomer.Count > 0 && touchCount <= 1 && !isFound)
            {
                for (int h = 0; h < CG.currentCustomer.Count; h++)
                {
                    if (CG.currentCustomer[h] != null)
                    {
                        foreach (Transform selectObj in CG.currentCustomer[h].transform.Find("Order"))
                        {
                            if (name == selectObj.name && selectObj.gameObject.activeSelf && selectObj.gameObject.tag != "served")
                            {
                                // Tagging the slot as served here keeps another dish from claiming
                                // the same order while this one is still flying.
                                selectObj.gameObject.tag = "served";
                                selected_obj = selectObj.gameObject;
                                selectedCustomer = CG.currentCustomer[h].gameObject;
                                isFound = true;
                                return;
                            }
                        }
                    }
                }
            }
            else
            {
                // This branch is reached when there are no customers, on a quick second tap, or
                // while a target is already claimed. A second tap bins the dish even if the first
                // tap found no order: a tap at 0.0 s with no match and another at 0.2 s give
                // touchCount 2, and the dish goes to Dustbin.
                if (touchCount >= 2 && !isFound)
                {
                    selected_obj = GameObject.Find("Dustbin");
                    selected_obj.transform.GetChild(0).gameObject.SetActive(true);
                    isFound = true;
                    return;
                }
                // Any other tap that falls into this branch only plays the locked-food sound; a
                // first tap that finds no matching order plays nothing.
                SoundManager.Static.LockFoodSoundPlay();
            }
        }
    }

    void OnMouseDown_old()
    {
        if (isCanDrag)
        {
            if (PlayerPrefsX.GetBool("isTuotialActive"))
            {
                if (transform.GetComponent<SpriteRenderer>().sortingOrder < 100)
                {
                    SpriteRenderer r = transform.GetComponent<SpriteRenderer>();
                    r.sortingOrder = r.sortingOrder + 200;
                }
                for (int i = 0; i < transform.childCount; i++)
                {
                    if (transform.GetChild(i).GetComponent<SpriteRenderer>() != null)
                    {
                        transform.GetChild(i).GetComponent<SpriteRenderer>().sortingOrder = transform.GetComponent<SpriteRenderer>().sortingOrder + (i + 1);
                    }
                }
            }
            else
            {
                transform.GetComponent<SpriteRenderer>().sortingOrder = pickUpLayer;
            }
            //pickup image handling
            if (name == "drink")
            {
                transform.Find("fill").GetComponent<SpriteRenderer>().sortingOrder = pickUpLayer + 1;
                this.GetComponent<SpriteRenderer>().sprite = pickUpImg;
            }
            else if (name.Contains("burger"))
            {
                string prefix = "burger";
                if (transform.Find("tikki").gameObject.activeSelf)
                {
                    prefix += "+tikki";
                }
                if (transform.Find("tomato").gameObject.activeSelf)
                {
                    prefix += "+tomato";
                }
                if (transform.Find("lattuce").gameObject.activeSelf)
                {
                    prefix += "+lattuce";
                }
                name = prefix;
                //Layer updation
                if (!PlayerPrefsX.GetBool("isTuotialActive"))
                {
                    for (int i = 0; i < transform.childCount; i++)
                    {
                        if (transform.GetChild(i).GetComponent<SpriteRenderer>() != null)
                        {
                            transform.GetChild(i).GetComponent<SpriteRenderer>().sortingOrder = pickUpLayer + (i + 1);
                        }
                    }
                }
            }
            else if (name.Contains("sausage"))
            {
                string prefix = "sausage";
                if (transform.Find("sas").gameObject.activeSelf)
                {
                    prefix += "+sas";
                }
                if (transform.Find("sauce").gameObject.activeSelf)
                {
                    prefix += "+sauce";
                }
                name = prefix;
                //Layer updation
                if (!PlayerPrefsX.GetBool("isTuotialActive"))
                {
                    for (int i = 0; i < transform.childCount; i++)
                    {
                        if (transform.GetChild(i).GetComponent<SpriteRenderer>() != null)
                        {
                            transform.GetChild(i).GetComponent<SpriteRenderer>().sortingOrder = pickUpLayer + (i + 1);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Called from Start and from burgerToppings after a topping is added; it renames the dish from
    /// its active parts, as OnMouseDown does. During the tutorial it lifts the dish by 200 if its
    /// order is below 100 and stacks the children just above it, without using pickUpLayer.
    /// </summary>
    public void changeBurgerSasImg_local()
    {
        if (name.Contains("burger"))
        {
            string prefix = "burger";
            if (transform.Find("tikki").gameObject.activeSelf)
            {
                prefix += "+tikki";
            }
            if (transform.Find("tomato").gameObject.activeSelf)
            {
                prefix += "+tomato";
            }
            if (transform.Find("lattuce").gameObject.activeSelf)
            {
                prefix += "+lattuce";
            }
            name = prefix;
            //LayerHandling
            if (PlayerPrefsX.GetBool("isTuotialActive"))
            {
                if (transform.GetComponent<SpriteRenderer>().sortingOrder < 100)
                {
                    SpriteRenderer r = transform.GetComponent<SpriteRenderer>();
                    r.sortingOrder = r.sortingOrder + 200;
                }
                for (int i = 0; i < transform.childCount; i++)
                {
                    if (transform.GetChild(i).GetComponent<SpriteRenderer>() != null)
                    {
                        transform.GetChild(i).GetComponent<SpriteRenderer>().sortingOrder = transform.GetComponent<SpriteRenderer>().sortingOrder + (i + 1);
                    }
                }
            }
        }
        else if (name.Contains("sausage"))
        {
            string prefix = "sausage";
            if (transform.Find("sas").gameObject.activeSelf)
            {
                prefix += "+sas";
            }
            if (transform.Find("sauce").gameObject.activeSelf)
            {
                prefix += "+sauce";
            }
            name = prefix;
            //LayerHandling
            if (PlayerPrefsX.GetBool("isTuotialActive"))
            {
                if (transform.GetComponent<SpriteRenderer>().sortingOrder < 100)
                {
                    SpriteRenderer r = transform.GetComponent<SpriteRenderer>();
                    r.sortingOrder = r.sortingOrder + 200;
                }
                for (int i = 0; i < transform.childCount; i++)
                {
                    if (transform.GetChild(i).GetComponent<SpriteRenderer>() != null)
                    {
                        transform.GetChild(i).GetComponent<SpriteRenderer>().sortingOrder = transform.GetComponent<SpriteRenderer>().sortingOrder + (i + 1);
                    }
                }
            }
        }

        // Lifts any other dish, such as a drink or a fry, in the same way during the offline
        // tutorial.
        if (GamePlayHandling.isOfflineMode && PlayerPrefsX.GetBool("isTuotialActive"))
        {
            if (GetComponent<SpriteRenderer>().sortingOrder < 100)
            {
                SpriteRenderer r = GetComponent<SpriteRenderer>();
                r.sortingOrder = r.sortingOrder + 200;
            }
        }
    }
}
