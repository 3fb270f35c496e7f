/*
 * Keeps a loading screen alive across scene loads and fills its label with a random gameplay tip.
 * Start makes the object persist, shows the loading screen, picks a first tip and stops the
 * display from sleeping. load_text is public, so it can be called again to show a new tip.
 */
using UnityEngine;

public class Engine:MonoBehaviour {


	public GameObject loadingScr;

	/// <summary>
	/// Tips shown on the loading screen; load_text picks one uniformly at random.
	/// </summary>
	string[] text_lbl=new string[] {"Create Combos by serving several dishes as quickly as you can!",
										 "Want to score bigger combos? Allow more customers to line up at the counters and serve them all at once!",
										 "There's no need to wait for lives to refill when you are playing with Infinite Lives!",
										 "Use the Insta-Cook boost to cook all dishes instantly!",
										 "Use the Burn-Proofer boost to keep food from burning or spoiling!",
										 "Use the Price Doubler boost to double your earned coins!",
										 "The more Combos you create, the more coins you win!",
										 "Hard level? Pause the game for a chance to go to the store and buy boosts!",
										 "Stop waiting customers from leaving by handing them a cupcake!",
										 "Trash dishes you don't need to make space for food that’s about to burn!",
										 "If you use an Insta-Cook boost, have a Burn-Proofer boost handy! They go together like chocolate & peanut butter!",
										 "Burn-Proofer allows you to leave your food in the pan as long as you need!",
										 "Combine boosts to power up your gameplay!",
										 "For timed levels, speed is key! Keep customers moving to get more in the door!"};
	// Use this for initialization
	void Start () {


	
		DontDestroyOnLoad(this.gameObject);

		loadingScr.SetActive(true);

		load_text();

		// NeverSleep stops the display from dimming or locking while the game runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;


	}

	public void load_text()
	{
		// The integer overload of Random.Range excludes its upper bound, so with 14 tips rand
		// falls between 0 and 13 and is always a valid index.
		int rand=Random.Range(0,text_lbl.Length);
		
		
		// Expects loadingScr to have a child named text that carries a UILabel.
		loadingScr.transform.Find("text").GetComponent<UILabel>().text=text_lbl[rand];
	}
	

}
