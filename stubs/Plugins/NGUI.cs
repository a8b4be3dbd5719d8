// Stands in for the NGUI widgets the game uses (UIWidget, UILabel, UITexture, UIScrollView,
// UIEventListener). A plain stand-in written from the game's calls, not NGUI's code: widgets only hold
// their values; UIEventListener fires onClick when a press and a release land on its object's collider.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = new Color(1f, 1f, 1f, 1f);
}

public class UILabel : UIWidget
{
	public string text = "";
	public int fontSize;
	public int spacingX;
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

public class UIScrollView : MonoBehaviour
{
}

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);

	public VoidDelegate onClick;

	private bool pressedOnThis;

	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null)
			listener = go.AddComponent<UIEventListener>();
		return listener;
	}

	public virtual void Update()
	{
		if (Input.GetMouseButtonDown(0))
			pressedOnThis = HitsThis();
		if (Input.GetMouseButtonUp(0))
		{
			bool clicked = pressedOnThis && HitsThis();
			pressedOnThis = false;
			if (clicked && onClick != null)
				onClick(gameObject);
		}
	}

	// True when the mouse ray of any live camera hits this object's collider first.
	private bool HitsThis()
	{
		foreach (Camera cam in Engine.cameras)
		{
			RaycastHit hit;
			if (Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity)
				&& hit.collider != null && hit.collider.gameObject == gameObject)
				return true;
		}
		return false;
	}
}
