/*
 * Tracks a saved life count capped at 5 and grants one life per 30 minutes (1800 seconds), storing
 * when the current period began in PlayerPrefs as a binary DateTime string. Start compares that
 * moment with now, grants one life per whole 30 minutes passed, and sets the shared
 * seconds-remaining counter. resetCount applies lives and runs startTime_fun once a second while
 * below 5, which updates the timer label and grants a life at zero. Panel handlers show the refill
 * prompt, spend gems to fill all lives, or close the prompt.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class lifeHandling : MonoBehaviour
{
		/// <summary>
		/// Moment the current 30-minute refill period began; saved under StartTimeNew_life whenever
		/// a period restarts.
		/// </summary>
		private DateTime startTime;	
		private DateTime currentTime;	
		public UILabel time_lbl;
		public GameObject life_panel;
		/// <summary>
		/// Seconds left until the next life; static, so one value is shared by every instance.
		/// </summary>
		public static int remainingTime_life;
		/// <summary>
		/// Gem price of a full refill in buyLife.
		/// </summary>
		private int upgradeAmount = 50;
	
		void Start ()
		{
				transform.Find ("count").GetComponent<UILabel> ().text = PlayerPrefs.GetInt ("lifeCount").ToString () + "/5";	
		
				// First run has no stored start, so a new period begins now and no lives are
				// added.
				if (!PlayerPrefs.HasKey ("StartTimeNew_life")) {
						startTime = System.DateTime.Now;
						PlayerPrefs.SetString ("StartTimeNew_life", startTime.ToBinary ().ToString ());
			
						remainingTime_life = 1800;
						resetCount (0);
				} else {
						startTime = System.DateTime.FromBinary (Convert.ToInt64 (PlayerPrefs.GetString ("StartTimeNew_life")));
				
						currentTime = System.DateTime.Now;
						TimeSpan span = currentTime.Subtract (startTime);
						double differenceMin = span.TotalMinutes;
						// Holds elapsed seconds for now; turned into remaining seconds in the else
						// branch.
						remainingTime_life = (int)span.TotalSeconds;
				
						// Example: 75 minutes passed gives 75 / 30 = 2 lives and a new period
						// starting now.
						if ((int)differenceMin >= 30) {
								int lives = (int)differenceMin / 30;
								startTime = System.DateTime.Now;
				
								remainingTime_life = 1800;
								PlayerPrefs.SetString ("StartTimeNew_life", startTime.ToBinary ().ToString ());
				
								resetCount (lives);
						} else {				
								Debug.Log (remainingTime_life);
								// Example: 600 seconds passed leaves 1800 - 600 = 1200.
								remainingTime_life = 1800 - remainingTime_life;
							
								resetCount (0);	
						}
				}
				// The panel stays hidden until open_lifePanel shows it.
				life_panel.SetActive (false);
		}	

		/// <summary>
		/// Adds the given lives, clamps to 5, and starts or stops the one-second countdown to match; 0
		/// lives only refreshes timer state and label.
		/// </summary>
		void resetCount (int lives)
		{
				// The add comes before the clamp, so a total above 5 is cut back to 5.
				PlayerPrefs.SetInt ("lifeCount", PlayerPrefs.GetInt ("lifeCount") + lives);
				if (PlayerPrefs.GetInt ("lifeCount") >= 5) {
						PlayerPrefs.SetInt ("lifeCount", 5);
						CancelInvoke ("startTime_fun");
						time_lbl.text = "full";
				} else {
						// The running countdown is cancelled first, so only one ticks each second.
						CancelInvoke ("startTime_fun");
						InvokeRepeating ("startTime_fun", 0, 1f);
				}
				transform.Find ("count").GetComponent<UILabel> ().text = PlayerPrefs.GetInt ("lifeCount").ToString () + "/5";
		}

		/// <summary>
		/// Counts down one second per call and formats the label. Examples: 45 shows "45sec", 125
		/// shows "02:05" (125 / 60 = 2, 125 % 60 = 5), 754 shows "12:34".
		/// </summary>
		void startTime_fun ()
		{			
				remainingTime_life--;
				if (remainingTime_life > 0) {
						if (remainingTime_life < 60) {
								time_lbl.text = remainingTime_life.ToString () + "sec";		
						} else if (remainingTime_life/60 < 10) {
								time_lbl.text = "0" + (remainingTime_life / 60).ToString () + ":" + (remainingTime_life % 60).ToString ("00");		
						} else {
								time_lbl.text = (remainingTime_life / 60).ToString () + ":" + (remainingTime_life % 60).ToString ("00");		
						}
				} else {	
						// At zero a life is granted and a new 1800-second period starts and is
						// saved, so a restart resumes from here.
						resetCount (1);
						remainingTime_life = 1800;
						startTime = System.DateTime.Now;
						PlayerPrefs.SetString ("StartTimeNew_life", startTime.ToBinary ().ToString ());
				}
		}

		/// <summary>
		/// When lives are full, the buy button, second description and timer are hidden and the
		/// prompt reads "Life Full".
		/// </summary>
		void open_lifePanel ()
		{
				life_panel.SetActive (true);
				if (PlayerPrefs.GetInt ("lifeCount") >= 5) {
						life_panel.transform.Find ("prompt/yesBtn").gameObject.SetActive (false);
						life_panel.transform.Find ("prompt/des2").gameObject.SetActive (false);
						life_panel.transform.Find ("prompt/time").gameObject.SetActive (false);
						life_panel.transform.Find ("prompt/des").GetComponent<UILabel> ().text = "Life Full";
				} else {
						life_panel.transform.Find ("prompt/yesBtn").gameObject.SetActive (true);
						life_panel.transform.Find ("prompt/des2").gameObject.SetActive (true);
						life_panel.transform.Find ("prompt/time").gameObject.SetActive (true);
						life_panel.transform.Find ("prompt/des").GetComponent<UILabel> ().text = "Refill life";
				}
		}

		/// <summary>
		/// Needs at least 50 gems; otherwise the button's noCoin child is shown and animated and
		/// nothing is spent.
		/// </summary>
		void buyLife (GameObject button)
		{
				if (PlayerPrefs.GetInt ("Total_Gem") >= upgradeAmount) {
						PlayerPrefs.SetInt ("Total_Gem", PlayerPrefs.GetInt ("Total_Gem") - upgradeAmount);
						PlayerPrefs.SetInt ("lifeCount", 5);

						life_panel.transform.Find ("prompt").GetComponent<Animator> ().Play ("Close");
						StartCoroutine (false_prompt (life_panel));
				} else {
						button.transform.Find ("noCoin").gameObject.SetActive (true);
						button.transform.Find ("noCoin").GetComponent<Animation> ().Play ();
				}				
				transform.Find ("count").GetComponent<UILabel> ().text = PlayerPrefs.GetInt ("lifeCount").ToString () + "/5";
		}
		
		void cancel_btn (GameObject button)
		{
				SoundManager.Static.ButtonSoundPlay ();
				life_panel.transform.Find ("prompt").GetComponent<Animator> ().Play ("Close");
				StartCoroutine (false_prompt (life_panel));
				// The background "bg" object closes the prompt without the click animation.
				if (button != null && button.name != "bg") {
						button.GetComponent<Animation> ().Play ("btnClick");
				}
		}
			
		IEnumerator false_prompt (GameObject panel)
		{
				// The wait lets the "Close" animation play before the panel is deactivated.
				yield return new WaitForSeconds (0.5f);
				panel.SetActive (false);
				StopCoroutine ("false_prompt");
				Billing_New.bannerhideAds ();
		}
}
