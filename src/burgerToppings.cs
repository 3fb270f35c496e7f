/*
 * Lets the player add a bought topping, chosen by this object's own name, to a prepared plate.
 * Lettuce and tomato go onto the burger plates under burger_bun, and sauce onto the sausage plates
 * under hotDog_bun. A tap puts the topping on the first plate that has the base piece but not yet
 * the topping. itemsHandling then rebuilds the dish's name, and the plate animation plays.
 */
using UnityEngine;

public class burgerToppings : MonoBehaviour
{

    /// <summary>
    /// The three plate slots read from the bun's raw_data; a slot can be null and is then skipped.
    /// </summary>
    GameObject[] allPlace;
    raw_data RD;
    // Use this for initialization
    void Start()
    {
        if (name == "lattuce" || name == "tomato")
        {
            RD = GameObject.Find("burger_bun").GetComponent<raw_data>();
            allPlace = new GameObject[3] { RD.burger1, RD.burger2, RD.burger3 };
        }
        else if (GameObject.Find("hotDog_bun") != null)
        {
            RD = GameObject.Find("hotDog_bun").GetComponent<raw_data>();
            allPlace = new GameObject[3] { RD.sausage1, RD.sausage2, RD.sausage3 };
        }
    }

    void OnMouseDown()
    {
        // A topping works only once its PlayerPrefs purchase flag is 1; an unset key reads 0, so
        // the tap then does nothing.
        if (name == "lattuce" && PlayerPrefs.GetInt("isLattuceBought") == 1)
        {
            findRightPlace();
        }
        else if (name == "tomato" && PlayerPrefs.GetInt("isTomatoBought") == 1)
        {
            findRightPlace();
        }
        else if (name == "sauce" && PlayerPrefs.GetInt("isSauceBought") == 1)
        {
            findRightPlace();
        }

    }

    void findRightPlace()
    {
        bool isfind = false;
        // The plate references are read again on every tap instead of reusing those cached in
        // Start.
        if (name == "lattuce" || name == "tomato")
        {
            RD = GameObject.Find("burger_bun").GetComponent<raw_data>();
            allPlace = new GameObject[3] { RD.burger1, RD.burger2, RD.burger3 };
        }
        else
        {
            RD = GameObject.Find("hotDog_bun").GetComponent<raw_data>();
            allPlace = new GameObject[3] { RD.sausage1, RD.sausage2, RD.sausage3 };
        }

        foreach (GameObject GO in allPlace)
        {
            if (GO != null)
            {
                if (GO.transform.Find(name) != null)
                {
                    if (!GO.transform.Find(name).gameObject.activeSelf)
                    {
                        // && binds tighter than ||, so lettuce and tomato need an active tikki,
                        // and sauce needs an active sas.
                        if ((name == "lattuce" || name == "tomato") && GO.transform.Find("tikki").gameObject.activeSelf || name == "sauce" && GO.transform.Find("sas").gameObject.activeSelf)
                        {
                            Debug.Log("find the place....");
                            GO.transform.Find(name).gameObject.SetActive(true);
                            if (GO.GetComponent<itemsHandling>() != null)
                            {
                                // Renaming the plate, for example to "burger+tikki+tomato", lets
                                // it match the order names that customers ask for.
                                GO.GetComponent<itemsHandling>().changeBurgerSasImg_local();
                            }
                            isfind = true;
                            //Place animation
                            if (GO.GetComponent<Animation>() != null)
                            {
                                GO.GetComponent<Animation>().Play("plateAnim");
                            }
                            return;
                        }
                    }
                }
            }
        }
        if (isfind == false)
        {
            Debug.Log("not found place");
        }
    }
}
