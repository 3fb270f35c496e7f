using UnityEngine;

public class TextLayer : MonoBehaviour
{

    public int SortLayer;
    // Use this for initialization
    void Start()
    {
        // Objects without a Renderer are skipped. The order is applied once, so later SortLayer
        // changes have no effect.
        Renderer rend = this.GetComponent<Renderer>();

        if (rend != null)
        {
            rend.sortingOrder = SortLayer;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
