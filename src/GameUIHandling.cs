/*
 * Drives the HUD and overlay panels of one play level. It reads the level's goals and progress
 * from DataEntry's static fields and stores lives, cash, gems, boosters, stars and unlocks in
 * PlayerPrefs. Start resets the shared statics, then either opens the first tutorial or shows the
 * goal prompt with time frozen; startLevel resumes time and starts the once-a-second countdown.
 * Public methods refresh the progress, customer and combo displays during play, and
 * checkForLevelOver ends the level with the win coroutine or the failure layout. The static
 * isStopEverything flag is the pause switch that levelTimer obeys and the pause, resume, tutorial
 * and level-over handlers set.
 */
using UnityEngine;
using System.Collections;

public class GameUIHandling : MonoBehaviour {

	//*************properties**********//
	public static bool isStopEverything=false;
	public static bool isTimeOver=false;
	public UILabel target_lbl;
	public UILabel currentTarget_lbl;
	public UILabel currentTime_lbl;
	public UILabel customer_lbl;
	public GameObject levelOver_panel;
	public GameObject paused_panel;
	public GameObject target_panel;
	public GameObject blackscreen;
	public GameObject tutorialPanel;
	public GameObject InAppPanel;
	public GameObject blackscreen2;
	public GameObject confirmation_panel;
	public GameObject lifeOut_panel;
	/// <summary>
	/// Holds the station objects. During the first tutorial Start disables their colliders, and
	/// tutorialHandle re-enables the drink machine at step 11.
	/// </summary>
	public DataEntry DE;
	/// <summary>
	/// coin_icon gets the dish or like sprite for goal types 2 and 3; time_icon plays the clock
	/// animation in the last ten seconds.
	/// </summary>
	public GameObject coin_icon;
	public GameObject time_icon;
	/// <summary>
	/// likeimg and dishImg stand for targetType 3 and 2; dishBurn, notTrash and noleftCust stand
	/// for targetType2 1, 2 and 3.
	/// </summary>
	public Sprite likeimg,dishImg,dishBurn,notTrash,noleftCust;
	/// <summary>
	/// Booster choices made on the goal prompt. selectBooster can set each one only once per level,
	/// and Start clears them.
	/// </summary>
	public static bool isNotBurnBoosterSelected=false;
	public static bool isCoinBoosterSelected=false;
	public static bool isInstantBoosterSelected=false;
	/// <summary>
	/// Fill fraction of the combo timer icon. startCombo_anim drains it from 1 toward 0, and the
	/// chain ends when it runs out.
	/// </summary>
	static float comboFill=1;
	int mint;
	int sec;
	/// <summary>
	/// Dishes in the current combo chain, from 0 to 5. It matches the number of lit pips named "1"
	/// to "5" under comboBar.
	/// </summary>
	public  static  int comboDishCount=0;
	public GameObject comboBar;
	public GameObject comboUp;
	/// <summary>
	/// Booster tutorial hint shown now; boosterTut steps it from 1 to 5.
	/// </summary>
	int notiNo=1;

