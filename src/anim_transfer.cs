/*
 * Flies an object from initial_pos to final_pos at 15 units per second each time it is enabled; on
 * arrival it may close out the customer cash round, plays a sound and disables itself.
 */
using UnityEngine;

public class anim_transfer : MonoBehaviour
{

    public Transform initial_pos;
    public Transform final_pos;

    void OnEnable()
    {
        transform.position = initial_pos.position;
    }
    // Update is called once per frame
    void Update()
    {
        if (transform.position != final_pos.position)
        {
            transform.position = Vector3.MoveTowards(transform.position, final_pos.position, Time.deltaTime * 15f);
        }
        else
        {
            if (!GameObject.Find("CustomerGeneration").GetComponent<CustomerGenration>().isCustomerOnScreen())
            {
                GameObject.Find("CustomerGeneration").GetComponent<CustomerGenration>().allCustomerCashCompleted();
            }
            SoundManager.Static.addBarPlay();
            // Disabling here means the next SetActive(true) snaps the object back to initial_pos
            // and the flight starts over.
            gameObject.SetActive(false);
        }
    }
}
