using UnityEngine;

/// <summary>
/// Sprite that follows the pointer and glides back to where it started once it is let go.
/// </summary>
public class dragDrop : MonoBehaviour
{

    public bool isDropped = false;
    public bool isCanDrag = false;
    public int pickUpLayer = 0;
    Vector3 initial_position;
    int initial_layer;
    // Use this for initialization
    void Start()
    {
        // The return position and sorting order are taken once, at Start.
        initial_position = transform.position;
        initial_layer = transform.GetComponent<SpriteRenderer>().sortingOrder;
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        if (isCanDrag)
        {
            if (isDropped)
            {
                if (transform.position != initial_position)
                {
                    // Returns at 15 units per second, scaled by the physics step.
                    transform.position = Vector3.MoveTowards(transform.position, initial_position, Time.deltaTime * 15f);
                }
                else
                {
                    // On arrival the flag is cleared and the original sorting order restored, so
                    // the sprite drops back to its layer.
                    isDropped = false;
                    transform.position = initial_position;
                    transform.GetComponent<SpriteRenderer>().sortingOrder = initial_layer;
                }
            }
        }
    }

    void OnMouseDown()
    {
        if (isCanDrag)
        {
            transform.GetComponent<SpriteRenderer>().sortingOrder = pickUpLayer;
        }
    }

    void OnMouseUp()
    {
        if (isCanDrag)
        {
            isDropped = true;
        }
    }

    void OnMouseDrag()
    {
        if (isCanDrag)
        {
            // Dragging cancels any return in progress.
            isDropped = false;
            // The z of 10 is the camera distance used for the conversion. The 0.5 is added in
            // screen pixels.
            Vector3 position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y + 0.5f, 10));
            transform.position = position;
        }
    }
}
