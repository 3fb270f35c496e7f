using UnityEngine;

/// <summary>
/// Level select. Stars and unlocks are saved as PlayerPrefsX arrays with index 0 for level 1. Both
/// hold one entry more than the 60 levels, because a win unlocks the entry at selectedLevel, which
/// is the next level.
/// </summary>
public class levelScreen_first : MonoBehaviour {

	public static int selectedLevel;
	public static int[] starLevel_first;
	public static bool[] unlockLevel_first;

	void Start () {
		// A new player has only level 1 unlocked and no stars.
		if(!PlayerPrefs.HasKey("unlockLevel_first")){
			bool[] unlock=new bool[61];
			unlock[0]=true;
			PlayerPrefsX.SetBoolArray("unlockLevel_first",unlock);
			PlayerPrefsX.SetIntArray("starLevel_first",new int[61]);
		}
		starLevel_first=PlayerPrefsX.GetIntArray("starLevel_first");
		unlockLevel_first=PlayerPrefsX.GetBoolArray("unlockLevel_first");
	}

	/// <summary>
	/// The button's name is its level number. A locked level does not start, and with no life left
	/// the life panel opens instead, as a tap on the life icon does. Levels picked here are played
	/// offline, and DataEntry reads that in its Awake, before GamePlayHandling's Start.
	/// </summary>
	void level_btn(GameObject button){
		int level=int.Parse(button.name);
		if(unlockLevel_first[level-1]){
			if(PlayerPrefs.GetInt("lifeCount")<=0){
				GameObject.Find("life").SendMessage("open_lifePanel");
				return;
			}
			selectedLevel=level;
			GamePlayHandling.isOfflineMode=true;
			Application.LoadLevel("PlayMode");
		}
	}
}
