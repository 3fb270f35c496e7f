/*
 * Runs a timed production cycle for a stored pudding count, with its state kept in PlayerPrefs.
 * Start reads the cycle's start time from a binary DateTime string and works out how many seconds
 * are left in a four-hour cycle. It then calls resetCount, which either caps the store or starts
 * startTime_fun ticking once a second. When the countdown runs out, startTime_fun refills the
 * store through resetCount and starts a new cycle; Collect_pudding moves the stored count into
 * cupcake1_count and also restarts the cycle. Upgrades, paid from Total_Cash, raise
 * PuddingUpgradeNo, which picks both the refill amount and the cap (puddingMaxQuantity) that the
 * upgrade panel writes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

/// <summary>
/// Pairs an integer id with a payload of any type.
/// </summary>
public class LTEvent {
	public int id;
	public System.Object data;

	public LTEvent (int id, System.Object data) {
		this.id=id;
		this.data=data;
	}
}

public class PuddingHandling : MonoBehaviour {
	DateTime startTime,currentTime;
	public UILabel time_lbl;

	/// <summary>
	/// Cost of the next upgrade, indexed by the current PuddingUpgradeNo: at level 0 it costs 70,
	/// at level 4 it costs 1400.
	/// </summary>
	int[] upgradeAmount =new int[5]{70,140,350,700,1400};
	public GameObject pudding_panel, collectPuddingPanel;
	/// <summary>
	/// Seconds left in the current four-hour cycle; it is static, so every instance shares it.
	/// </summary>
	public static int remainingTime ;
	void Start () {

		// On first run the store cap defaults to 5.
		if(!PlayerPrefs.HasKey("puddingMaxQuantity"))
			PlayerPrefs.SetInt("puddingMaxQuantity",5);

		collectPuddingPanel.SetActive(false);

		transform.Find ("collect/count").GetComponent <UILabel>().text = PlayerPrefs.GetInt("cupcake1_count_Store").ToString();

		transform.Find ("collect").gameObject.SetActive(false);

		if (!PlayerPrefs.HasKey ("StartTimeNew")) {
			startTime=DateTime.Now;
			PlayerPrefs.SetString("StartTimeNew",startTime.ToBinary().ToString());
			// First run starts a full cycle of 4 × 3600 = 14400 seconds.
			remainingTime=60*60*4;
			resetCount(0);
		} else {
			startTime=DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString("StartTimeNew")));
			currentTime=DateTime.Now;
			TimeSpan elapsedTime= currentTime.Subtract(startTime);
			double hours=elapsedTime.TotalHours;
			// For now this holds the elapsed seconds; the else branch turns it into seconds
			// remaining.
			remainingTime=(int)elapsedTime.TotalSeconds;

			if((int) hours >=4){
				// This is the number of whole cycles missed, e.g. 9 hours gives 2. resetCount
				// treats any count above zero the same way, and the new cycle starts now.
				int count=(int)hours/4;
				startTime=DateTime.Now;
				remainingTime=60*60*4;
				PlayerPrefs.SetString("StartTimeNew",startTime.ToBinary().ToString());
				resetCount(count);
			}
			else {
				print(remainingTime);
				// For example, after 1 hour away: 14400 − 3600 = 10800 seconds left.
				remainingTime=(60*60*4)-remainingTime; 
				resetCount(0);
			}
		}

		pudding_panel.SetActive(false);

		if(PlayerPrefsX.GetBool("isPuddingHomeTutActive") && !PlayerPrefsX.GetBool("isTuotialActive")) {
			transform.Find ("black_screen").gameObject.SetActive(true);
			 GameObject.Find("tutorial_panel").transform.Find("tut1").gameObject.SetActive(true);
		}
		
		if(PlayerPrefsX.GetBool("isTuotialActive"))
			gameObject.SetActive(false);
	}

	/// <summary>
	/// When periods is above zero, the store is set, not added to, to the refill amount for the
	/// upgrade level; level 0 leaves it unchanged. The store is then clamped to the cap. At the cap
	/// the countdown stops and the collect button is shown; otherwise the countdown restarts.
	/// </summary>
	void resetCount(int periods) {
		
		if(periods>0)
		{
			int currentUpgradeNo=PlayerPrefs.GetInt("PuddingUpgradeNo");
			switch(currentUpgradeNo)
			{
			case 1: PlayerPrefs.SetInt("cupcake1_count_Store",5);break;
			case 2: PlayerPrefs.SetInt("cupcake1_count_Store",7);break;
			case 3: PlayerPrefs.SetInt("cupcake1_count_Store",10);break;
			case 4: PlayerPrefs.SetInt("cupcake1_count_Store",12);break;
			case 5: PlayerPrefs.SetInt("cupcake1_count_Store",15);break;
			}
		}


		if (PlayerPrefs.GetInt ("cupcake1_count_Store") >= PlayerPrefs.GetInt ("puddingMaxQuantity")) {
			PlayerPrefs.SetInt ("cupcake1_count_Store", PlayerPrefs.GetInt ("puddingMaxQuantity"));
			CancelInvoke ("startTime_fun");
			time_lbl.text = "Collect";
			transform.Find ("collect").gameObject.SetActive (true);
		} else {
			// The running countdown is cancelled first, so only one ticks each second.
			CancelInvoke ("startTime_fun");
			InvokeRepeating ("startTime_fun", 0f, 1);
		}

		transform.Find ("collect/count").GetComponent <UILabel> ().text = PlayerPrefs.GetInt ("cupcake1_count_Store").ToString ();
	}
	/// <summary>
	/// Called once a second by InvokeRepeating. It decrements first, so the label shows at most
	/// 14399 seconds, which is under four hours.
	/// </summary>
	void startTime_fun()
	{
		remainingTime--;
		if (remainingTime > 0) {

			if (remainingTime < 60) {

				time_lbl.text = remainingTime.ToString () + "sec";
			} else if (((remainingTime % 3600) / 60) < 10) {
				
				// Minutes are zero-padded: 3725 seconds gives hour 1 and 125/60 = 2 minutes, shown
				// as "01:02".
				time_lbl.text = "0"+(remainingTime / 3600).ToString () + ":0" + ((remainingTime % 3600) / 60).ToString ();

				
			} else {
				
				// For example, 12000 seconds gives 3 hours and 1200/60 = 20 minutes, shown as
				// "03:20".
				time_lbl.text = "0"+(remainingTime / 3600).ToString () + ":" + ((remainingTime % 3600) / 60).ToString ();

			}
			
		} else {
			// When the cycle ends, the store is refilled for one period and a new cycle starts,
			// with its start time saved so Start can resume it later.
			resetCount(1);
			remainingTime=14400;
			startTime=DateTime.Now;
			PlayerPrefs.SetString("StartTimeNew",startTime.ToBinary().ToString());
		}
	}


	/// <summary>
	/// Fills the upgrade panel for the current level: the capacity change, the price of the next
	/// upgrade, and the cap written to puddingMaxQuantity.
	/// </summary>
	void open_puddinfPanel()
	{
		SoundManager.Static.PromptPopUpSoundPlay();
		int currentUpgradeNo=PlayerPrefs.GetInt("PuddingUpgradeNo");

		switch(currentUpgradeNo)
		{
		case 1: pudding_panel.transform.Find("prompt/description2").GetComponent<UILabel>().text="5 to 7";
				pudding_panel.transform.Find("prompt/up_lvl").GetComponent<UILabel>().text="Upgraded Level 1";
				pudding_panel.transform.Find("prompt/yesBtn/Label").GetComponent<UILabel>().text=upgradeAmount[1].ToString();
				PlayerPrefs.SetInt("puddingMaxQuantity",5);
			break;
			
			case 2: pudding_panel.transform.Find("prompt/description2").GetComponent<UILabel>().text="7 to 10";
				pudding_panel.transform.Find("prompt/up_lvl").GetComponent<UILabel>().text="Upgraded Level 2";
				pudding_panel.transform.Find("prompt/yesBtn/Label").GetComponent<UILabel>().text=upgradeAmount[2].ToString();
				PlayerPrefs.SetInt("puddingMaxQuantity",7);		
			break;

			case 3: pudding_panel.transform.Find("prompt/description2").GetComponent<UILabel>().text="10 to 12";
				pudding_panel.transform.Find("prompt/up_lvl").GetComponent<UILabel>().text="Upgraded Level 3";
				pudding_panel.transform.Find("prompt/yesBtn/Label").GetComponent<UILabel>().text=upgradeAmount[3].ToString();
				PlayerPrefs.SetInt("puddingMaxQuantity",10);		
			break;

			case 4:	pudding_panel.transform.Find("prompt/description2").GetComponent<UILabel>().text="12 to 15";
				pudding_panel.transform.Find("prompt/up_lvl").GetComponent<UILabel>().text="Upgraded Level 4";
				pudding_panel.transform.Find("prompt/yesBtn/Label").GetComponent<UILabel>().text=upgradeAmount[4].ToString();
				PlayerPrefs.SetInt("puddingMaxQuantity",12);		
			break;

			
			case 5: pudding_panel.transform.Find("prompt/description2").GetComponent<UILabel>().text="    15";
				pudding_panel.transform.Find("prompt/up_lvl").GetComponent<UILabel>().text="Upgraded Level 5";
				pudding_panel.transform.Find("prompt/yesBtn/Label").GetComponent<UILabel>().text="Upgraded";
				pudding_panel.transform.Find("prompt/yesBtn/tick").gameObject.SetActive(true);
				PlayerPrefs.SetInt("puddingMaxQuantity",15);
			break;
		}
		pudding_panel.SetActive(true);

		// At level 5 the buy button's collider is turned off, so it can no longer be pressed.
		if(PlayerPrefs.GetInt("PuddingUpgradeNo")>=5)
				pudding_panel.transform.Find("prompt/yesBtn").GetComponent <BoxCollider>().enabled=false;

		// Shows the puddings already collected, not the stored count.
		pudding_panel.transform.Find ("prompt/value").GetComponent<UILabel> ().text = PlayerPrefs.GetInt ("cupcake1_count").ToString ();
	}


	void upgradePudding(GameObject button)
	{
		// The level check runs first, so when the cost is read the array index is always between 0
		// and 4.
		if(PlayerPrefs.GetInt("PuddingUpgradeNo")<5 && PlayerPrefs.GetInt("Total_Cash")>= upgradeAmount[PlayerPrefs.GetInt("PuddingUpgradeNo")])
		{
			// For example, at level 2 with 500 cash: 350 is paid, 150 is left, the level becomes
			// 3, and the panel is refreshed to show the next price.
			PlayerPrefs.SetInt("Total_Cash",PlayerPrefs.GetInt("Total_Cash")-upgradeAmount[PlayerPrefs.GetInt("PuddingUpgradeNo")]);
			PlayerPrefs.SetInt("PuddingUpgradeNo",PlayerPrefs.GetInt("PuddingUpgradeNo")+1);
			open_puddinfPanel();
		}
		else
		{
			// Reached when the player lacks the cash or is already at level 5; a "noCoin"
			// animation plays on the button.
			button.transform.Find("noCoin").gameObject.SetActive(true);
			button.transform.Find("noCoin").GetComponent <Animation>().Play();
		}
	}

	/// <summary>
	/// Plays Close on both prompts and hides both panels, whichever one is open.
	/// </summary>
	void cancel_btn ( GameObject button ) {
		SoundManager.Static.ButtonSoundPlay();
		pudding_panel.transform.Find("prompt").GetComponent <Animator>().Play("Close");
		collectPuddingPanel.transform.Find("prompt").GetComponent <Animator>().Play("Close");
		StartCoroutine ( false_prompt (pudding_panel) ) ;
		StartCoroutine ( false_prompt (collectPuddingPanel) ) ;

		// The "bg" object closes the panels without playing the click animation.
		if(button != null && button.name != "bg")
			button.GetComponent <Animation>().Play("btnClick");
	}
	
	IEnumerator false_prompt( GameObject panel) {
		// The half-second wait lets the Close animation play before the panel is deactivated.
		yield return new WaitForSeconds ( 0.5f ) ;
		panel.SetActive ( false ) ;
		StopCoroutine ( "false_prompt" ) ;
		Billing_New.bannerhideAds();
	}

	void Collect_pudding()
	{
		// Only runs when something is stored.
		if(PlayerPrefs.GetInt("cupcake1_count_Store")>0)
		{
			PlayerPrefs.SetInt ("isCupcake1Bought", 1);
			// The stored amount is added to the collected total, e.g. 3 collected + 5 stored = 8.
			PlayerPrefs.SetInt("cupcake1_count",PlayerPrefs.GetInt("cupcake1_count")+PlayerPrefs.GetInt("cupcake1_count_Store"));
			PlayerPrefs.SetInt("cupcake1_count_Store",0);
			transform.Find ("collect/count").GetComponent <UILabel>().text = PlayerPrefs.GetInt("cupcake1_count_Store").ToString();
			remainingTime=14400;
			startTime=DateTime.Now;
			PlayerPrefs.SetString("StartTimeNew",startTime.ToBinary().ToString());
			InvokeRepeating("startTime_fun",0f,1);
			collectPuddingPanel.SetActive(false);
			// Collecting ends the home tutorial, so its overlays are hidden below.
			PlayerPrefsX.SetBool("isPuddingHomeTutActive",false);


			transform.Find("collect").gameObject.SetActive(false);
		
			transform.Find ("black_screen").gameObject.SetActive(false);
			GameObject.Find("tutorial_panel").transform.Find("tut1").gameObject.SetActive(false);
			GameObject.Find("tutorial_panel").transform.Find("tut2").gameObject.SetActive(false);
		}
	}

	void openCollectPrompt()
	{
		
		// During the tutorial the no button is hidden, so the player has to collect, and the tut2
		// step is shown.
		if(PlayerPrefsX.GetBool("isPuddingHomeTutActive"))
		{
				transform.Find ("black_screen").gameObject.SetActive(false);
				GameObject.Find("tutorial_panel").transform.Find("tut1").gameObject.SetActive(false);
				GameObject.Find("tutorial_panel").transform.Find("tut2").gameObject.SetActive(true);
				collectPuddingPanel.transform.Find("prompt/noBtn").gameObject.SetActive(false);
		}else
				collectPuddingPanel.transform.Find("prompt/noBtn").gameObject.SetActive(true);
		
		collectPuddingPanel.SetActive(true);
		// The label shows the stored count after an "X", e.g. "X 5".
		collectPuddingPanel.transform.Find ("prompt/description").GetComponent<UILabel>().text = "X "+PlayerPrefs.GetInt("cupcake1_count_Store");

	
	}
}
