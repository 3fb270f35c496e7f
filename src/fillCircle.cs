/*
 * A radial fill that restarts at zero on each enable and fills in about 0.67 s at 1.5 per second.
 * It raises RawData's sorting order by 100 and lowers PreviousRawData's by the same amount.
 */
using UnityEngine;

public class fillCircle : MonoBehaviour
{

    public GameObject RawData;
    public GameObject PreviousRawData;

    void OnEnable()
    {
        GetComponent<UI2DSprite>().fillAmount = 0;
        if (RawData != null)
        {
            SpriteRenderer r = RawData.GetComponent<SpriteRenderer>();
            r.sortingOrder = r.sortingOrder + 100;
        }
        if (PreviousRawData != null)
        {
            // The > 100 check keeps PreviousRawData from being lowered when it was never raised;
            // note that each repeated enable raises RawData by another 100.
            if (PreviousRawData.GetComponent<SpriteRenderer>().sortingOrder > 100)
            {
                SpriteRenderer r = PreviousRawData.GetComponent<SpriteRenderer>();
                r.sortingOrder = r.sortingOrder - 100;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (GetComponent<UI2DSprite>().fillAmount <= 1)
        {
            GetComponent<UI2DSprite>().fillAmount += Time.deltaTime * 1.5f;
        }
    }
}
