// Stand-in for NGUI (outside code): each widget is a component whose enabled flag and values are kept.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
	public Vector2 clipOffset;
}

public class UILabel : MonoBehaviour
{
	public string text = string.Empty;
	public Color color = Color.white;
	public Color gradientBottom = Color.white;
	public int fontSize = 16;
}

public class UISprite : MonoBehaviour
{
	public string spriteName = string.Empty;
	public Color color = Color.white;
	public float fillAmount = 1f;
	public int depth;
}

public class UICamera : MonoBehaviour { }

public class UIScrollView : MonoBehaviour
{
	public bool touchLerping;
	public void ResetPosition() { }
}

public class SpringPanel : MonoBehaviour { }
