/*
 * One component is shared by several kitchen objects, and its behaviour branches on the
 * GameObject's own name. Taps on a raw tikki, a sauce item or a bun spawn a prefab into the next
 * free slot of up to three places. An object whose name contains "machine" fills drink slots, and
 * "Fry_maker" runs a timed coroutine that spawns fries when it finishes. Tikki, sauce, drink and
 * fry slots are static, so every instance sees the same occupancy, and PlayerPrefs count keys
 * decide how many slots are usable. Start caches the scene objects that the taps and Update rely
 * on, and every spawned item goes under runTimeData with a short pop-scale animation.
 */
using UnityEngine;
using System.Collections;

public class raw_data : MonoBehaviour {
	/// <summary>
	/// Prefabs spawned per item type; burger_p and sausage_p are passed into the generic burger and
	/// sausage spawners as their requiredPrefab.
	/// </summary>
	public GameObject tikki_p, sas_p, burger_p, sausage_p, drink_p, fry_p;
	/// <summary>
	/// Static slot references shared by every raw_data instance; null marks a free slot, and
	/// because Unity's == treats a destroyed object as null, destroying a spawned item elsewhere
	/// frees its slot.
	/// </summary>
	public static GameObject tikki1, tikki2, tikki3;
	public static GameObject sas1, sas2, sas3;
	public static GameObject drink1, drink2, drink3;
	public static GameObject fry1, fry2, fry3;
	
	/// <summary>
	/// Slot anchors; spawned items copy their position and, depending on the item type, their scale
	/// (from the anchor or its parent) and sorting order.
	/// </summary>
	public GameObject place1, place2, place3;
	/// <summary>
	/// Per-instance slot references, unlike the static ones, so each bun object tracks only the
	/// items it spawned itself.
	/// </summary>
	public GameObject burger1, burger2, burger3;
	public GameObject sausage1, sausage2, sausage3;

