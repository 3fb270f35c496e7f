/*
 * Shows a one-off popup: it sets the title, slides to local Y 0, waits waitDuration, slides on to
 * Y 650 and destroys itself.
 */
using UnityEngine;

public class PopupAchievement : MonoBehaviour
{
	UILabel title;
	UILabel detail;

	void Awake ()
	{
		title = transform.Find ("Title").GetComponent<UILabel> ();
	}

	void Update ()
	{
	
	}

	public void ShowPopup (string s_title, float duration, float waitDuration)
	{
		title.text = s_title;

		// Both tweens use estimated time, so they keep running even when Time.timeScale is 0.
		LeanTween.moveLocalY (gameObject, 0, duration).setEase (LeanTweenType.easeOutCubic).setUseEstimatedTime (true).setOnComplete (() => {
			LeanTween.moveLocalY (gameObject, 650, duration).setOnComplete (() => {
				Destroy (gameObject);
			}).setEase (LeanTweenType.easeInCubic).setUseEstimatedTime (true).setDelay (waitDuration);
		});
	}
}