	string mint_s;
	string sec_s;
	int onlineLevelCompleteCondition=0;
	/// <summary>
	/// Chooses what confirmation_ok does: 1, set by restart_btn, reloads the level; 0, set by
	/// home_btn, loads the home scene.
	/// </summary>
	int buttonSeleted=0;
	/// <summary>
	/// Guard so Customer2_tut schedules its delayed customer only once per scene.
	/// </summary>
	bool once = false;
	bool is_login;
	//*************methods*************//
	void Start() {
		notiNo=1;
		buttonSeleted=0;
		// A scene load does not reset statics, so boosters, combo count, the time-out flag and the
		// pause state left from the previous level are cleared here.
		isInstantBoosterSelected=isCoinBoosterSelected=isNotBurnBoosterSelected=false;
		comboDishCount=0;
		isTimeOver=false;
		SoundManager.Static.PauseSound=false;
		DataEntry.leveltip=0;
		isStopEverything=false;
		currentTarget_lbl.text="0";
		// targetType 1 keeps the default coin sprite; 2 counts dishes and 3 counts likes.
		if(DataEntry.targetType==2){
			coin_icon.GetComponent<UI2DSprite>().sprite2D=dishImg;
		}else if(DataEntry.targetType==3){
			coin_icon.GetComponent<UI2DSprite>().sprite2D=likeimg;
		}

		target_lbl.text=DataEntry.leveltarget.ToString();
		if(DataEntry.level_time>0){
			// Shown unpadded until the first tick. For 125 seconds it shows "2:5"; levelTimer's
			// first tick takes one second off and shows "02:04".
			currentTime_lbl.text=(DataEntry.level_time/60)+":"+(DataEntry.level_time%60);
		}else{
			// A level with no time limit hides the clock's parent group, and startLevel never
			// starts levelTimer.
			currentTime_lbl.transform.parent.gameObject.SetActive(false);
		}
		customer_lbl.text=DataEntry.levelTotal_customer.ToString();
		blackscreen.SetActive(false);
		levelOver_panel.SetActive(false);
		paused_panel.SetActive(false);
		target_panel.SetActive(false);
		InAppPanel.SetActive(false);
		confirmation_panel.SetActive(false);
		lifeOut_panel.SetActive(false);
		resetCurrentTargetLabel();

		// First tutorial run. It forces offline mode so checkForLevelOver fills in the offline
		// result prompt, keeps time running, and locks the four stations' colliders so only what
		// the tutorial steps open can be used.
		if(PlayerPrefsX.GetBool("isTuotialActive")){
			GamePlayHandling.isOfflineMode=true;
			Time.timeScale=1;
			blackscreen.SetActive(true);
			blackscreen2.SetActive(false);
			target_panel.SetActive(false);
			DE.hotdog_table.GetComponent<BoxCollider>().enabled=false;
			DE.tikkiRaw.GetComponent<BoxCollider>().enabled=false;
			DE.drinkMachine[0].GetComponent<BoxCollider>().enabled=false;
			DE.sasRaw.GetComponent<BoxCollider>().enabled=false;
			tutorialPanel.SetActive(true);
			tutorialPanel.transform.Find("tut1").gameObject.SetActive(true);
			Billing_New.bannerhideAds ();
		}else{
			// Normal run: shows the goal prompt over both blackout layers while play is frozen.
			target_panel.SetActive(true);
			blackscreen2.SetActive(true);
			blackscreen.SetActive(true);
			if(DataEntry.targetType==2){
				target_panel.transform.Find("prompt/target1_img").GetComponent<UI2DSprite>().sprite2D=dishImg;
			}else if(DataEntry.targetType==3){
				target_panel.transform.Find("prompt/target1_img").GetComponent<UI2DSprite>().sprite2D=likeimg;
			}
			target_panel.transform.Find("prompt/coin_lbl").GetComponent<UILabel>().text=DataEntry.leveltarget.ToString();
			// targetType2 picks the secondary goal icon, and a value of zero or below hides it.
			// target3_img is hidden when the level has no time limit.
			if(DataEntry.targetType2==1){
				target_panel.transform.Find("prompt/target2_img").GetComponent<UI2DSprite>().sprite2D=dishBurn;
			}else if(DataEntry.targetType2==2){
				target_panel.transform.Find("prompt/target2_img").GetComponent<UI2DSprite>().sprite2D=notTrash;
			}else if(DataEntry.targetType2==3){
				target_panel.transform.Find("prompt/target2_img").GetComponent<UI2DSprite>().sprite2D=noleftCust;
			}
			if(DataEntry.targetType2<=0){
				target_panel.transform.Find("prompt/target2_img").gameObject.SetActive(false);
			}
			if(DataEntry.level_time<=0){
				target_panel.transform.Find("prompt/target3_img").gameObject.SetActive(false);				
			}
			target_panel.transform.Find("prompt/level_no").GetComponent<UILabel>().text="Level "+levelScreen_first.selectedLevel;
			levelScreen_first.starLevel_first=PlayerPrefsX.GetIntArray("starLevel_first");
		
			target_panel.transform.Find("prompt/booster1/Label").GetComponent<UILabel>().text=PlayerPrefs.GetInt("boosterCount1").ToString();
			target_panel.transform.Find("prompt/booster2/Label").GetComponent<UILabel>().text=PlayerPrefs.GetInt("boosterCount2").ToString();
			target_panel.transform.Find("prompt/booster3/Label").GetComponent<UILabel>().text=PlayerPrefs.GetInt("boosterCount3").ToString();
			// Freezes the level behind the goal prompt; startLevel undoes both values when the go
			// button is pressed.
			isStopEverything=true;
			Time.timeScale=0;
			// GameObject.Find only returns active objects, so the loading screen is hidden only if
			// it is still showing.
			if(GameObject.Find("LoadingScreen")!=null){
				GameObject.Find("LoadingScreen").SetActive(false);
			}
			// Booster tutorial. On level 2 the go button is hidden so a booster must be picked
			// first, and selectBooster shows it again. Below level 2 the three booster buttons are
			// hidden instead.
			if(PlayerPrefsX.GetBool("isBoostTutActive") && levelScreen_first.selectedLevel==2){
				tutorialPanel.SetActive(true);
				tutorialPanel.transform.Find("tut18").gameObject.SetActive(true);
				target_panel.transform.Find("prompt/go_btn").gameObject.SetActive(false);
			}else if(PlayerPrefsX.GetBool("isBoostTutActive") && levelScreen_first.selectedLevel<2){
				tutorialPanel.transform.Find("tut18").gameObject.SetActive(false);
				target_panel.transform.Find("prompt/booster1").gameObject.SetActive(false);
				target_panel.transform.Find("prompt/booster2").gameObject.SetActive(false);
				target_panel.transform.Find("prompt/booster3").gameObject.SetActive(false);
				tutorialPanel.SetActive(false);
			}
			Billing_New.bannerShowAds ();
		}
	}
	/// <summary>
	/// Shows the chain length, lights one pip per dish and pays a bonus from two dishes up: 2
	/// dishes give 10, 3 give 15, 4 give 20 and 5 give 25. The bonus is added to level earnings, to
	/// the level's combo total shown on the result panel, and to the saved Total_Cash. For example,
	/// a third dish adds 15 to all three, plays comboUp2 and plays the combo sound for 3.
	/// </summary>
	public void resetComboLabel(){
		comboBar.transform.Find("comboCount").GetComponent<UILabel>().text=comboDishCount.ToString();
		if(comboDishCount>=1){
			comboFill=1.3f;
		}
		for(int i=1;i<=comboDishCount;i++){
			comboBar.transform.Find(i.ToString()).gameObject.SetActive(true);
		}
		
		if(comboDishCount>1){
				comboUp.SetActive(true);
				int coinBoost=0;
				Debug.Log("combocount :"+comboDishCount);
				if(comboDishCount==2){
					coinBoost=10;
					comboUp.transform.Find("comboUp1").gameObject.SetActive(true);
				comboUp.transform.Find("comboUp1").GetComponent<Animation>().Play();
				}
				if(comboDishCount==3){
					coinBoost=15;
				comboUp.transform.Find("comboUp2").GetComponent<Animation>().Play();
				comboUp.transform.Find("comboUp2").gameObject.SetActive(true);
				}
				if(comboDishCount==4){
					coinBoost=20;
				comboUp.transform.Find("comboUp3").GetComponent<Animation>().Play();
				comboUp.transform.Find("comboUp3").gameObject.SetActive(true);
				}
				// Five is the top of the chain. It plays its sound, stops the drain, hides the bar
				// and zeroes the count, so the next dish starts a new chain.
				if(comboDishCount==5){
					coinBoost=25;
				comboUp.transform.Find("comboUp4").GetComponent<Animation>().Play();
				comboUp.transform.Find("comboUp4").gameObject.SetActive(true);
					SoundManager.Static.comboSoundPlay(comboDishCount);
					StopCoroutine("startCombo_anim");
					comboFill=0;
					comboDishCount=0;
					comboBar.SetActive(false);
				}
				DataEntry.levelcurrent_earning+=coinBoost;
				DataEntry.level_comboAmount+=coinBoost;
				Debug.Log("DataEntry.level_comboAmount :"+DataEntry.level_comboAmount);
				PlayerPrefs.SetInt("Total_Cash",PlayerPrefs.GetInt("Total_Cash")+coinBoost);
			SoundManager.Static.CoinCollectSoundPlay();
		}
		// At five the count was already zeroed above, so this call is skipped and the five-chain
		// sound plays once.
		if(comboDishCount>1){
			SoundManager.Static.comboSoundPlay(comboDishCount);
		}
	}
	/// <summary>
	/// Shows the combo bar, relights the pips for the current count and restarts the drain timer,
	/// so each call gives the chain a full timer. The coroutine is stopped and started by its
	/// string name because Unity's StopCoroutine(string) only stops coroutines started that way.
	/// </summary>
	public void startBonus(){
		comboBar.SetActive(true);
		// All pips are hidden first, so a count lower than before, such as after a reset to 0,
		// leaves no old pips lit.
		for(int i=1;i<=5;i++){
			comboBar.transform.Find(i.ToString()).gameObject.SetActive(false);
		}
		StopCoroutine("startCombo_anim");
		StartCoroutine("startCombo_anim");
		for(int i=1;i<=comboDishCount;i++){
			comboBar.transform.Find(i.ToString()).gameObject.SetActive(true);
		}
	}
	/// <summary>
	/// Drains in scaled time. After 0.2 seconds the fill starts at 1 and loses half of
	/// Time.deltaTime each frame, so it empties in about 2 seconds of play and does not drain while
	/// Time.timeScale is 0. When it empties, the chain count drops to 0 and the bar hides, so the
	/// next dish starts a new chain.
	/// </summary>
	IEnumerator startCombo_anim(){
		yield return new WaitForSeconds(0.2f);
		comboFill=1;
		while(comboFill>0){
			yield return null;
			comboFill-=(Time.deltaTime*0.5f);
			comboBar.transform.Find("icon").GetComponent<UI2DSprite>().fillAmount=comboFill;
		}
		comboDishCount=0;
		comboBar.SetActive(false);
		yield return new WaitForSeconds(1.0f);
		StopCoroutine("startCombo_anim");
	}
	/// <summary>
	/// Go button: unfreezes time and gameplay, plays the prompt's Close animation and starts the
	/// countdown for timed levels. fasle_me hides the panel half a second later.
	/// </summary>
	public void startLevel(){ // automatically set by unity
		SoundManager.Static.ButtonSoundPlay();
		Time.timeScale=1;
		blackscreen.SetActive(false);
		blackscreen2.SetActive(false);
		isStopEverything=false;
		target_panel.transform.Find("prompt").GetComponent<Animator>().Play("Close");
		if(DataEntry.level_time>0){
			// With a zero delay the first tick runs at once, so the clock loses its first second
			// as play starts.
			InvokeRepeating("levelTimer",0.0f,1.0f);
		}
		StartCoroutine(fasle_me(target_panel));
		SoundManager.bgSoundHandling(true);
	}
	/// <summary>
	/// Writes progress as current/target for the goal type; for example, 40 coins of 150 shows
	/// "40/150". Any other targetType leaves the label unchanged.
	/// </summary>
	public void resetCurrentTargetLabel(){
		if(DataEntry.targetType==1){
			currentTarget_lbl.text=DataEntry.levelcurrent_earning.ToString()+"/"+DataEntry.leveltarget.ToString();
		}else if(DataEntry.targetType==2){
			currentTarget_lbl.text=DataEntry.level_currentDish.ToString()+"/"+DataEntry.leveltarget.ToString();
		}else if(DataEntry.targetType==3){
			currentTarget_lbl.text=DataEntry.levelcurrent_likes.ToString()+"/"+DataEntry.leveltarget.ToString();
		}
	}
	/// <summary>
	/// Shows total minus remaining customers, and only ever lowers the label. With 12 in total and
	/// 5 remaining it becomes 7 if it shows more than 7. The label text must stay numeric, because
	/// int.Parse throws otherwise.
	/// </summary>
	public void resetCustomerLabel(int remainingCustomer){
		if(int.Parse(customer_lbl.text)>DataEntry.levelTotal_customer-remainingCustomer){
			customer_lbl.text=(DataEntry.levelTotal_customer-remainingCustomer).ToString();
		}
	}
	/// <summary>
	/// Countdown tick, skipped while isStopEverything is true. It takes one second off
	/// DataEntry.level_time and shows it zero-padded as mm:ss, so 65 becomes 64 and shows "01:04".
	/// At exactly 10 the looping warning sound starts, and from 10 down to 1 the clock animation
	/// replays each tick. At zero the sound stops, isTimeOver is raised and the repeating call is
	/// cancelled.
	/// </summary>
	void levelTimer(){
		if(isStopEverything==false){
			DataEntry.level_time--;
			mint=DataEntry.level_time/60;
			sec=DataEntry.level_time%60;
			if(mint<10){
				mint_s="0"+mint;
			}else{
				mint_s=""+mint;
			}
			if(sec<10){
				sec_s="0"+sec;
			}else{
				sec_s=""+sec;
			}
			currentTime_lbl.text=mint_s+":"+sec_s;
			if(DataEntry.level_time==10){
			
				time_icon.GetComponent<Animation>().Play("clock");
				SoundManager.DPlayMusicInstance("TimerRemainingSound", true, false, 1f, 0);
			}else if(DataEntry.level_time>0 && DataEntry.level_time<10){
				time_icon.GetComponent<Animation>().Play("clock");
			}
			if(DataEntry.level_time<=0){
				SoundManager.StopMusic("TimerRemainingSound");
				isTimeOver=true;
				CancelInvoke("levelTimer");
			}
		}
	}
	/// <summary>
	/// Counts a label up in 0.1-second steps of scaled time. It jumps by 1000 while at least 1000
	/// remain, by 100 while at least 100 remain, by 10 while at least 20 remain, and otherwise by
	/// 1, then adds one more after each display. For 1250 the label shows 1000, then 1101, then
	/// 1202.
	/// </summary>
	IEnumerator label_increment(int final_amount,UILabel uil){
		
		int i=0;
		while(i<=final_amount){
			
			if((final_amount-i)>=1000){
				i=i+1000;
			}else if((final_amount-i)>=100){
				i+=100;
			}else if((final_amount-i)>=20){
				i+=10;
			}else{
				i++;
			}
			yield return new WaitForSeconds(0.1f);
			uil.text=i.ToString();
			i++;
		}
	}
	/// <summary>
	/// Win sequence started by checkForLevelOver. It saves progress first, then reveals stars,
	/// earnings, gems, combo bonus, any unlock popup and the buttons in turn, with every wait in
	/// scaled time.
	/// </summary>
	IEnumerator levelcomplete_anim(){
		PlayerPrefsX.SetBool("isTuotialActive",false);
		levelOver_panel.transform.Find("prompt_offline/earn_now_lbl").gameObject.SetActive(false);
		levelOver_panel.transform.Find("prompt_offline/total_earnings_lbl").gameObject.SetActive(false);
		levelOver_panel.transform.Find("prompt_offline/customer_served_lbl").gameObject.SetActive(false);
		levelOver_panel.transform.Find("prompt_offline/current_balance_lbl").gameObject.SetActive(false);
		levelOver_panel.transform.Find("prompt_offline/tip_lbl").gameObject.SetActive(false);
		levelOver_panel.transform.Find("prompt_offline/gems_now_lbl").gameObject.SetActive(false);
		levelOver_panel.transform.Find("prompt_offline/combo_amount").gameObject.SetActive(false);
		levelOver_panel.transform.Find("prompt_offline/combo_amount_lbl").gameObject.SetActive(false);
		levelOver_panel.transform.Find("prompt_offline/home_btn").gameObject.SetActive(false);
		levelOver_panel.transform.Find("prompt_offline/next_btn").gameObject.SetActive(false);
		levelOver_panel.transform.Find("prompt_offline/reload_btn").gameObject.SetActive(false);

		// selectedLevel is 1-based, so index selectedLevel-1 is this level's star entry and index
		// selectedLevel is the next level's unlock flag. Level 3 writes starLevel_first[2] and
		// unlockLevel_first[3], and both arrays are saved before any animation runs.
		levelScreen_first.starLevel_first=PlayerPrefsX.GetIntArray("starLevel_first");
		levelScreen_first.starLevel_first[levelScreen_first.selectedLevel-1]=1;
		levelScreen_first.unlockLevel_first[levelScreen_first.selectedLevel]=true;//unlocks next level
		PlayerPrefsX.SetBoolArray("unlockLevel_first",levelScreen_first.unlockLevel_first);
		PlayerPrefsX.SetIntArray("starLevel_first",levelScreen_first.starLevel_first);

		// Fills the three stars half a second apart, each with its own star sound.
		for(int i=1;i<=3;i++){
			yield return new WaitForSeconds(0.5f);
			levelOver_panel.transform.Find("prompt_offline/star"+i+"/fill").gameObject.SetActive(true);
			SoundManager.Static.StarSoundPlay(i-1);
		}
		
		yield return new WaitForSeconds(0.1f);
		levelOver_panel.transform.Find("prompt_offline/earn_now_lbl").gameObject.SetActive(true);
		// Reads back the earnings that checkForLevelOver wrote into this label before starting the
		// coroutine. It counts up with label_increment's stepping, but faster and with 10-steps
		// from a gap of 10; the line after the loop writes the exact earning.
		int final_amount=int.Parse(levelOver_panel.transform.Find("prompt_offline/earn_now_lbl").GetComponent<UILabel>().text);
		
		int j=0;
		while(j<=final_amount){
			if((final_amount-j)>=1000){
				j=j+1000;
			}else if((final_amount-j)>=100){
				j+=100;
			}else if((final_amount-j)>=10){
				j+=10;
			}else{
				j++;
			}
			yield return new WaitForSeconds(0.041f);
			levelOver_panel.transform.Find("prompt_offline/earn_now_lbl").GetComponent<UILabel>().text=j.ToString();
			j++;
		}
		levelOver_panel.transform.Find("prompt_offline/earn_now_lbl").GetComponent<UILabel>().text=DataEntry.levelcurrent_earning.ToString();
		
		levelOver_panel.transform.Find("prompt_offline/gems_now_lbl").gameObject.SetActive(true);	
		// Each win awards a fixed 2 gems, added to the saved Total_Gem.
		int gemsWon=2;
		levelOver_panel.transform.Find("prompt_offline/gems_now_lbl").GetComponent<UILabel>().text=gemsWon.ToString();		
		PlayerPrefs.SetInt("Total_Gem",PlayerPrefs.GetInt("Total_Gem")+gemsWon);
		
		levelOver_panel.transform.Find("prompt_offline/combo_amount").gameObject.SetActive(true);	
		levelOver_panel.transform.Find("prompt_offline/combo_amount_lbl").gameObject.SetActive(true);	
		// Counts up the combo bonus gathered by resetComboLabel this level, then writes the exact
		// figure.
		final_amount=DataEntry.level_comboAmount;
		int k=0;
		while(k<=DataEntry.level_comboAmount){
			if((final_amount-k)>=1000){
				k=k+1000;
			}else if((final_amount-k)>=100){
				k+=100;
			}else if((final_amount-k)>=10){
				k+=10;
			}else{
				k++;
			}
			yield return new WaitForSeconds(0.041f);
			levelOver_panel.transform.Find("prompt_offline/combo_amount").GetComponent<UILabel>().text=k.ToString();
			k++;
		}
		levelOver_panel.transform.Find("prompt_offline/combo_amount").GetComponent<UILabel>().text=DataEntry.level_comboAmount.ToString();
		
		// Item unlocks for the next level run before the buttons appear, so any unlock popup is
		// already up when they show.
		CompleteCommonMethod();

		yield return new WaitForSeconds(0.01f);
		
		levelOver_panel.transform.Find("prompt_offline/home_btn").gameObject.SetActive(true);
		yield return new WaitForSeconds(0.01f);
		levelOver_panel.transform.Find("prompt_offline/next_btn").gameObject.SetActive(true);
		yield return new WaitForSeconds(0.01f);
		levelOver_panel.transform.Find("prompt_offline/reload_btn").gameObject.SetActive(true);
		
		Billing_New.showFullAddCounter++;
		Debug.Log ("Billing_New.showFullAddCounter"+Billing_New.showFullAddCounter);
	}
	
