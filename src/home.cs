using UnityEngine;

public class home : MonoBehaviour {

	/// <summary>
	/// Set by GameUIHandling.loadNextLevel, so that Next on the level-over screen comes back through
	/// home and goes on to levelScreen_first.selectedLevel.
	/// </summary>
	public static bool isFromGamePlay=false;
	/// <summary>
	/// Upgrades the player can afford, counted by the store each time it opens or closes.
	/// </summary>
	public static int totalUpgradabale_items;

	void Start () {
		// The menus' track comes back, and is heard again after a level muted it at its end.
		SoundManager.Static.OuterBgSoundPlay();
		if(isFromGamePlay){
			isFromGamePlay=false;
			Application.LoadLevel("PlayMode");
		}
	}
}
