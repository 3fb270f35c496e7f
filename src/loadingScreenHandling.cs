/*
 * Loads the scene named in nextLevel and hides the loading screen's parent one second later; other
 * methods hide it at once or play the loading sound.
 */
using UnityEngine;
using System.Collections;

public class loadingScreenHandling : MonoBehaviour
{	
		public string nextLevel;

		public void hideLoading ()
		{				
				Application.LoadLevel (nextLevel);
				StartCoroutine ("start_co");
		}

		IEnumerator start_co ()
		{
				yield return new WaitForSeconds (1f);
				transform.parent.gameObject.SetActive (false);
		}
		
		void false_me ()
		{				
				transform.parent.gameObject.SetActive (false);
		}

		public void SoundPlayOnLoading ()
		{				
				SoundManager.Static.LoadingPageSoundPlay ();	
		}
}
