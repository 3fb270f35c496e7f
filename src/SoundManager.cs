/*
 * Plays the game's sound effects and background music from clips assigned in the Inspector. Each
 * one-shot method plays its clip only when the "music_on" preference is 1 (the default) and the
 * clip is set, using AudioSource.PlayClipAtPoint at the world origin. Background music runs on the
 * "bgSound" child of the "Engine" object: Awake sets its volume from "sound_on", and
 * bgSoundHandling mutes or unmutes it. Looping clips such as the timer, score count and totalling
 * sounds each get their own temporary GameObject, named from a caller-given string. The static
 * helpers later find that object by the same name to pause, resume or destroy it, and each helper
 * also mutes or unmutes the background music. Other scripts reach the component through Static or
 * through GameObject.Find("Engine").
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {	

	public AudioClip ButtonSound;
	public AudioClip LoadingPageSound;
	public AudioClip PromptPopUpSound;
	public AudioClip PromptPopDownSound;
	public AudioClip FoodReadySound;
	public AudioClip DustbinSound;
	/// <summary>
	/// The customer arrays are indexed directly by the caller's Index in the Customer*SoundPlay
	/// methods, so each index passed must lie within the array's length.
	/// </summary>
	public AudioClip [] CustomerComeSound;
	public AudioClip [] CustomerImpatientSound;
	public AudioClip [] CustomerAngrySound;
	public AudioClip [] CustomerLeaveSound;
	public AudioClip NewItemUnlockSound;
	public AudioClip LockFoodSound;
	public AudioClip TimerRemainingSound;
	public AudioClip LevelStartSound;
	public AudioClip LevelFailedSound;
	public AudioClip LevelCompleteSound;
	public AudioClip LevelFailTimeOutSound;
	public AudioClip StarSound_1;
	public AudioClip StarSound_2;
	public AudioClip StarSound_3;
	public AudioClip CoinCollectSound;
	public AudioClip ScoreCountSound;
	public AudioClip TotallingSound;

	public AudioClip OuterBgSound;
	public AudioClip InnerBgSound;

	public AudioClip TikkiFrySound;
	public AudioClip SausageFrySound;
	public AudioClip FriesFrySound;
	public AudioClip FoodBurnSound;
	public AudioClip CoffeeFillSound;

	public AudioClip FoodUpgradeSound;

	/// <summary>
	/// Set in Awake to the most recent SoundManager instance, so it is null until some
	/// SoundManager's Awake has run.
	/// </summary>
	public static SoundManager Static;

	public bool PauseSound;

	public AudioClip MultiplayerConnectedSound;
	public AudioClip MultiplayerWinSound;
	public AudioClip MultiplayerFailSound;
	public AudioClip MultiplayerDrawSound;

	public AudioClip AddLattuceSound;
	public AudioClip AddSauceSound;
	public AudioClip AddTomatoSound;
	public AudioClip CustomerOrderPopUpSound;
	public AudioClip PuddingRefillSound;
	public AudioClip TableItemTapSound;

	public AudioClip likeCollectSound;
	public AudioClip DishCollectSound;

	/// <summary>
	/// comboSoundPlay reads elements 0 to 4 of this array, for combo numbers 1 to 5.
	/// </summary>
	public AudioClip [] comboSound;
	public AudioClip showOrder;
	public AudioClip addBar;
	public AudioClip orderDone;
	public AudioClip rawClick;

	// Use this for initialization
	void Awake () {
		// Assigned first, so the field is already set while the rest of Awake runs.
		Static = this;
		// An unset "sound_on" counts as on. This sets the volume of this object's AudioSource and
		// of the Engine/bgSound source, and a missing Engine/bgSound object would throw here.
		if (PlayerPrefs.GetInt ("sound_on", 1) == 1) {
			GetComponent<AudioSource> ().volume = 1.0f;
			GameObject.Find("Engine/bgSound").GetComponent<AudioSource>().volume = 1.0f;
		}
		else{
			GetComponent<AudioSource> ().volume = 0f;
			GameObject.Find("Engine/bgSound").GetComponent<AudioSource>().volume = 0f;
		}
		// Starts the outer background track. Through bgSoundHandling(true), the track is heard
		// only if "sound_on" is 1.
		OuterBgSoundPlay ();
	}

	/// <summary>
	/// PlayClipAtPoint makes its own short-lived AudioSource at volume 1. The volumes set in Awake
	/// therefore do not affect these effects, and only "music_on" gates them. Every method down to
	/// DishCollectSoundPlay follows this same pattern.
	/// </summary>
	public void rawCLickPlay(){
		if(PlayerPrefs.GetInt("music_on",1) == 1 && rawClick != null){
			AudioSource.PlayClipAtPoint (rawClick,Vector3.zero);
		}
	}

	public void orderDonePlay(){
		if(PlayerPrefs.GetInt("music_on",1) == 1 && orderDone != null){
			AudioSource.PlayClipAtPoint (orderDone,Vector3.zero);
		}
	}

	public void addBarPlay(){
		if(PlayerPrefs.GetInt("music_on",1) == 1 && addBar != null){
			AudioSource.PlayClipAtPoint (addBar,Vector3.zero);
		}
	}

	public void ShowOrderPlay(){
		if(PlayerPrefs.GetInt("music_on",1) == 1 && showOrder != null){
			AudioSource.PlayClipAtPoint (showOrder,Vector3.zero);
		}
	}

	public void comboSoundPlay(int no){
		// The && chain short-circuits, so the array is read only after the range test passes. For
		// example, no=3 plays comboSound[2], while no=0 or no=6 plays nothing.
		if((PlayerPrefs.GetInt("music_on",1) == 1) &&  no > 0 && no < 6 && (comboSound[no-1] != null)){
			AudioSource.PlayClipAtPoint (comboSound[no-1],Vector3.zero);
		}
	}

	public void ButtonSoundPlay()
	{
		if((PlayerPrefs.GetInt("music_on",1) == 1) &&  (ButtonSound != null))
		{
			AudioSource.PlayClipAtPoint (ButtonSound,Vector3.zero);
		}
	}

	public void CustomerOrderPopUpSoundPlay()
	{
		if((PlayerPrefs.GetInt("music_on",1) == 1) &&  (CustomerOrderPopUpSound != null))
		{
			AudioSource.PlayClipAtPoint (CustomerOrderPopUpSound,Vector3.zero);
		}
	}

	public void FriesSoundPlay()
	{
		if((PlayerPrefs.GetInt("music_on",1) == 1) &&  (FriesFrySound != null))
		{
			AudioSource.PlayClipAtPoint (FriesFrySound,Vector3.zero);
		}
	}

	public void PuddingRefillSoundPlay()
	{
		if((PlayerPrefs.GetInt("music_on",1) == 1) &&  (PuddingRefillSound != null))
		{
			AudioSource.PlayClipAtPoint (PuddingRefillSound,Vector3.zero);
		}
	}

	public void TableItemTapSoundPlay()
	{
		if((PlayerPrefs.GetInt("music_on",1) == 1) &&  (TableItemTapSound != null))
		{
			AudioSource.PlayClipAtPoint (TableItemTapSound,Vector3.zero);
		}
	}

	public void AddSauseSoundPlay()
	{
		if((PlayerPrefs.GetInt("music_on",1) == 1) &&  (AddSauceSound != null))
		{
			AudioSource.PlayClipAtPoint (AddSauceSound,Vector3.zero);
		}
	}

	public void AddLattuceSoundPlay()
	{
		if((PlayerPrefs.GetInt("music_on",1) == 1) &&  (AddLattuceSound != null))
		{
			AudioSource.PlayClipAtPoint (AddLattuceSound,Vector3.zero);
		}
	}

	public void AddTomatoSoundPlay()
	{
		if((PlayerPrefs.GetInt("music_on",1) == 1) &&  (AddTomatoSound != null))
		{
			AudioSource.PlayClipAtPoint (AddTomatoSound,Vector3.zero);
		}
	}

	public void LoadingPageSoundPlay()
	{
		if((PlayerPrefs.GetInt("music_on",1) == 1) && (LoadingPageSound != null))
		{			
			AudioSource.PlayClipAtPoint(LoadingPageSound,Vector3.zero);
		}
	}

	public void PromptPopUpSoundPlay()
	{
		if((PlayerPrefs.GetInt("music_on",1) == 1) && (PromptPopUpSound != null))
		{			
			AudioSource.PlayClipAtPoint(PromptPopUpSound,Vector3.zero);
		}
	}

	public void PromptPopDownSoundPlay()
	{
		if((PlayerPrefs.GetInt("music_on",1) == 1) && (PromptPopDownSound != null))
		{			
			AudioSource.PlayClipAtPoint(PromptPopDownSound,Vector3.zero);
		}
	}

	public void DustbinSoundPlay()
	{
		if((PlayerPrefs.GetInt("music_on",1) == 1) && (DustbinSound != null))
		{			
			AudioSource.PlayClipAtPoint(DustbinSound,Vector3.zero);
		}
	}

	public void ReadySoundPlay()
	{
		if((PlayerPrefs.GetInt("music_on",1) == 1) && (FoodReadySound != null))
		{			
			AudioSource.PlayClipAtPoint(FoodReadySound,Vector3.zero);
		}
	}

	public void CustomerComeSoundPlay(int Index)
	{
		// The element is read inside the condition, so an out-of-range Index throws before any
		// sound plays, even when "music_on" is 0.
		if((PlayerPrefs.GetInt("music_on",1) == 1) && (CustomerComeSound[Index] != null))
		{
			AudioSource.PlayClipAtPoint(CustomerComeSound[Index],Vector3.zero);
		}
	}

	public void CustomerAngrySoundPlay(int Index)
	{
		if((PlayerPrefs.GetInt("music_on",1) == 1) && (CustomerAngrySound[Index] != null))
		{
			AudioSource.PlayClipAtPoint(CustomerAngrySound[Index],Vector3.zero);
		}
	}

	public void CustomerLeaveSoundPlay(int Index)
	{
		if((PlayerPrefs.GetInt("music_on",1) == 1) && (CustomerLeaveSound[Index] != null))
		{
			AudioSource.PlayClipAtPoint(CustomerLeaveSound[Index],Vector3.zero);
		}
	}

	public void CustomerImpatientSoundPlay(int Index)
	{
		if((PlayerPrefs.GetInt("music_on",1) == 1) && (CustomerImpatientSound[Index] != null))
		{
			AudioSource.PlayClipAtPoint(CustomerImpatientSound[Index],Vector3.zero);
		}
	}

	public void NewItemUnlockSoundPlay()
	{
		if((PlayerPrefs.GetInt("music_on",1) == 1) && (NewItemUnlockSound != null))
		{
			AudioSource.PlayClipAtPoint(NewItemUnlockSound,Vector3.zero);
		}
	}

	public void LockFoodSoundPlay()
	{
		if((PlayerPrefs.GetInt("music_on",1) == 1) && (LockFoodSound != null))
		{			
			AudioSource.PlayClipAtPoint(LockFoodSound,Vector3.zero);
		}
	}

	public void LevelStartSoundPlay()
	{
		if((PlayerPrefs.GetInt("music_on",1) == 1) && (LevelStartSound != null))
		{			
			AudioSource.PlayClipAtPoint(LevelStartSound,Vector3.zero);
		}
	}

	public void LevelFailedSoundPlay()
	{
		if((PlayerPrefs.GetInt("music_on",1) == 1) && (LevelFailedSound != null))
		{			
			AudioSource.PlayClipAtPoint(LevelFailedSound,Vector3.zero);
		}
	}

	public void MultiplayerConnectedSoundPlay()
	{
		if((PlayerPrefs.GetInt("music_on",1) == 1) && (MultiplayerConnectedSound != null))
		{			
			AudioSource.PlayClipAtPoint(MultiplayerConnectedSound,Vector3.zero);
		}
	}

	public void MultiplayerWinSoundPlay()
	{
		if((PlayerPrefs.GetInt("music_on",1) == 1) && (MultiplayerWinSound != null))
		{			
			AudioSource.PlayClipAtPoint(MultiplayerWinSound,Vector3.zero);
		}
	}

	public void MultiplayerFailSoundPlay()
	{
		if((PlayerPrefs.GetInt("music_on",1) == 1) && (MultiplayerFailSound != null))
		{			
			AudioSource.PlayClipAtPoint(MultiplayerFailSound,Vector3.zero);
		}
	}

	public void MultiplayerDrawSoundPlay()
	{
		if((PlayerPrefs.GetInt("music_on",1) == 1) && (MultiplayerDrawSound != null))
		{			
			AudioSource.PlayClipAtPoint(MultiplayerDrawSound,Vector3.zero);
		}
	}

	public void LevelFailedTimeOutSoundPlay()
	{
		if((PlayerPrefs.GetInt("music_on",1) == 1) && (LevelFailTimeOutSound != null))
		{			
			AudioSource.PlayClipAtPoint(LevelFailTimeOutSound,Vector3.zero);
		}
	}

	public void LevelCompleteSoundPlay()
	{
		if((PlayerPrefs.GetInt("music_on",1) == 1) && (LevelCompleteSound != null))
		{			
			AudioSource.PlayClipAtPoint(LevelCompleteSound,Vector3.zero);
		}
	}

	public void StarSoundPlay(int Index)
	{
		// Index 0, 1 and 2 choose StarSound_1, StarSound_2 and StarSound_3. Any other value plays
		// nothing.
		if((PlayerPrefs.GetInt("music_on",1) == 1))
		{
			if(Index == 0)
			{
				if(StarSound_1 != null)
					AudioSource.PlayClipAtPoint(StarSound_1,Vector3.zero);
			}
			else if(Index == 1)
			{
				if(StarSound_2 != null)
					AudioSource.PlayClipAtPoint(StarSound_2,Vector3.zero);
			}
			else if(Index == 2)
			{
				if(StarSound_3 != null)
					AudioSource.PlayClipAtPoint(StarSound_3,Vector3.zero);
			}
		}
	}
		
	public void CoinCollectSoundPlay()
	{
		if((PlayerPrefs.GetInt("music_on",1) == 1) && (CoinCollectSound != null))
		{			
			AudioSource.PlayClipAtPoint(CoinCollectSound,Vector3.zero);
		}
	}

	public void OuterBgSoundPlay()
	{
		// Both branches do the same thing: they switch to OuterBgSound and restart it only when it
		// is not already the current clip, so repeated calls do not restart the track.
		// transform.Find searches this object's children, which matches the Engine/bgSound path
		// used elsewhere when this component sits on Engine.
		if(PlayerPrefs.GetInt("sound_on",1) == 1)
		{
			if((OuterBgSound != null) && (transform.Find("bgSound").GetComponent<AudioSource>().clip != OuterBgSound))
			{
				transform.Find("bgSound").GetComponent<AudioSource>().clip = OuterBgSound;
				transform.Find("bgSound").GetComponent<AudioSource>().Play ();
			}
		}
		else if((OuterBgSound != null) && (transform.Find("bgSound").GetComponent<AudioSource>().clip != OuterBgSound))
		{
			transform.Find("bgSound").GetComponent<AudioSource>().clip = OuterBgSound;
			transform.Find("bgSound").GetComponent<AudioSource>().Play ();
		}

		// This unmutes the track when "sound_on" is 1 and mutes it otherwise. It undoes a mute
		// left by PauseMusic or StopMusic.
		bgSoundHandling (true);
	}

	/// <summary>
	/// Swaps to InnerBgSound the same way OuterBgSoundPlay does. It does not call bgSoundHandling,
	/// so the current mute state stays as it is.
	/// </summary>
	public void InnerBgSoundPlay()
	{
		if(PlayerPrefs.GetInt("sound_on",1) == 1)
		{
			if((InnerBgSound != null) && (transform.Find("bgSound").GetComponent<AudioSource>().clip != InnerBgSound))
			{
				transform.Find("bgSound").GetComponent<AudioSource>().clip = InnerBgSound;
				transform.Find("bgSound").GetComponent<AudioSource>().Play ();
			}
		}
		else if((InnerBgSound != null) && (transform.Find("bgSound").GetComponent<AudioSource>().clip != InnerBgSound))
		{
			transform.Find("bgSound").GetComponent<AudioSource>().clip = InnerBgSound;
			transform.Find("bgSound").GetComponent<AudioSource>().Play ();
		}
	}

	public void FoodUpgradeSoundPlay()
	{
		if((PlayerPrefs.GetInt("music_on",1) == 1) && (FoodUpgradeSound != null))
		{			
			AudioSource.PlayClipAtPoint(FoodUpgradeSound,Vector3.zero);
		}
	}

	public void likeCollectSoundPlay()
	{
		if((PlayerPrefs.GetInt("music_on",1) == 1) && (likeCollectSound != null))
		{			
			AudioSource.PlayClipAtPoint(likeCollectSound,Vector3.zero);
		}
	}

	public void DishCollectSoundPlay()
	{
		if((PlayerPrefs.GetInt("music_on",1) == 1) && (DishCollectSound != null))
		{			
			AudioSource.PlayClipAtPoint(DishCollectSound,Vector3.zero);
		}
	}

	/// <summary>
	/// audioName only names the instance object. The clip is chosen by index: 0 is the timer, 1 is
	/// the score count and 2 is the totalling sound. Any other index leaves the clip empty.
	/// </summary>
	public void PlayMusicInstance(string audioName,bool loop = true, bool hold = false, float volume = 1f,int index = 0)
	{
		try
		{
			// For example, audioName "timer" gives "MusicLoopInstance(timer)". PauseMusic,
			// ResumeMusic and StopMusic must receive the same audioName to find this object.
			string instanceName = "MusicLoopInstance" +"("+ audioName+ ")";
			GameObject oldmusic = GameObject.Find(instanceName);
			if(oldmusic != null)
			{
				// Removes an earlier instance with the same name, so a second call replaces the
				// first loop instead of layering on top of it.
				Destroy (oldmusic);
			}
			GameObject music = new GameObject ();
			music.name = instanceName;
			music.AddComponent<AudioSource>();
			if(index == 0)
				music.GetComponent<AudioSource>().clip = TimerRemainingSound;
			else if(index == 1)
				music.GetComponent<AudioSource>().clip = ScoreCountSound;
			else if(index == 2)
				music.GetComponent<AudioSource>().clip = TotallingSound;
			music.GetComponent<AudioSource>().volume = volume;
			music.GetComponent<AudioSource>().loop = loop;
			// With hold set, the instance survives scene loads and lasts until StopMusic destroys
			// it.
			if (hold)
			{
				DontDestroyOnLoad(music);
			}

			// When "music_on" is 0, the object is still created and left silent. A later
			// ResumeMusic call on it would start playback.
			if(PlayerPrefs.GetInt("music_on",1) == 1)
				music.GetComponent<AudioSource>().Play ();
			else
				music.GetComponent<AudioSource>().Stop ();

		}
		catch(System.Collections.Generic.KeyNotFoundException) 
		{
			Debug.Log ("The sound file name \""+audioName+"\" not found");
		}
	}
	/// <summary>
	/// A static entry point that forwards to the SoundManager on "Engine". Any exception, including
	/// a missing Engine object or component, is swallowed, and nothing plays.
	/// </summary>
	public static void DPlayMusicInstance(string audioName, bool loop = true, bool hold = false, float volume=1f,int index=0) 
	{
		try
		{
			GameObject.Find("Engine").GetComponent<SoundManager>().PlayMusicInstance(audioName,loop,hold,volume,index);
		}
		catch(System.Exception)
		{
		}
	}
		
	/// <summary>
	/// Pauses the named instance if it exists. The background music is muted whether or not the
	/// instance was found.
	/// </summary>
	public static void PauseMusic(string audioName)
	{
		string instanceName = "MusicLoopInstance" +"("+ audioName+ ")";	
		GameObject oldmusic = GameObject.Find(instanceName);
		if(oldmusic != null)
		{
			oldmusic.GetComponent<AudioSource>().Pause();
		}
		// Keeps the background muted while the looped clip is paused.
		bgSoundHandling (false);
	}
	/// <summary>
	/// Calls Play on the named instance if it is found. Through bgSoundHandling(true), it unmutes
	/// the background only when "sound_on" is 1.
	/// </summary>
	public static void ResumeMusic(string audioName)
	{		
		string instanceName = "MusicLoopInstance" +"("+ audioName+ ")";	
		GameObject oldmusic = GameObject.Find(instanceName);
		if(oldmusic != null)
		{
			oldmusic.GetComponent<AudioSource>().Play();	
		}
		bgSoundHandling (true);
	}
	/// <summary>
	/// Destroys the named instance, ending any hold. It leaves the background muted until
	/// ResumeMusic or OuterBgSoundPlay unmutes it.
	/// </summary>
	public static void StopMusic(string audioName) 
	{
		string instanceName = "MusicLoopInstance" +"("+ audioName+ ")";
		GameObject oldmusic = GameObject.Find(instanceName);
		if (oldmusic != null)
		{
			Destroy(oldmusic);
		}
		bgSoundHandling (false);
	}

	/// <summary>
	/// Looks up Engine/bgSound on every call. false always mutes it. true unmutes it only when
	/// "sound_on" is 1 and mutes it otherwise, so turning sound off keeps the background silent
	/// even on resume.
	/// </summary>
	public static void bgSoundHandling(bool isplay){
		if(!isplay)
			GameObject.Find("Engine/bgSound").GetComponent<AudioSource>().mute = true;
		else if(PlayerPrefs.GetInt("sound_on",1) == 1 && isplay)
		{
			GameObject.Find("Engine/bgSound").GetComponent<AudioSource>().mute = false;
		}
		else
		{
			GameObject.Find("Engine/bgSound").GetComponent<AudioSource>().mute = true;
		}
	}
}
