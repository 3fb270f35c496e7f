/*
 * Cooks one patty or sausage on a grill and then lets the player use it. Start reads its timing
 * keys from its name ("tikki", or anything else for a sausage), sets a green progress bar, and
 * starts rawReadyFunction. That coroutine re-launches itself once per tick until the item is
 * ready. It then turns the bar red and starts rawBurnFunction, which ticks the same way until the
 * item burns; the no-burn booster skips that phase entirely. Update drains the bar to match these
 * timers. A click on a ready item puts it into the first free bun slot, and a click on a burnt
 * item throws it into the dustbin.
 */
using UnityEngine;
using System.Collections;

public class tikkiSas_handling : MonoBehaviour {

	int counter;
	bool isReady;
	bool isBurnt;
	string makingKey;
	string burningKey;
	string upgradedKey;
	public bool isDropped;
	public bool isCanDrag;
	public int pickUpLayer;

	private Vector3 initial_position;
	private Vector3 initial_scale;
	private int initial_layer;
	public Sprite readyImg_new;
	public Sprite burnImg_new;
	int upgradedNo_online;
	DataEntry DE;
	/// <summary>
	/// The three bun slots this item can be placed into. findRightPlace refreshes them on each
	/// click.
	/// </summary>
	GameObject[] allPlace;
	raw_data RD;

	GameObject dustbin;
	public GameObject bar;

	bool isReadySoundd;
	/// <summary>
	/// Cached and reused on every rawBurnFunction tick.
	/// </summary>
	WaitForSeconds oneSecond = new WaitForSeconds (1f);

	// Use this for initialization
	void Start () {
		DE = GameObject.Find ("PlayMode").GetComponent<DataEntry> ();
		initial_position = transform.position;
		initial_layer = GetComponent<SpriteRenderer>().sortingOrder;
		initial_scale = transform.localScale;

		counter = 0;
		// Any name other than "tikki" is treated as a sausage, taking the sausage keys and the
		// hot-dog bun slots.
		if (this.name == "tikki") {
			makingKey = "TikkiMakingTime_first";
			burningKey = "TikkiBurnTime_first";
			upgradedKey = "tikkiUpdateNo_first";

			RD = GameObject.Find ("burger_bun").GetComponent<raw_data> ();
			allPlace = new GameObject[3] { RD.burger1, RD.burger2, RD.burger3 };
		}
		else {
			makingKey = "SasMakingTime_first";
			burningKey = "SasBurnTime_first";
			upgradedKey = "sausageUpdateNo_first";

			RD = GameObject.Find ("hotDog_bun").GetComponent<raw_data> ();
			allPlace = new GameObject[3] { RD.sausage1, RD.sausage2, RD.sausage3 };
		}
		// Started by name, so StopCoroutine("rawReadyFunction") can find it.
		StartCoroutine ("rawReadyFunction");
		transform.Find ("makingSmoke").gameObject.SetActive (true);

		if (this.name == "tikki") {
			transform.Find ("makingSmoke").GetComponent<AudioSource> ().clip = SoundManager.Static.TikkiFrySound;
			transform.Find ("makingSmoke").GetComponent<AudioSource> ().loop = true;
			if (PlayerPrefs.GetInt ("music_on", 1) == 1) {				
				transform.Find ("makingSmoke").GetComponent<AudioSource> ().Play ();
			} else {
				transform.Find ("makingSmoke").GetComponent<AudioSource> ().Stop ();
			}
		} else {
			transform.Find ("makingSmoke").GetComponent<AudioSource> ().clip = SoundManager.Static.SausageFrySound;
			transform.Find ("makingSmoke").GetComponent<AudioSource> ().loop = true;
			if (PlayerPrefs.GetInt ("music_on", 1) == 1) {				
				transform.Find ("makingSmoke").GetComponent<AudioSource> ().Play ();
			} else {
				transform.Find ("makingSmoke").GetComponent<AudioSource> ().Stop ();
			}
		}
		dustbin = GameObject.Find ("Dustbin");
		bar.SetActive (true);
		// The UI bar is placed at the position of the item's "bar" child, divided by the camera's
		// orthographicSize.
		bar.transform.position = transform.Find ("bar").position /
			Camera.main.orthographicSize;
		bar.GetComponent<UI2DSprite> ().sprite2D = DE.greenBarBase;
		bar.transform.GetChild (0).GetComponent<UI2DSprite> ().sprite2D = DE.greenBar;
		bar.transform.GetChild (0).GetComponent<UI2DSprite> ().fillAmount = 1;
	}

