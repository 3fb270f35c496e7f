/*
 * Runs the store panel: an item button buys the product its parent's name points to, and the close
 * button animates and hides the panel.
 */
using UnityEngine;

public class InAppHandling : MonoBehaviour
{
    public UILabel total_coin;
    public GameObject inappHandling;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (StoreManagerScript.isOnceUpdateValue)
        {
            StoreManagerScript.isOnceUpdateValue = false;

        }
    }

    void piggyitems_btn(GameObject gg)
    {
        string tag = gg.transform.parent.name;

        // The parent's name must be a 1-based number followed by '_', so "3_x" parses to 3 and
        // buys ItemsData[2].
        int index = tag.IndexOf('_');
        string s = tag.Substring(0, index);
        int i = int.Parse(s);
        Debug.Log("ii :" + i);
        Prime31.GoogleIAB.purchaseProduct(StoreManagerScript.ItemsData[i - 1], "payload that gets stored and returned");

    }

    void crossBtn()
    {

        transform.Find("store").GetComponent<Animator>().Play("Close");
        inappHandling.SetActive(false);
    }

    void false_me()
    {
    }
}