	/// <summary>
	/// Ends the level for any reason. FailedIndex 0 picks the time-out failure sound and any other
	/// value picks the general one. Gameplay is stopped and the runTimeData object is hidden if
	/// active. The result prompt is filled in only in offline mode: the win layout when the goal
	/// for targetType is met, otherwise the failure layout.
	/// </summary>
	public void checkForLevelOver(int FailedIndex){//call by others
		isStopEverything=true;
		SoundManager.StopMusic("TimerRemainingSound");
		GameObject runTimedata=GameObject.Find("runTimeData");
		if(runTimedata!=null){
			runTimedata.SetActive(false);
		}
		onlineLevelCompleteCondition=0;
		isStopEverything=true;
		blackscreen.SetActive(true);
		levelOver_panel.SetActive(true);
		
		// The labels are filled before levelcomplete_anim starts, because the coroutine reads
		// earn_now_lbl back as its count target.
		if(GamePlayHandling.isOfflineMode){
			levelOver_panel.transform.Find("prompt_offline").gameObject.SetActive(true);
			levelOver_panel.transform.Find("prompt_offline/level_no").GetComponent<UILabel>().text="Level "+levelScreen_first.selectedLevel;
			levelOver_panel.transform.Find("prompt_offline/earn_now_lbl").GetComponent<UILabel>().text=DataEntry.levelcurrent_earning.ToString();
			levelOver_panel.transform.Find("prompt_offline/total_earnings_lbl").GetComponent<UILabel>().text=(DataEntry.levelcurrent_earning+DataEntry.leveltip).ToString();
			levelOver_panel.transform.Find("prompt_offline/tip_lbl").GetComponent<UILabel>().text=DataEntry.leveltip.ToString();
			levelOver_panel.transform.Find("prompt_offline/customer_served_lbl").GetComponent<UILabel>().text=DataEntry.serverdCustomer.ToString();
			levelOver_panel.transform.Find("prompt_offline/current_balance_lbl").GetComponent<UILabel>().text=PlayerPrefs.GetInt("Total_Cash").ToString();

			PlayerPrefsX.SetBool("isTuotialActive",false);
			levelOver_panel.transform.Find("prompt_offline/level_failed").gameObject.SetActive(false);
			// The goal is met when the counter for the level's targetType reaches leveltarget:
			// earnings for 1, dishes for 2, likes for 3. The targetType2 goal is not part of this
			// test.
			if((DataEntry.levelcurrent_earning>=DataEntry.leveltarget && DataEntry.targetType==1)||(DataEntry.targetType==2 && DataEntry.level_currentDish>=DataEntry.leveltarget)||(DataEntry.targetType==3 && DataEntry.levelcurrent_likes>=DataEntry.leveltarget)){
				SoundManager.Static.LevelCompleteSoundPlay();
				StartCoroutine("levelcomplete_anim");

				// highestScore is a running total: each won level adds its earnings to it.
				PlayerPrefs.SetInt("highestScore",PlayerPrefs.GetInt("highestScore")+DataEntry.levelcurrent_earning);			
				submit_score(PlayerPrefs.GetInt("highestScore"));
				
			}else{
				// When lives are at 5 or more, restartLife resets the 30-minute life timer before
				// the count drops; for example 5 becomes 4 with the timer started. Every failure
				// then takes one life.
				if(PlayerPrefs.GetInt("lifeCount")>=5){
					restartLife();
				}
				PlayerPrefs.SetInt("lifeCount",PlayerPrefs.GetInt("lifeCount")-1);
				if(FailedIndex==0){
					SoundManager.Static.LevelFailedTimeOutSoundPlay();
				}else{
					SoundManager.Static.LevelFailedSoundPlay();
				}
				// Failure layout: hides the stars, the complete banner, the next button and all
				// earnings labels, then shows the primary goal's progress as current/target with
				// its icon.
				for(int i=1;i<=3;i++){
					levelOver_panel.transform.Find("prompt_offline/star"+i).gameObject.SetActive(false);
				}
				levelOver_panel.transform.Find("prompt_offline/lvl_cmp").gameObject.SetActive(false);

				levelOver_panel.transform.Find("prompt_offline/next_btn").gameObject.SetActive(false);
				levelOver_panel.transform.Find("prompt_offline/level_failed").gameObject.SetActive(true);
				levelOver_panel.transform.Find("prompt_offline/failCondition1/level_no").GetComponent<UILabel>().text="Level "+levelScreen_first.selectedLevel;
				levelOver_panel.transform.Find("prompt_offline/earn_now_lbl").gameObject.SetActive(false);
				levelOver_panel.transform.Find("prompt_offline/total_earnings_lbl").gameObject.SetActive(false);
				levelOver_panel.transform.Find("prompt_offline/tip_lbl").gameObject.SetActive(false);
				levelOver_panel.transform.Find("prompt_offline/target2").gameObject.SetActive(false);
				levelOver_panel.transform.Find("prompt_offline/target1").gameObject.SetActive(false);
				levelOver_panel.transform.Find("prompt_offline/target").gameObject.SetActive(false);
				levelOver_panel.transform.Find("prompt_offline/customer_served_lbl").gameObject.SetActive(false);
				levelOver_panel.transform.Find("prompt_offline/gems_now_lbl").gameObject.SetActive(false);	
				levelOver_panel.transform.Find("prompt_offline/combo_amount").gameObject.SetActive(false);	
				levelOver_panel.transform.Find("prompt_offline/combo_amount_lbl").gameObject.SetActive(false);
				levelOver_panel.transform.Find("prompt_offline/failCondition1").gameObject.SetActive(true);
				if(DataEntry.targetType==2){
					levelOver_panel.transform.Find("prompt_offline/failCondition1").GetComponent<UI2DSprite>().sprite2D=dishImg;
					levelOver_panel.transform.Find("prompt_offline/failCondition1/Label").GetComponent<UILabel>().text=DataEntry.level_currentDish.ToString()+"/"+DataEntry.leveltarget.ToString();
				}else if(DataEntry.targetType==3){
					levelOver_panel.transform.Find("prompt_offline/failCondition1").GetComponent<UI2DSprite>().sprite2D=likeimg;
					levelOver_panel.transform.Find("prompt_offline/failCondition1/Label").GetComponent<UILabel>().text=DataEntry.levelcurrent_likes.ToString()+"/"+DataEntry.leveltarget.ToString();
				}else if(DataEntry.targetType==1){// earning
					levelOver_panel.transform.Find("prompt_offline/failCondition1/Label").GetComponent<UILabel>().text=DataEntry.levelcurrent_earning.ToString()+"/"+DataEntry.leveltarget.ToString();
				}

				// targetType2 0 hides the second fail condition; 1, 2 and 3 give it the dishBurn,
				// notTrash or noleftCust sprite.
				if(DataEntry.targetType2==0){
					levelOver_panel.transform.Find("prompt_offline/failCondition2").gameObject.SetActive(false);
				}else{
					levelOver_panel.transform.Find("prompt_offline/failCondition2").gameObject.SetActive(true);
					if(DataEntry.targetType2==1){
						levelOver_panel.transform.Find("prompt_offline/failCondition2").GetComponent<UI2DSprite>().sprite2D=dishBurn;
					}else if(DataEntry.targetType2==2){
						levelOver_panel.transform.Find("prompt_offline/failCondition2").GetComponent<UI2DSprite>().sprite2D=notTrash;
					}else if(DataEntry.targetType2==3){
						levelOver_panel.transform.Find("prompt_offline/failCondition2").GetComponent<UI2DSprite>().sprite2D=noleftCust;
					}
				}
			}
		}
		// The banner is shown for both outcomes, and also outside offline mode.
		Billing_New.bannerShowAds ();
	}
	/// <summary>
	/// From the pause panel it asks for confirmation if a life is left, and confirmation_ok then
	/// spends one; with no lives it shows the life-out panel. From anywhere else it restores sound
	/// and time and loads home at once.
	/// </summary>
	void home_btn(){
		buttonSeleted=0;
		SoundManager.Static.ButtonSoundPlay();
		if(paused_panel.activeSelf){
			if(PlayerPrefs.GetInt("lifeCount")>0){
				confirmation_panel.SetActive(true);
			}else{
				lifeOut_panel.SetActive(true);
			}
		}else{
			SoundManager.Static.PauseSound=false;
			Time.timeScale=1;
			Application.LoadLevel("home");
		}

	}
	/// <summary>
	/// Freezes time and the countdown and pauses the warning sound. The prompt shows target and
	/// score for the goal type: earnings by default, dishes for 2, likes for 3.
	/// </summary>
	void pause_btn(){//automatically call by unity
		SoundManager.Static.ButtonSoundPlay();
		SoundManager.Static.PauseSound=true;
		paused_panel.SetActive(true);
		Time.timeScale=0;
		isStopEverything=true;
		paused_panel.transform.Find("prompt/target_lbl").GetComponent<UILabel>().text=DataEntry.leveltarget.ToString();
		paused_panel.transform.Find("prompt/score_lbl").GetComponent<UILabel>().text=DataEntry.levelcurrent_earning.ToString();
		if(DataEntry.targetType==2){
			paused_panel.transform.Find("prompt/target_lbl").GetComponent<UILabel>().text=DataEntry.leveltarget.ToString();
			paused_panel.transform.Find("prompt/score_lbl").GetComponent<UILabel>().text=DataEntry.level_currentDish.ToString();
		}else if(DataEntry.targetType==3){
			paused_panel.transform.Find("prompt/target_lbl").GetComponent<UILabel>().text=DataEntry.leveltarget.ToString();
			paused_panel.transform.Find("prompt/score_lbl").GetComponent<UILabel>().text=DataEntry.levelcurrent_likes.ToString();
		}
		SoundManager.PauseMusic("TimerRemainingSound");
		Billing_New.bannerShowAds ();
	}
	/// <summary>
	/// Mirrors pause_btn: restores time, gameplay, sound and the warning sound, plays Close and
	/// hides the panel after half a second.
	/// </summary>
	void resume_btn(){//automatically call by unity
		SoundManager.Static.ButtonSoundPlay();
		SoundManager.Static.PauseSound=false;
		Time.timeScale=1;
		isStopEverything=false;
		paused_panel.transform.Find("prompt").GetComponent<Animator>().Play("Close");
		StartCoroutine(fasle_me(paused_panel));
		SoundManager.ResumeMusic("TimerRemainingSound");
		Billing_New.bannerhideAds ();
	}
	/// <summary>
	/// Hides a panel after 0.5 seconds of scaled time, so Time.timeScale must already be above 0,
	/// as startLevel and resume_btn set it. The pudding test checks target_panel whatever panel is
	/// passed. If the goal prompt is still active, the first tutorial is done, the pudding tutorial
	/// is pending and isCupcake1Bought is 1, puddingTut_ opens 0.3 seconds later.
	/// </summary>
	IEnumerator fasle_me(GameObject panel){
		yield return new WaitForSeconds(0.5f);
		if(target_panel.activeSelf  && PlayerPrefsX.GetBool("isTuotialActive")==false && PlayerPrefsX.GetBool("isPuddingTutActive")==true && PlayerPrefs.GetInt("isCupcake1Bought")==1){
			panel.SetActive(false);
			Invoke("puddingTut_",0.3f);
		}else{
			panel.SetActive(false);
		}
	}
	/// <summary>
	/// Opens pudding step tut19 and clears its flag so it shows once. Time stays frozen until
	/// comboTut restores it.
	/// </summary>
	void puddingTut_(){
		tutorialPanel.SetActive(true);
		tutorialPanel.transform.Find("tut18").gameObject.SetActive(false);
		tutorialPanel.transform.Find("tut19").gameObject.SetActive(true);
		PlayerPrefsX.SetBool("isPuddingTutActive",false);
		Time.timeScale=0;
	}
	//===========confirmation box
	void false_con(){
		confirmation_panel.transform.Find("prompt").GetComponent<Animator>().Play("Close");
		SoundManager.Static.ButtonSoundPlay();
		confirmation_panel.SetActive(false);
	}
	void false_con1(){
		confirmation_panel.SetActive(false);
	}
	/// <summary>
	/// Confirms leaving a paused level. It unfreezes everything and spends one life, resetting the
	/// life timer first when at 5 or more. It then loads PlayMode when buttonSeleted is 1 and home
	/// otherwise.
	/// </summary>
	void confirmation_ok(){
		Time.timeScale=1;
		isStopEverything=false;
		SoundManager.Static.PauseSound=false;
		SoundManager.Static.ButtonSoundPlay();
		if(PlayerPrefs.GetInt("lifeCount")>=5){
			restartLife();
		}
		PlayerPrefs.SetInt("lifeCount",PlayerPrefs.GetInt("lifeCount")-1);
		if(buttonSeleted==1){
			Application.LoadLevel("PlayMode");
		}else{
			Application.LoadLevel("home");
		}
		Billing_New.bannerhideAds ();
	}
	/// <summary>
	/// From pause with a life left it asks for confirmation. From the level-over panel with a life
	/// left it reloads at once and spends no life here. With no lives left, either panel shows the
	/// life-out panel.
	/// </summary>
	void restart_btn(){
		buttonSeleted=1;
		SoundManager.Static.ButtonSoundPlay();
		if(paused_panel.activeSelf && PlayerPrefs.GetInt("lifeCount")>0){
			confirmation_panel.SetActive(true);
		}else if(levelOver_panel.activeSelf && PlayerPrefs.GetInt("lifeCount")>0){
			SoundManager.Static.PauseSound=false;
			Application.LoadLevel("PlayMode");
		}else if(levelOver_panel.activeSelf || paused_panel.activeSelf){
			if(PlayerPrefs.GetInt("lifeCount")<=0){
				lifeOut_panel.SetActive(true);
			}
		}
	}
	/// <summary>
	/// 30*60 gives 1800 seconds. The start moment is saved as DateTime.ToBinary text under
	/// StartTimeNew_life.
	/// </summary>
	void restartLife(){
		lifeHandling.remainingTime_life=30*60;
		PlayerPrefs.SetString("StartTimeNew_life",System.DateTime.Now.ToBinary().ToString());
	}
	/// <summary>
	/// Goes home with no confirmation and no life cost.
	/// </summary>
	void gotoHome(){
		SoundManager.Static.PauseSound=false;
		Time.timeScale=1;
		SoundManager.Static.ButtonSoundPlay();
		Application.LoadLevel("home");
	}
	/// <summary>
	/// Unlocks kitchen items when the next level is 5, 20, 26, 40 or 43; for example, winning level
	/// 19 makes currentLevel 20 and sets ketchupUpdateNo_first and isSauceBought. Keys are written
	/// only while still 0, so replaying changes nothing. Cases 20, 26, 40 and 43 add their key to
	/// newItemString once, joined by '#'. The itemOpen_ flag then limits that level's popup child
	/// under open_item to the first time.
	/// </summary>
	void CompleteCommonMethod(){
		int currentLevel=levelScreen_first.selectedLevel;
		currentLevel++;
		switch(currentLevel){
		case 5:
				if(PlayerPrefs.GetInt("SausagePlaceCount_first")==0){
					PlayerPrefs.SetInt("SausagePlaceCount_first",1);
					PlayerPrefs.SetInt("sasPanUpgradeNo_first",1);
					PlayerPrefs.SetInt("hotdogUpdateNo_first",1);
					PlayerPrefs.SetInt("sausageUpdateNo_first",1);
					if(PlayerPrefs.GetInt("SauPanCount_first")==0){
						PlayerPrefs.SetInt("SauPanCount_first",1);
					}
				}
				break;
		case 43:
				if(PlayerPrefs.GetInt("fryUpdateNo_first")==0){
					PlayerPrefs.SetInt("fryUpdateNo_first",1);
				}
				if(PlayerPrefs.GetInt("fryMachineUpgradeNo_first")==0){
					PlayerPrefs.SetInt("fryMachineUpgradeNo_first",1);
					if(PlayerPrefs.GetString("newItemString").Contains("FryCount_first")==false){
						PlayerPrefs.SetString("newItemString",PlayerPrefs.GetString("newItemString")+"#"+"FryCount_first");
					}
					if(PlayerPrefs.GetInt("FryCount_first")==0){
					PlayerPrefs.SetInt("FryCount_first",1);
				}
				}
				break;
		case 40:
				if(PlayerPrefs.GetInt("tomatoUpdateNo_first")==0){
					PlayerPrefs.SetInt("tomatoUpdateNo_first",1);
					if(PlayerPrefs.GetString("newItemString").Contains("isTomatoBought")==false){
						PlayerPrefs.SetString("newItemString",PlayerPrefs.GetString("newItemString")+"#"+"isTomatoBought");
					}
					if(PlayerPrefs.GetInt("isTomatoBought")==0){
						PlayerPrefs.SetInt("isTomatoBought",1);
					}
				}
				break;
		case 20:
				if(PlayerPrefs.GetInt("ketchupUpdateNo_first")==0){
					PlayerPrefs.SetInt("ketchupUpdateNo_first",1);
					if(PlayerPrefs.GetString("newItemString").Contains("isSauceBought")==false){
						PlayerPrefs.SetString("newItemString",PlayerPrefs.GetString("newItemString")+"#"+"isSauceBought");
					}
					if(PlayerPrefs.GetInt("isSauceBought")==0){
						PlayerPrefs.SetInt("isSauceBought",1);
					}
				}
				break;
		case 26:
				if(PlayerPrefs.GetInt("lattuceUpdateNo_first")==0){
					PlayerPrefs.SetInt("lattuceUpdateNo_first",1);
					if(PlayerPrefs.GetString("newItemString").Contains("isLattuceBought")==false){
						PlayerPrefs.SetString("newItemString",PlayerPrefs.GetString("newItemString")+"#"+"isLattuceBought");
					}
					if(PlayerPrefs.GetInt("isLattuceBought")==0){
						PlayerPrefs.SetInt("isLattuceBought",1);
					}
				}
				break;
		}
		if(currentLevel==5 || currentLevel==20 || currentLevel==26 || currentLevel==40 || currentLevel==43){
			if(PlayerPrefsX.GetBool("itemOpen_"+currentLevel)==false){
				PlayerPrefsX.SetBool("itemOpen_"+currentLevel,true);
				SoundManager.Static.NewItemUnlockSoundPlay ();
				levelOver_panel.transform.Find("prompt_offline/open_item").gameObject.SetActive(true);
				levelOver_panel.transform.Find("prompt_offline/open_item/"+currentLevel).gameObject.SetActive(true);
				levelOver_panel.transform.Find("prompt_offline/open_item/bg").GetComponent<BoxCollider>().enabled=true;
			}
			
		}

	}
	/// <summary>
	/// Moves selectedLevel on by one, then leaves through loadNextLevel.
	/// </summary>
	void next_btn(){
		SoundManager.Static.PauseSound=false;
		SoundManager.Static.ButtonSoundPlay();
		levelScreen_first.selectedLevel=levelScreen_first.selectedLevel+1;
		loadNextLevel();
	}
	void OpenItemDisable(){
		SoundManager.Static.NewItemUnlockSoundPlay ();
		levelOver_panel.transform.Find("prompt_offline/open_item").gameObject.SetActive(false);
	}
	/// <summary>
	/// Sets home.isFromGamePlay, then uses the Engine object's loading screen with home as its
	/// target if that object is active. Otherwise it loads home directly.
	/// </summary>
	void loadNextLevel(){
		home.isFromGamePlay=true;
		if(GameObject.Find("Engine")!=null){
			GameObject.Find("Engine").GetComponent<Engine>().loadingScr.SetActive(true);
			GameObject.Find("Engine").GetComponent<Engine>().loadingScr.transform.Find("barbase").GetComponent<loadingScreenHandling>().nextLevel="home";
			GameObject.Find("Engine").GetComponent<Engine>().load_text();
		}else{
			Application.LoadLevel("home");
		}
	}
	/// <summary>
	/// Step buttons sit inside panels named like tut7. The text after the first three characters is
	/// parsed, and int.Parse throws if it is not a number. Child 7 of the tutorial root, which is
	/// tut8 when children run tut1, tut2 and so on from index 0, is shown before the current step
	/// is hidden. Step 2 also sets the blackout and allows gameplay. Step 11 unlocks the drink
	/// machine and raises its sorting order by 200, drawing it in front of lower-ordered sprites.
	/// </summary>
	void tutorialHandle(GameObject button){
		int tutorialnumber=int.Parse(button.transform.parent.name.Substring(3));
		if(button.transform.parent.parent.childCount>tutorialnumber){
			button.transform.parent.parent.GetChild(tutorialnumber).gameObject.SetActive(true);
		}
		if(tutorialnumber==2){
			blackscreen.SetActive(true);
			isStopEverything=false;
		}
		if(tutorialnumber==11){
			DE.drinkMachine[0].GetComponent<BoxCollider>().enabled=true;
			DE.drinkMachine[0].GetComponent<SpriteRenderer>().sortingOrder+=200;
		}
		button.transform.parent.gameObject.SetActive(false);
	}
	/// <summary>
	/// The once flag limits this to one call. That call clears customer slot 0 and generates a
	/// customer 2 seconds later in scaled time.
	/// </summary>
	void Customer2_tut(){
		if(!once){
			once=true;
			Invoke("callAfterwait",2.0f);
		}
	}
	void callAfterwait(){
		GameObject.Find("CustomerGeneration").GetComponent<CustomerGenration>().generatedCustomer[0]=null;
		GameObject.Find("CustomerGeneration").GetComponent<CustomerGenration>().generate_Customer(1);
		tutorialPanel.transform.Find("tut10").gameObject.SetActive(false);
		tutorialPanel.transform.Find("tut9").gameObject.SetActive(false);
	}
	void openInApp(){
		InAppPanel.SetActive(true);
	}
	void submit_score(int get_score){

	}
	/// <summary>
	/// Tapping a target icon hides the other two icons' hint child and toggles its own, so at most
	/// one hint is open. For target1 the hint text is first set for a likes or dishes goal.
	/// </summary>
	void notifiHandle(GameObject icon){

		switch(icon.name){
		case "target1_img":
			target_panel.transform.Find("prompt/target2_img").GetChild(0).gameObject.SetActive(false);
			target_panel.transform.Find("prompt/target3_img").GetChild(0).gameObject.SetActive(false);
			break;
		case "target2_img":
			target_panel.transform.Find("prompt/target1_img").GetChild(0).gameObject.SetActive(false);
			target_panel.transform.Find("prompt/target3_img").GetChild(0).gameObject.SetActive(false);
			break;
		case "target3_img":
			target_panel.transform.Find("prompt/target1_img").GetChild(0).gameObject.SetActive(false);
			target_panel.transform.Find("prompt/target2_img").GetChild(0).gameObject.SetActive(false);
			break;
		}

		if(icon.name=="target1_img"){
			if(DataEntry.targetType==3){
				icon.transform.GetChild(0).Find("Lebel").GetComponent<UILabel>().text="Likes should be earn in this level";
			}else if(DataEntry.targetType==2){
				icon.transform.GetChild(0).Find("Lebel").GetComponent<UILabel>().text="Dishes should be serve in this level";
			}
		}

		if(icon.transform.GetChild(0).gameObject.activeSelf){
			icon.transform.GetChild(0).gameObject.SetActive(false);
		}else{
			icon.transform.GetChild(0).gameObject.SetActive(true);
		}
	}
	/// <summary>
	/// Buttons are named booster1 to booster3, and the number after "booster" picks both the saved
	/// count key and the flag. A booster with stock is taken at most once per level and its count
	/// is saved at once; pressing it again only replays the press animation. With no stock the
	/// locked sound plays.
	/// </summary>
	void selectBooster(GameObject button){
		int boosterNo=int.Parse(button.name.Replace("booster",string.Empty));
		if(PlayerPrefs.GetInt("boosterCount"+boosterNo)>0){
			if(boosterNo==1 && isNotBurnBoosterSelected==false){
				isNotBurnBoosterSelected=true;
				PlayerPrefs.SetInt("boosterCount"+boosterNo,PlayerPrefs.GetInt("boosterCount"+boosterNo)-1);
				button.transform.Find("Label").GetComponent<UILabel>().text=PlayerPrefs.GetInt("boosterCount"+boosterNo).ToString();
			}else if(boosterNo==2 && isCoinBoosterSelected==false){
				isCoinBoosterSelected=true;
				PlayerPrefs.SetInt("boosterCount"+boosterNo,PlayerPrefs.GetInt("boosterCount"+boosterNo)-1);
				button.transform.Find("Label").GetComponent<UILabel>().text=PlayerPrefs.GetInt("boosterCount"+boosterNo).ToString();
			}else if(boosterNo==3 && isInstantBoosterSelected==false){
				isInstantBoosterSelected=true;
				PlayerPrefs.SetInt("boosterCount"+boosterNo,PlayerPrefs.GetInt("boosterCount"+boosterNo)-1);
				button.transform.Find("Label").GetComponent<UILabel>().text=PlayerPrefs.GetInt("boosterCount"+boosterNo).ToString();
			}
			button.GetComponent<Animator>().Play("Pressed");
			// Choosing any booster with stock ends the booster tutorial and shows the go button
			// that Start hid for it.
			if(PlayerPrefsX.GetBool("isBoostTutActive")){
				PlayerPrefsX.SetBool("isBoostTutActive",false);
				tutorialPanel.transform.Find("tut18").gameObject.SetActive(false);
				target_panel.transform.Find("prompt/go_btn").gameObject.SetActive(true);
			}
		}else{
			SoundManager.Static.LockFoodSoundPlay();
		}
	}
	/// <summary>
	/// Hides the hint for notiNo, advances it, and shows the next while notiNo is 5 or less. A tap
	/// at 4 hides noti4, shows noti5 and disables the button's collider, so noti5 is the last hint.
	/// </summary>
	void boosterTut(GameObject button){

		button.transform.parent.Find("noti"+notiNo).gameObject.SetActive(false);
		notiNo++;
		if(notiNo==5){
			button.GetComponent<BoxCollider>().enabled=false;
		}
		if(notiNo<=5){
			button.transform.parent.Find("noti"+notiNo).gameObject.SetActive(true);
		}
	}
	/// <summary>
	/// Second pudding step: swaps tut19 for tut20 while time stays frozen.
	/// </summary>
	void puddingTut(){
		tutorialPanel.transform.Find("tut19").gameObject.SetActive(false);
		tutorialPanel.transform.Find("tut20").gameObject.SetActive(true);
	}
	/// <summary>
	/// Last step: hides tut20 and restores the Time.timeScale that puddingTut_ set to 0.
	/// </summary>
	void comboTut(){
		tutorialPanel.transform.Find("tut20").gameObject.SetActive(false);
		Time.timeScale=1;
	}

}