	GameObject drink;
	/// <summary>
	/// Parent transform for every spawned item, looked up once in Start.
	/// </summary>
	Transform runTimeData;
	/// <summary>
	/// Number of one-second ticks completed by the fry coroutine in the current batch.
	/// </summary>
	int count;
	/// <summary>
	/// True from a fry-maker tap until the coroutine finishes; blocks new fry taps and drives the
	/// bar drain in Update.
	/// </summary>
	bool isMaking;
	/// <summary>
	/// UI timer bar, set only for the fry maker and drink machines; other objects leave it null,
	/// which Update's null checks depend on.
	/// </summary>
	GameObject bar;
	DataEntry DE;
	/// <summary>
	/// Start has to run before any tap or Update, since it finds runTimeData, DataEntry and the bar
	/// that the rest of the class uses.
	/// </summary>
	void Start () {
		isMaking=false;
		runTimeData=GameObject.Find("runTimeData").transform;
		DE=GameObject.Find("PlayMode").GetComponent<DataEntry>();
		if(this.name=="Fry_maker")
		{
			bar=GameObject.Find("ItemTimer").transform.Find("fryMake").gameObject;
			// Places the UI bar at the child named "bar", dividing that world position by the
			// camera's orthographic size; the bar stays hidden until work starts.
			bar.transform.position=this.transform.Find("bar").position/Camera.main.orthographicSize;
			bar.GetComponent<UI2DSprite>().sprite2D=DE.greenBarBase;
			bar.transform.GetChild(0).GetComponent<UI2DSprite>().sprite2D=DE.greenBar;
			bar.SetActive(false);
		}
		else if(this.name.Contains("machine"))
		{
			bar=GameObject.Find("ItemTimer").transform.Find("drinkMake").gameObject;
			
			bar.transform.position=this.transform.Find("bar").position/Camera.main.orthographicSize;
			bar.GetComponent<UI2DSprite>().sprite2D=DE.greenBarBase;
			bar.transform.GetChild(0).GetComponent<UI2DSprite>().sprite2D=DE.greenBar;
			bar.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		// With FryMakingTime_first at 5, fillAmount drops by deltaTime/4 per frame and empties in
		// about 4 seconds, matching the coroutine's four one-second waits; with the instant
		// booster it drops by deltaTime and empties in about 1 second.
		if(this.name=="Fry_maker")
		{
			if(isMaking && bar!=null)
			{
				if(bar.transform.GetChild(0).GetComponent<UI2DSprite>().fillAmount>0)
				{
						if(!(GameUIHandling.isInstantBoosterSelected)){bar.transform.GetChild(0).GetComponent<UI2DSprite>().fillAmount-=Time.deltaTime/(PlayerPrefs.GetInt("FryMakingTime_first")-1);}
					else{bar.transform.GetChild(0).GetComponent<UI2DSprite>().fillAmount-=Time.deltaTime;}
				}
			}
			else if(bar!=null)
			{
				bar.SetActive(false);
			}
			// The looping fry sound is checked every frame: it plays while fry_anim is active and
			// music_on is 1 (the default), and it stops if music is off or sound is paused.
			if(!SoundManager.Static.PauseSound)
			{
				if(PlayerPrefs.GetInt("music_on",1)==1)
				{
					if(this.transform.Find("fry_anim").gameObject.activeSelf && !this.transform.Find("fry_anim").GetComponent<AudioSource>().isPlaying)
					{
						
						this.transform.Find("fry_anim").GetComponent<AudioSource>().Play();
					}
				}
				else
				{
					if(this.transform.Find("fry_anim").gameObject.activeSelf && this.transform.Find("fry_anim").GetComponent<AudioSource>().isPlaying)
					{
						
						this.transform.Find("fry_anim").GetComponent<AudioSource>().Stop();
					}
				}
			}
			else
			{
				if(this.transform.Find("fry_anim").gameObject.activeSelf && this.transform.Find("fry_anim").GetComponent<AudioSource>().isPlaying)
				{
					
						this.transform.Find("fry_anim").GetComponent<AudioSource>().Stop();
				}
			}
		}
		// The machine bar drains at the rate set by DrinkMakingTime_first whether or not a drink
		// was just made, and it hides itself once empty.
		if(this.name.Contains("machine") && bar!=null)
{
			if(bar.transform.GetChild(0).GetComponent<UI2DSprite>().fillAmount>0)
			{
					if(!(GameUIHandling.isInstantBoosterSelected)){bar.transform.GetChild(0).GetComponent<UI2DSprite>().fillAmount-=Time.deltaTime/(PlayerPrefs.GetInt("DrinkMakingTime_first")-1);}
					else{bar.transform.GetChild(0).GetComponent<UI2DSprite>().fillAmount-=Time.deltaTime;}
			}
			else
			{
				bar.SetActive(false);
			}
		}

		// Auto mode calls checkForDrink on any frame where a usable slot is free; for example,
		// with a machine count of 2 and drink2 null, the second clause is true.
		if(this.name.Contains("machine") && (PlayerPrefsX.GetBool("isDrinkAuto")))
		{
			if((drink1==null && PlayerPrefs.GetInt("DrinkMachineCount_first")>=1) || ((drink1==null || drink2==null) && PlayerPrefs.GetInt("DrinkMachineCount_first")>=2) || ((drink1==null || drink2==null || drink3==null) && PlayerPrefs.GetInt("DrinkMachineCount_first")>=3))
			{
				checkForDrink();
			}
		}
	}
	/// <summary>
	/// Taps are routed by this object's name; during the tutorial each branch advances the panel to
	/// its next step and disables this collider so the same tap can't repeat the step.
	/// </summary>
	void OnMouseDown()
	{
		if(this.name=="raw_tikki")
		{
			checkForRightPlace_tikki();
			if(PlayerPrefsX.GetBool("isTuotialActive"))
			{
				GameObject.Find("UI Root").GetComponent<GameUIHandling>().tutorialPanel.transform.Find("tut4").gameObject.SetActive(false);
				GameObject.Find("UI Root").GetComponent<GameUIHandling>().tutorialPanel.transform.Find("tut5").gameObject.SetActive(true);

				if(this.GetComponent<SpriteRenderer>().sortingOrder>100)
					this.GetComponent<SpriteRenderer>().sortingOrder-=100;
				this.GetComponent<BoxCollider>().enabled=false;
			}
		}
		else if(this.name=="raw_sas")
		{
			checkForRightPlace_sas();
			if(PlayerPrefsX.GetBool("isTuotialActive"))
			{
				GameObject.Find("UI Root").GetComponent<GameUIHandling>().tutorialPanel.transform.Find("tut13").gameObject.SetActive(false);
				GameObject.Find("UI Root").GetComponent<GameUIHandling>().tutorialPanel.transform.Find("tut14").gameObject.SetActive(true);

				if(this.GetComponent<SpriteRenderer>().sortingOrder>100)
					this.GetComponent<SpriteRenderer>().sortingOrder-=100;
				this.GetComponent<BoxCollider>().enabled=false;
			}

		}
		else if(this.name=="burger_bun")
		{
			checkForRightPlace_burger(burger_p,"BurgerPlaceCount_first","burger");
			if(PlayerPrefsX.GetBool("isTuotialActive"))
			{
				GameObject.Find("UI Root").GetComponent<GameUIHandling>().tutorialPanel.transform.Find("tut3").gameObject.SetActive(false);
				GameObject.Find("UI Root").GetComponent<GameUIHandling>().tutorialPanel.transform.Find("tut4").gameObject.SetActive(true);

				this.GetComponent<BoxCollider>().enabled=false;
				// The tutorial goes from bun to tikki, so the raw tikki's collider is only enabled
				// after the bun tap.
				DE.tikkiRaw.GetComponent<BoxCollider>().enabled=true;
			}
		}
		else if(this.name=="hotDog_bun")
		{
			checkForRightPlace_sausage(sausage_p,"SausagePlaceCount_first","sausage");
		}
		else if(this.name.Contains("machine"))
		{
			checkForDrink();
			if(PlayerPrefsX.GetBool("isTuotialActive")){
				GameObject.Find("UI Root").GetComponent<GameUIHandling>().tutorialPanel.transform.Find("tut12").gameObject.SetActive(false);
				GameObject.Find("UI Root").GetComponent<GameUIHandling>().tutorialPanel.transform.Find("tut14").gameObject.SetActive(true);
				this.GetComponent<BoxCollider>().enabled=false;
					
					}
			
		}
		else if(this.name=="Fry_maker")
		{
			// A fry batch starts only when none is running, the game is in offline mode, and at
			// least one of the first FryCount_first slots is free.
			if(!isMaking && GamePlayHandling.isOfflineMode)
			{
				if((fry1==null && PlayerPrefs.GetInt("FryCount_first")>=1) || ((fry1==null || fry2==null) && PlayerPrefs.GetInt("FryCount_first")>=2) || ((fry1==null || fry2==null || fry3==null) && PlayerPrefs.GetInt("FryCount_first")>=3))
				{
				isMaking=true;
				count=0;
				StartCoroutine("startFryMaking");
				// The clip is set to loop but plays only when music is on; activating fry_anim
				// afterwards lets Update keep the sound in step with the music and pause settings.
				this.transform.Find("fry_anim").GetComponent<AudioSource>().clip=SoundManager.Static.FriesFrySound;
				this.transform.Find("fry_anim").GetComponent<AudioSource>().loop=true;
				if(PlayerPrefs.GetInt("music_on",1)==1)
				{
					this.transform.Find("fry_anim").GetComponent<AudioSource>().Play();
				}
				else
				{
					this.transform.Find("fry_anim").GetComponent<AudioSource>().Stop();
				}
				
				this.transform.Find("fry_anim").gameObject.SetActive(true);
				SoundManager.Static.FriesSoundPlay();
				// The bar is refilled before it is shown so it starts full for the new batch.
				bar.transform.GetChild(0).GetComponent<UI2DSprite>().fillAmount=1f;
				bar.SetActive(true);
				}
			
			}

		}
	}	
	/// <summary>
	/// Fills every free drink slot up to DrinkMachineCount_first in one call, whereas the tikki and
	/// sauce spawners fill one slot per tap.
	/// </summary>
	public void checkForDrink()
	{
		if(PlayerPrefs.GetInt("DrinkMachineCount_first")>=1 && drink1==null)
		{
			drink1=Instantiate(drink_p);
			drink1.transform.position=place1.transform.position;
			drink1.GetComponent<SpriteRenderer>().sortingOrder=place1.GetComponent<SpriteRenderer>().sortingOrder;
			drink1.transform.localScale=place1.transform.localScale;
			drink1.transform.parent=runTimeData;
			drink1.name="drink";
			SoundManager.Static.TableItemTapSoundPlay();
			// The bar is reset only if it is hidden, so filling another slot while the timer runs
			// doesn't restart it.
			if(!bar.activeSelf)
			{
				bar.SetActive(true);
				bar.transform.GetChild(0).GetComponent<UI2DSprite>().fillAmount=1;
			}
		}
		if(PlayerPrefs.GetInt("DrinkMachineCount_first")>=2 && drink2==null)
		{
			drink2=Instantiate(drink_p);
			drink2.transform.position=place2.transform.position;
			drink2.GetComponent<SpriteRenderer>().sortingOrder=place2.GetComponent<SpriteRenderer>().sortingOrder;
			drink2.transform.localScale=place2.transform.localScale;
			drink2.transform.parent=runTimeData;
			drink2.name="drink";
			SoundManager.Static.TableItemTapSoundPlay();
			if(!bar.activeSelf)
			{
				bar.SetActive(true);
				bar.transform.GetChild(0).GetComponent<UI2DSprite>().fillAmount=1;
			}
		}
		if(PlayerPrefs.GetInt("DrinkMachineCount_first")>=3 && drink3==null)
		{
			drink3=Instantiate(drink_p);
			drink3.transform.position=place3.transform.position;
			drink3.GetComponent<SpriteRenderer>().sortingOrder=place3.GetComponent<SpriteRenderer>().sortingOrder;
			drink3.transform.localScale=place3.transform.localScale;
			drink3.transform.parent=runTimeData;
			drink3.name="drink";
			SoundManager.Static.TableItemTapSoundPlay();
			if(!bar.activeSelf)
			{
				bar.SetActive(true);
				bar.transform.GetChild(0).GetComponent<UI2DSprite>().fillAmount=1;
			}
		}

	}
	/// <summary>
	/// Spawns one tikki per tap, in slot order; placeCount stays 0 outside offline mode, so nothing
	/// spawns then.
	/// </summary>
	void checkForRightPlace_tikki()
	{
		int placeCount=0;
		if(GamePlayHandling.isOfflineMode)
		{
		placeCount=PlayerPrefs.GetInt("TikkiPanCount_first");
		}
		// The else-if chain fills the lowest free slot, and a later slot is filled only when every
		// earlier slot is taken, so freeing slot 1 makes the next tap refill slot 1.
		if(tikki1==null && placeCount>=1)
		{
			tikki1=Instantiate(tikki_p);
			tikki1.transform.position=place1.transform.position;
			// Scale comes from the anchor's parent, not the anchor itself as it does for burgers,
			// drinks and fries.
			tikki1.transform.localScale=place1.transform.parent.localScale;
			tikki1.transform.parent=runTimeData;
			tikki1.name="tikki";
			SoundManager.Static.TableItemTapSoundPlay();
			// Each tikki gets its own ItemTimer bar (make1, make2 or make3) through
			// tikkiSas_handling.
			tikki1.GetComponent<tikkiSas_handling>().bar=GameObject.Find("ItemTimer").transform.Find("make1").gameObject;
			
			StartCoroutine(scale_obj(tikki1,tikki1.transform.localScale.x));
			SoundManager.Static.rawCLickPlay();
		}
		else if(tikki1!=null && tikki2==null && placeCount>=2)
		{
			tikki2=Instantiate(tikki_p);
			tikki2.transform.position=place2.transform.position;
			tikki2.transform.localScale=place2.transform.parent.localScale;
			tikki2.transform.parent=runTimeData;
			tikki2.name="tikki";
			SoundManager.Static.TableItemTapSoundPlay();
			tikki2.GetComponent<tikkiSas_handling>().bar=GameObject.Find("ItemTimer").transform.Find("make2").gameObject;
			StartCoroutine(scale_obj(tikki2,tikki2.transform.localScale.x));
			SoundManager.Static.rawCLickPlay();
		}
		else if(placeCount>=3 && tikki1!=null && tikki2!=null && tikki3==null)
		{
			tikki3=Instantiate(tikki_p);
			tikki3.transform.position=place3.transform.position;
			tikki3.transform.localScale=place3.transform.parent.localScale;
			tikki3.transform.parent=runTimeData;
			tikki3.name="tikki";
			SoundManager.Static.TableItemTapSoundPlay();
			tikki3.GetComponent<tikkiSas_handling>().bar=GameObject.Find("ItemTimer").transform.Find("make3").gameObject;
			StartCoroutine(scale_obj(tikki3,tikki3.transform.localScale.x));
			SoundManager.Static.rawCLickPlay();
		}

	}
	/// <summary>
	/// Same slot pattern as checkForRightPlace_tikki, using the SauPanCount_first key and the bars
	/// make11, make22 and make33.
	/// </summary>
	void checkForRightPlace_sas()
	{
		int placeCount=0;
		if(GamePlayHandling.isOfflineMode)
		{
		placeCount=PlayerPrefs.GetInt("SauPanCount_first");
		}
		if(sas1==null && placeCount>=1)
		{
			sas1=Instantiate(sas_p);
			sas1.transform.position=place1.transform.position;
			sas1.transform.localScale=place1.transform.parent.localScale;
			sas1.transform.parent=runTimeData;
			sas1.name="sas";
			SoundManager.Static.TableItemTapSoundPlay();
			sas1.GetComponent<tikkiSas_handling>().bar=GameObject.Find("ItemTimer").transform.Find("make11").gameObject;
			StartCoroutine(scale_obj(sas1,sas1.transform.localScale.x));
			SoundManager.Static.rawCLickPlay();
		}
		else if(sas1!=null && sas2==null && placeCount>=2)
		{
			sas2=Instantiate(sas_p);
			sas2.transform.position=place2.transform.position;
			sas2.transform.localScale=place2.transform.parent.localScale;
			sas2.transform.parent=runTimeData;
			sas2.name="sas";
			SoundManager.Static.TableItemTapSoundPlay();
			sas2.GetComponent<tikkiSas_handling>().bar=GameObject.Find("ItemTimer").transform.Find("make22").gameObject;
			StartCoroutine(scale_obj(sas2,sas2.transform.localScale.x));
			SoundManager.Static.rawCLickPlay();
		}
		else if(placeCount>=3 && sas1!=null && sas2!=null && sas3==null)
		{
			sas3=Instantiate(sas_p);
			sas3.transform.position=place3.transform.position;
			sas3.transform.localScale=place3.transform.parent.localScale;
			sas3.transform.parent=runTimeData;
			sas3.name="sas";
			SoundManager.Static.TableItemTapSoundPlay();
			sas3.GetComponent<tikkiSas_handling>().bar=GameObject.Find("ItemTimer").transform.Find("make33").gameObject;
			StartCoroutine(scale_obj(sas3,sas3.transform.localScale.x));
			SoundManager.Static.rawCLickPlay();
		}
		
	}
	/// <summary>
	/// Generic lowest-free-slot spawner for bun items; it uses this instance's burger fields and,
	/// unlike tikki and sauce, plays no raw-click sound.
	/// </summary>
	void checkForRightPlace_burger(GameObject requiredPrefab,string requiredKey,string name)
	{
		int placeCount=0;
		if(GamePlayHandling.isOfflineMode)
		{
		placeCount=PlayerPrefs.GetInt(requiredKey);
		}
		if(burger1==null && placeCount>=1)
		{
			burger1=Instantiate(requiredPrefab);
			burger1.transform.position=place1.transform.position;
			burger1.transform.localScale=place1.transform.localScale;
			burger1.transform.parent=runTimeData;
			burger1.name=name;
			SoundManager.Static.TableItemTapSoundPlay();
			StartCoroutine(scale_obj(burger1,burger1.transform.localScale.x));
		}
		else if(burger1!=null && burger2==null && placeCount>=2)
		{
			burger2=Instantiate(requiredPrefab);
			burger2.transform.position=place2.transform.position;
			burger2.transform.localScale=place2.transform.localScale;
			burger2.transform.parent=runTimeData;
			burger2.name=name;
			SoundManager.Static.TableItemTapSoundPlay();
			StartCoroutine(scale_obj(burger2,burger2.transform.localScale.x));
		}
		else if(placeCount>=3 && burger1!=null && burger2!=null && burger3==null)
		{
			burger3=Instantiate(requiredPrefab);
			burger3.transform.position=place3.transform.position;
			burger3.transform.localScale=place3.transform.localScale;
			burger3.transform.parent=runTimeData;
			burger3.name=name;
			SoundManager.Static.TableItemTapSoundPlay();
			StartCoroutine(scale_obj(burger3,burger3.transform.localScale.x));
		}
	}
	/// <summary>
	/// Same pattern as checkForRightPlace_burger, using this instance's sausage slots.
	/// </summary>
	void checkForRightPlace_sausage(GameObject requiredPrefab,string requiredKey,string name)
	{
		int placeCount=0;
		if(GamePlayHandling.isOfflineMode)
		{
		placeCount=PlayerPrefs.GetInt(requiredKey);
		}
		if(sausage1==null && placeCount>=1)
		{
			sausage1=Instantiate(requiredPrefab);
			sausage1.transform.position=place1.transform.position;
			sausage1.transform.localScale=place1.transform.localScale;
			sausage1.transform.parent=runTimeData;
			sausage1.name=name;
			SoundManager.Static.TableItemTapSoundPlay();
			StartCoroutine(scale_obj(sausage1,sausage1.transform.localScale.x));
		}
		else if(sausage1!=null && sausage2==null && placeCount>=2)
		{
			sausage2=Instantiate(requiredPrefab);
			sausage2.transform.position=place2.transform.position;
			sausage2.transform.localScale=place2.transform.localScale;
			sausage2.transform.parent=runTimeData;
			sausage2.name=name;
			SoundManager.Static.TableItemTapSoundPlay();
			StartCoroutine(scale_obj(sausage2,sausage2.transform.localScale.x));
		}
		else if(placeCount>=3 && sausage1!=null && sausage2!=null && sausage3==null)
		{
			sausage3=Instantiate(requiredPrefab);
			sausage3.transform.position=place3.transform.position;
			sausage3.transform.localScale=place3.transform.localScale;
			sausage3.transform.parent=runTimeData;
			sausage3.name=name;
			SoundManager.Static.TableItemTapSoundPlay();
			StartCoroutine(scale_obj(sausage3,sausage3.transform.localScale.x));
		}
	}
	/// <summary>
	/// Each run waits 1 second (0.01 with the booster) and then starts a fresh copy of itself by
	/// name, so StopCoroutine("startFryMaking") can end the chain.
	/// </summary>
	IEnumerator startFryMaking()
	{
		if(!(GameUIHandling.isInstantBoosterSelected)){yield return new WaitForSeconds(1);}
		else{yield return new WaitForSeconds(0.01F);}
		
		// With FryMakingTime_first at 5 the limit is 3: count goes 0→1→2→3 over three waits, and
		// the fourth wait ends the batch, about 4 seconds in all.
		if(count<PlayerPrefs.GetInt("FryMakingTime_first")-2)
		{
			// While isStopEverything is set, count doesn't advance, so the coroutine keeps waiting
			// without making progress.
			if(!GameUIHandling.isStopEverything)
			{
				count++;
			}
			StartCoroutine("startFryMaking");
		}
		else
		{
			isMaking=false;
			count=0;
			
			transform.Find("fry_anim").GetComponent<AudioSource>().Stop();
			StopCoroutine("startFryMaking");
			transform.Find("fry_anim").gameObject.SetActive(false);
			checkForRightPlace_fry(fry_p,"FryCount_first","fry");
		}
	}
	/// <summary>
	/// Uses independent ifs rather than else-if, so one finished batch fills every free slot up to
	/// FryCount_first; for example, with a count of 3 and fry2 taken, it fills slots 1 and 3.
	/// </summary>
	void checkForRightPlace_fry(GameObject requiredPrefab,string requiredKey,string name)
	{
		int placeCount=0;
		if(GamePlayHandling.isOfflineMode)
		{
		placeCount=PlayerPrefs.GetInt(requiredKey);
		}
		if(fry1==null && placeCount>=1)
		{
			fry1=Instantiate(requiredPrefab);
			fry1.transform.position=place1.transform.position;
			fry1.transform.localScale=place1.transform.localScale;
			fry1.transform.parent=runTimeData;
			fry1.name=name;
			SoundManager.Static.TableItemTapSoundPlay();
			StartCoroutine(scale_obj(fry1,fry1.transform.localScale.x));
		}
		
		
		if(fry2==null && placeCount>=2)
		{
			fry2=Instantiate(requiredPrefab);
			fry2.transform.position=place2.transform.position;
			fry2.transform.localScale=place2.transform.localScale;
			fry2.transform.parent=runTimeData;
			fry2.name=name;
			SoundManager.Static.TableItemTapSoundPlay();
			StartCoroutine(scale_obj(fry2,fry2.transform.localScale.x));
		}
		
		if(fry3==null && placeCount>=3)
		{
			fry3=Instantiate(requiredPrefab);
			fry3.transform.position=place3.transform.position;
			fry3.transform.localScale=place3.transform.localScale;
			fry3.transform.parent=runTimeData;
			fry3.name=name;
			SoundManager.Static.TableItemTapSoundPlay();
			StartCoroutine(scale_obj(fry3,fry3.transform.localScale.x));
		}
		
	}
	/// <summary>
	/// Pops the item from final_scale up past final_scale+0.2 in 0.05 steps, then back down below
	/// final_scale, then snaps it exactly to final_scale; z stays 1. For final_scale 1 it rises to
	/// about 1.25, falls from 1.15 to about 0.95, and ends at 1.
	/// </summary>
	IEnumerator scale_obj(GameObject requiredItem,float final_scale)
	{
		// Each yield resumes on a later frame, so the animation runs at about one step per frame.
		yield return new WaitForSeconds(0.0001f);
		float scale=final_scale;
		while(scale<=final_scale+0.2f)
		{
			scale+=0.05f;
			requiredItem.transform.localScale=new Vector3(scale,scale,1);
			yield return new WaitForSeconds(0.001f);
		}
		scale=final_scale+0.2f;
		while(scale>=final_scale)
		{
			scale-=0.05f;
			requiredItem.transform.localScale=new Vector3(scale,scale,1);
			yield return new WaitForSeconds(0.001f);
		}
		requiredItem.transform.localScale=new Vector3(final_scale,final_scale,1);
	}
}
