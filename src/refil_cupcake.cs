/*
 * A refill button that shows its price as digit sprites when enabled. When clicked, it trades
 * refilAmount coins from "Total_Cash" for 10 more units of a cupcake count. The object's name
 * picks the count: "refill_btn_1" raises cupcake1 and also refreshes its on-screen text, while
 * "refill_btn_2" raises cupcake2. If the player cannot afford it, a "Not enough coins." popup is
 * spawned under Panel_Dialog.
 */
using UnityEngine;

public class refil_cupcake : MonoBehaviour {
	public int refilAmount;	
	public GameObject Panel_Dialog;
	public GameObject TextFlyZone;

	public SoundManager soundManager;
	public Sprite[] NumberImage;
	public GameObject[] NumberObject;
	string[] NumberArray;

	void OnEnable(){
		Coin_Value (refilAmount);
	}
	/// <summary>
	/// Splits the amount into single digits through a comma-joined string. For example, 250 becomes
	/// "2,5,0,", which splits into ["2","5","0",""], and NumberImage[2], [5] and [0] are shown. A
	/// negative amount leaves the digit objects untouched.
	/// </summary>
	void Coin_Value(int amount)
	{
		if (amount >= 0) {
			string digits = amount.ToString ();
			string letter = string.Empty;
			for (int i = 0; i < digits.Length; i++) {
				letter = letter + digits [i] + ",";
			}
			NumberArray = letter.Split (',');
			Debug.Log ("NumberArray " + NumberArray.Length);
			for (int p = 0; p < NumberObject.Length; p++) {
				// Hides every digit slot first, so a shorter number leaves no stale digits behind.
				NumberObject [p].SetActive (false);
			}
			// Length - 1 skips the empty string left after the trailing comma. NumberObject needs
			// at least as many slots as the amount has digits.
			for (int j = 0; j < NumberArray.Length - 1; j++) {
				NumberObject [j].SetActive (true);
				NumberObject [j].GetComponent<SpriteRenderer> ().sprite = NumberImage [int.Parse (NumberArray [j])];
			}
		}
	}

	void OnMouseDown () {
		if (this.name == "refill_btn_1") {
			// A price equal to the current cash is allowed, which leaves the balance at zero.
			if(refilAmount <= PlayerPrefs.GetInt ("Total_Cash"))
			{
				SoundManager.Static.ButtonSoundPlay();
				PlayerPrefs.SetInt ("Total_Cash", PlayerPrefs.GetInt ("Total_Cash") - refilAmount);
				PlayerPrefs.SetInt ("cupcake1_count", PlayerPrefs.GetInt ("cupcake1_count") + 10);
				GameObject.Find ("readyToServe/cupcake1/count").GetComponent<TextMesh>().text = PlayerPrefs.GetInt("cupcake1_count").ToString();
				SoundManager.Static.PuddingRefillSoundPlay();
			}
			else
			{
				Debug.Log("not enough coins");
				GameObject buildTextFlyZone = Instantiate(TextFlyZone, new Vector3(0,-1250,0),Quaternion.identity);
				// The popup is parented to Panel_Dialog and then its scale is reset to one.
				buildTextFlyZone.transform.parent = Panel_Dialog.transform;
				buildTextFlyZone.transform.localScale = Vector3.one;
				buildTextFlyZone.GetComponent<PopupAchievement>().ShowPopup("Not enough coins.",0.5f,0.5f);
				SoundManager.Static.PromptPopUpSoundPlay();
			}	
		} else if (this.name == "refill_btn_2") {
			if(refilAmount <= PlayerPrefs.GetInt ("Total_Cash"))
			{
				SoundManager.Static.ButtonSoundPlay();
				PlayerPrefs.SetInt ("Total_Cash", PlayerPrefs.GetInt ("Total_Cash") - refilAmount);
				PlayerPrefs.SetInt ("cupcake2_count", PlayerPrefs.GetInt ("cupcake2_count") + 10);
				SoundManager.Static.PuddingRefillSoundPlay();
			}
			else
			{
				Debug.Log("not enough coins");
				GameObject buildTextFlyZone = Instantiate(TextFlyZone, new Vector3(0,-1250,0),Quaternion.identity);
				buildTextFlyZone.transform.parent = Panel_Dialog.transform;
				buildTextFlyZone.transform.localScale = Vector3.one;
				buildTextFlyZone.GetComponent<PopupAchievement>().ShowPopup("Not enough coins.",0.5f,0.5f);
				SoundManager.Static.PromptPopUpSoundPlay();
			}	
		}
	}
}
