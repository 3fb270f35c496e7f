// Stand-in for NGUI (UILabel, UI2DSprite): the widgets keep their text, sprite and fill; nothing
// is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UI2DSprite : MonoBehaviour
{
	public Sprite sprite2D;
	float fill = 1f;

	// A fill amount stays between 0 and 1.
	public float fillAmount
	{
		get { return fill; }
		set { fill = value < 0f ? 0f : value > 1f ? 1f : value; }
	}
}
