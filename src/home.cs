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
		if(isFromGamePlay){
			isFromGamePlay=false;
			Application.LoadLevel("PlayMode");
		}
	}
}
