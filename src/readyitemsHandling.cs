/*
 * A draggable ready-to-serve item that the player drags onto a waiting customer or the dustbin.
 * Start records the home position, sorting order and scale. While a drag is held, OnCollisionStay
 * and OnCollisionExit keep isCollide and selected_obj up to date, and OnMouseUp reads them. A
 * valid drop uses up the item: it lowers the stored "cupcake1_count" and destroys the object. Any
 * other drop sets isDropped, and FixedUpdate then slides the item back home.
 */
using UnityEngine;

public class readyitemsHandling : MonoBehaviour {

	public bool isDropped;
	public bool isCanDrag;
	public int pickUpLayer;

	private Vector3 initial_position;
	private Vector3 initial_scale;
	private int initial_layer;
	private string makingKey;
	private int count;
	private Vector3 targetPos;
	private GameObject selected_obj;
	private GameObject selectedCustomer;
	private bool isCollide;


	// Use this for initialization
	void Start (){
		count = 0;
		initial_position = transform.position;
		initial_layer = GetComponent<SpriteRenderer>().sortingOrder;
		initial_scale = transform.localScale;
	}

	void FixedUpdate() {
		if(isDropped) {
			if (transform.position != initial_position) {
				// MoveTowards moves at most 15 world units per second and never overshoots. The
				// position therefore ends up equal to initial_position, and the else branch then
				// clears isDropped.
				transform.position = Vector3.MoveTowards (transform.position, initial_position, Time.deltaTime * 15);
			} else {
				isDropped = false;
				transform.position = initial_position;
			}
		}
	}

	void OnMouseDrag (){
		if (isCanDrag) {
			isDropped = false;
			// z = 10 is the distance from the camera at which the screen point is placed. The item
			// sits 0.5 screen pixels above the cursor.
			Vector3 targetPos = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y + 0.5f, 10));
			transform.position = targetPos;
			// The first drag while the tut19 tutorial panel is showing hides it and sets timeScale
			// back to 1.
			if(GameObject.Find("UI Root").transform.Find("tutorial_panel/tut19") != null && GameObject.Find("UI Root").transform.Find("tutorial_panel/tut19").gameObject.active)
			{
				GameObject.Find("UI Root").transform.Find("tutorial_panel/tut19").gameObject.SetActive(false);
				Time.timeScale = 1.0f;
			}
		}
	}

	void OnMouseUp (){

		//My raw item placed confortable or not or want drag it again
		if (isCanDrag) {
			transform.localScale = initial_scale;
			if (isCollide) {

				isDropped = false;

				// Any target not named "Dustbin" came from the customer branch of OnCollisionStay,
				// and serving it refills that customer's health to 100.
				if (selected_obj.name != "Dustbin") {
					selectedCustomer.GetComponent<CustomerHandling>().currentHealth = 100f;
				} else {
					// Hides the dustbin's first child, which OnCollisionStay turned on while the
					// item was over it.
					selected_obj.transform.GetChild (0).gameObject.SetActive (false);
					if (selected_obj.GetComponent<dustbinHandling>() != null) {
						selected_obj.GetComponent<dustbinHandling>().checkForDustbin();
					}
				}
				if (GetComponent<SpriteRenderer>() != null) {
					GetComponent<SpriteRenderer>().enabled = false;
				}

				// Serving and binning both use up one item from the stored count.
				PlayerPrefs.SetInt ("cupcake1_count", PlayerPrefs.GetInt ("cupcake1_count") - 1);
				GameObject.Find ("readyToServe/cupcake1/count").GetComponent<TextMesh>().text = PlayerPrefs.GetInt("cupcake1_count").ToString();

				Destroy (this.gameObject, 0.02f);


			}
			else {
				isDropped = true;
			}
		}
	}

	void OnCollisionStay(Collision col) {		
		// Only a "customer" whose Order child is active is a valid target, so customers without a
		// visible order ignore the item.
		if (col.transform.name.Contains("customer") && col.transform.Find("Order").gameObject.activeSelf) {
			selectedCustomer = col.gameObject;
			selected_obj = col.gameObject;
			isCollide = true;
			
		}
		else if (col.gameObject.name == "Dustbin") {
			isCollide = true;
			selected_obj = col.gameObject;
			col.transform.GetChild (0).gameObject.SetActive (true);
		}
	}
	void OnCollisionExit(Collision col) {
		// Leaving any collider clears isCollide, even if the item is still touching another
		// target.
		isCollide = false;
		if (col.gameObject.name == "Dustbin") {
			col.transform.GetChild (0).gameObject.SetActive (false);			
		}
	}
}
