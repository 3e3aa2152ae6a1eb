// Stand-in for NGUI, the UI framework that draws the game's screens: only the widgets and members that
// the game's scripts call. Nothing is drawn; the values are kept for the game and its tests to read.
using UnityEngine;

public class UIRect : MonoBehaviour
{
	public class AnchorPoint
	{
		public int absolute;
	}

	public AnchorPoint leftAnchor = new AnchorPoint();
	public AnchorPoint rightAnchor = new AnchorPoint();
}

public class UIPanel : UIRect { }

public class UIWidget : UIRect
{
	public Color color = Color.white;
}

public class UILabel : UIWidget
{
	public string text = string.Empty;
}

public class UISprite : UIWidget
{
	private float fill = 1f;

	public float fillAmount
	{
		get { return fill; }
		set { fill = Mathf.Clamp01(value); }
	}
}

// Scales its transform from `from` to `to` over `duration` seconds while enabled.
public class TweenScale : MonoBehaviour
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;
	public float duration = 1f;
	private float factor;

	public void ResetToBeginning()
	{
		factor = 0f;
		transform.localScale = from;
	}

	public void PlayForward()
	{
		enabled = true;
	}

	private void Update()
	{
		factor = Mathf.Clamp01(factor + Time.deltaTime / duration);
		transform.localScale = Vector3.Lerp(from, to, factor);
		if (factor >= 1f)
			enabled = false;
	}
}