	/// <summary>
	/// Each run waits one tick and then either starts a fresh copy of itself or finishes. With
	/// makingKey = 5 and 1-second ticks, counter goes 0→1→2→3 over three runs, and the fourth run
	/// finds 3 &lt; 3 false. The item is ready after 4 s, which is makingKey − 1; that is the same
	/// span over which Update drains the green bar. With the instant booster, each tick is 0.01 s
	/// instead.
	/// </summary>
	IEnumerator rawReadyFunction()
	{
		if (!GameUIHandling.isInstantBoosterSelected) {
			yield return new WaitForSeconds(1);
		} else {
			yield return new WaitForSeconds(0.01f);
		}
		if (counter < PlayerPrefs.GetInt (makingKey) - 2) {
			// While isStopEverything is set, counter does not advance but the chain keeps polling,
			// so cooking pauses rather than ending.
			if (!GameUIHandling.isStopEverything) {
				counter = counter + 1;
				if (this.name == "tikki") {
					transform.Find ("makingSmoke").GetComponent<AudioSource> ().clip = SoundManager.Static.TikkiFrySound;
					transform.Find ("makingSmoke").GetComponent<AudioSource> ().loop = true;
					transform.Find ("makingSmoke").GetComponent<AudioSource> ().volume = 1;
					if (PlayerPrefs.GetInt ("music_on", 1) == 1) {
						transform.Find ("makingSmoke").GetComponent<AudioSource> ().Play ();
					} else {
						transform.Find ("makingSmoke").GetComponent<AudioSource> ().Stop ();
					}
				} else {
					transform.Find ("makingSmoke").GetComponent<AudioSource> ().clip = SoundManager.Static.SausageFrySound;
					transform.Find ("makingSmoke").GetComponent<AudioSource> ().loop = true;
					transform.Find ("makingSmoke").GetComponent<AudioSource> ().volume = 1;
					if (PlayerPrefs.GetInt ("music_on", 1) == 1) {
						transform.Find ("makingSmoke").GetComponent<AudioSource> ().Play ();
					} else {
						transform.Find ("makingSmoke").GetComponent<AudioSource> ().Stop ();
					}
				}
			}
			StartCoroutine ("rawReadyFunction");
		} else {
			// Resetting counter lets rawBurnFunction count its own phase from zero.
			counter = 0;
			isCanDrag = true;
			isReady = true;
			transform.Find ("makingSmoke").gameObject.SetActive (false);
			GetComponent<SpriteRenderer> ().sprite = readyImg_new;

			if(PlayerPrefsX.GetBool("isTuotialActive") && this.name == "tikki")
			{
				GameObject.Find("UI Root").GetComponent<GameUIHandling>().tutorialPanel.transform.Find("tut5").gameObject.SetActive(false);
				GameObject.Find("UI Root").GetComponent<GameUIHandling>().tutorialPanel.transform.Find("tut6").gameObject.SetActive(true);

				SpriteRenderer sp = GetComponent<SpriteRenderer>();
				// During the tutorial, the ready item's sorting order is raised by 200, so it
				// draws in front of sprites with lower orders.
				sp.sortingOrder = sp.sortingOrder + 200;
			}
			if(PlayerPrefsX.GetBool("isTuotialActive") && this.name == "sas")
			{
				GameObject.Find("UI Root").GetComponent<GameUIHandling>().tutorialPanel.transform.Find("tut14").gameObject.SetActive(false);
				GameObject.Find("UI Root").GetComponent<GameUIHandling>().tutorialPanel.transform.Find("tut15").gameObject.SetActive(true);
				
				SpriteRenderer sp = GetComponent<SpriteRenderer>();
				sp.sortingOrder = sp.sortingOrder + 200;
			}

			StopCoroutine ("rawReadyFunction");
			// With the no-burn booster, no burn timer runs and the bar is hidden, so the item
			// stays ready until it is used.
			if (!GameUIHandling.isNotBurnBoosterSelected) {
				StartCoroutine ("rawBurnFunction");
				bar.GetComponent<UI2DSprite>().sprite2D = DE.redBar_base;
				bar.transform.GetChild(0).GetComponent<UI2DSprite>().sprite2D = DE.redBar;
				bar.transform.GetChild(0).GetComponent<UI2DSprite>().fillAmount = 1;
			} else {
				StopCoroutine ("rawBurnFunction");
				bar.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Same tick scheme as the cooking phase: the item burns after burningKey − 1 seconds. The
	/// ready sound plays only on the first run. While the tutorial is active, counter never
	/// advances, so nothing burns during it.
	/// </summary>
	IEnumerator rawBurnFunction(){
		if (!isReadySoundd) {
			isReadySoundd = true;
			SoundManager.Static.ReadySoundPlay ();
		}
		yield return oneSecond;
		if (counter < (PlayerPrefs.GetInt (burningKey) - 2)) {
			if (!PlayerPrefsX.GetBool("isTuotialActive"))
			{
				counter = counter + 1;
				if (this.name == "tikki") {
					transform.Find ("burningSmoke").GetComponent<AudioSource> ().clip = SoundManager.Static.FoodBurnSound;
					transform.Find ("burningSmoke").GetComponent<AudioSource> ().loop = true;
					if (PlayerPrefs.GetInt ("music_on", 1) == 1) {
						transform.Find ("burningSmoke").GetComponent<AudioSource> ().Play ();
					} else {
						transform.Find ("burningSmoke").GetComponent<AudioSource> ().Stop ();
					}
				} else {
					transform.Find ("burningSmoke").GetComponent<AudioSource> ().clip = SoundManager.Static.FoodBurnSound;
					transform.Find ("burningSmoke").GetComponent<AudioSource> ().loop = true;
					if (PlayerPrefs.GetInt ("music_on", 1) == 1) {
						transform.Find ("burningSmoke").GetComponent<AudioSource> ().Play ();
					} else {
						transform.Find ("burningSmoke").GetComponent<AudioSource> ().Stop ();
					}
				}
			}
			StartCoroutine ("rawBurnFunction");
		} else {
			isCanDrag = true;
			isReady = false;
			isBurnt = true;
			transform.Find ("burningSmoke").gameObject.SetActive (true);
			if (this.name == "tikki") {
				transform.Find ("burningSmoke").GetComponent<AudioSource> ().clip = SoundManager.Static.FoodBurnSound;
				transform.Find ("burningSmoke").GetComponent<AudioSource> ().loop = true;
				if (PlayerPrefs.GetInt ("music_on", 1) == 1) {
					transform.Find ("burningSmoke").GetComponent<AudioSource> ().Play ();
				} else {
					transform.Find ("burningSmoke").GetComponent<AudioSource> ().Stop ();
				}
			} else {
				transform.Find ("burningSmoke").GetComponent<AudioSource> ().clip = SoundManager.Static.FoodBurnSound;
				transform.Find ("burningSmoke").GetComponent<AudioSource> ().loop = true;
				if (PlayerPrefs.GetInt ("music_on", 1) == 1) {
					transform.Find ("burningSmoke").GetComponent<AudioSource> ().Play ();
				} else {
					transform.Find ("burningSmoke").GetComponent<AudioSource> ().Stop ();
				}
			}

			GetComponent<SpriteRenderer> ().sprite = burnImg_new;

			// When targetType2 is 1, a burnt item stops everything and calls checkForLevelOver(0).
			if(DataEntry.targetType2 == 1)
			{
				GameUIHandling.isStopEverything = true;
				GameObject.Find("UI Root").GetComponent<GameUIHandling>().checkForLevelOver(0);
			}
			StopCoroutine ("rawBurnFunction");
		}
	}

	/// <summary>
	/// While cooking, the bar empties over makingKey − 1 seconds, or in 1 second with the instant
	/// booster. While ready, it empties over burningKey − 1 seconds and is hidden once empty,
	/// unless the no-burn booster is on. A burnt item leaves the bar as it is.
	/// </summary>
	void Update(){
		if (!isReady && !isBurnt) {
			if (bar != null) {
				if (bar.transform.GetChild(0).GetComponent<UI2DSprite>().fillAmount > 0) {
					if (!GameUIHandling.isInstantBoosterSelected) {
						bar.transform.GetChild (0).GetComponent<UI2DSprite> ().fillAmount -= Time.deltaTime 
							/ (PlayerPrefs.GetInt (makingKey) - 1f);
					} else {
						bar.transform.GetChild (0).GetComponent<UI2DSprite> ().fillAmount -= Time.deltaTime;
					}
				} else {
					if (isReady && !isBurnt) {
						bar.transform.GetChild(0).GetComponent<UI2DSprite>().fillAmount = 1;
					}
				}								
			}
		} else if(isReady){
			if (bar != null) {
				if (!GameUIHandling.isNotBurnBoosterSelected) {
					if (bar.transform.GetChild (0).GetComponent<UI2DSprite> ().fillAmount > 0) {
						bar.transform.GetChild (0).GetComponent<UI2DSprite> ().fillAmount -= Time.deltaTime 
							/ (PlayerPrefs.GetInt (burningKey) - 1f);
					} else {
						bar.SetActive (false);
					}
				}
			}
		}

		// While PauseSound is set, both smoke sounds are stopped every frame, even though the
		// coroutines restart them on each tick.
		if (SoundManager.Static.PauseSound) {
			if (transform.Find ("makingSmoke").GetComponent<AudioSource> ().isPlaying) {
				transform.Find ("makingSmoke").GetComponent<AudioSource> ().Stop ();
			}
			if (transform.Find ("burningSmoke").GetComponent<AudioSource> ().isPlaying) {
				transform.Find ("burningSmoke").GetComponent<AudioSource> ().Stop ();
			}
		}
	}

	void OnMouseDown () {
		// The ready branch needs isCanDrag, isReady and !isBurnt. A burnt item also has isCanDrag
		// set, but only the isBurnt branch applies to it.
		if (isCanDrag && isReady && !isBurnt) {
			//Find Place 1,2,3
			findRightPlace();
		}
		else if(isBurnt){
			Debug.Log("in dutbin..");

			if (this.name == "tikki") {
				RD = GameObject.Find ("raw_tikki").GetComponent<raw_data> ();
				// The throw animation is chosen by exact equality with one of the three raw
				// places. If none matches, no animation plays, but the item still goes to the
				// dustbin.
				if (this.transform.position == RD.place1.transform.position) {
					GetComponent<Animation>().Play("tikki1");
				}
				else if (this.transform.position == RD.place2.transform.position) {
					GetComponent<Animation>().Play("tikki2");
				}
				else if (this.transform.position == RD.place3.transform.position) {
					GetComponent<Animation>().Play("tikki3");
				}
			} else if (this.name == "sas") {
				RD = GameObject.Find ("raw_sas").GetComponent<raw_data> ();
				if (this.transform.position == RD.place1.transform.position) {
					GetComponent<Animation>().Play("sas1");
				}
				else if (this.transform.position == RD.place2.transform.position) {
					GetComponent<Animation>().Play("sas2");
				}
				else if (this.transform.position == RD.place3.transform.position) {
					GetComponent<Animation>().Play("sas3");
				}
			}

			StartCoroutine("throwInDustbin");
		}
	}

	/// <summary>
	/// Shows the dustbin's first child, waits 0.2 s, lets dustbinHandling run its check, and then
	/// destroys this item.
	/// </summary>
	IEnumerator throwInDustbin(){
		bar.SetActive (false);
		dustbin.transform.GetChild(0).gameObject.SetActive(true);
		yield return new WaitForSeconds(0.2f);
		if (dustbin.GetComponent<dustbinHandling> () != null) {
			dustbin.GetComponent<dustbinHandling> ().checkForDustbin ();
		}
		Destroy (this.gameObject, 0.01f);
	}

	/// <summary>
	/// Fills the first slot whose child with this object's name exists and is inactive. It
	/// activates that child, plays the plate animation and destroys this grill item. The break
	/// stops after one slot, so one item fills exactly one bun. If every slot is full or missing,
	/// the item stays on the grill, still ready.
	/// </summary>
	void findRightPlace(){
		bool isPlaced = false;
		if (this.name == "tikki") {
			RD = GameObject.Find ("burger_bun").GetComponent<raw_data> ();
			allPlace = new GameObject[3] { RD.burger1, RD.burger2, RD.burger3 };
		} else {
			RD = GameObject.Find ("hotDog_bun").GetComponent<raw_data> ();
			allPlace = new GameObject[3] { RD.sausage1, RD.sausage2, RD.sausage3 };
		}
		foreach (GameObject place in allPlace) {
			if (place != null && place.transform.Find (this.name) != null
				&& !place.transform.Find (this.name).gameObject.activeSelf) {
				place.transform.Find(this.name).gameObject.SetActive(true);
				if (place.GetComponent<itemsHandling> () != null) {
					place.GetComponent<itemsHandling> ().changeBurgerSasImg_local ();
				}

				if(PlayerPrefsX.GetBool("isTuotialActive") && this.name == "tikki")
				{
					GameObject.Find("UI Root").GetComponent<GameUIHandling>().tutorialPanel.transform.Find("tut6").gameObject.SetActive(false);
					GameObject.Find("UI Root").GetComponent<GameUIHandling>().tutorialPanel.transform.Find("tut7").gameObject.SetActive(false);
					// Placing the tikki during the tutorial hides tut6 and tut7 and starts the
					// tutorial customer generation.
					GameObject.Find("PlayMode/CustomerGeneration").GetComponent<CustomerGenration>().startGenerationFor_tut();
				}
				if(PlayerPrefsX.GetBool("isTuotialActive") && this.name == "sas")
				{
					GameObject.Find("UI Root").GetComponent<GameUIHandling>().tutorialPanel.transform.Find("tut15").gameObject.SetActive(false);
					GameObject.Find("UI Root").GetComponent<GameUIHandling>().tutorialPanel.transform.Find("tut16").gameObject.SetActive(true);
				}

				isPlaced = true;
				bar.SetActive (false);
				if (place.GetComponent<Animation> () != null) {
					place.GetComponent<Animation> ().Play("plateAnim");
				}
				SoundManager.Static.rawCLickPlay();
				Destroy (this.gameObject, 0.01f);
				break;
			} 
		}

		if (!isPlaced) {
			Debug.Log("not found place");			
		}			
	}
}
