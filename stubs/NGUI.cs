// Stand-in for NGUI (outside code): the widgets and panel whose fields the scripts set, and the part
// of NGUI's event camera (UICamera) that delivers a touch.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public int width;
	public int height;
	public float alpha = 1f;
}

public class UILabel : UIWidget { }

public class UISprite : UIWidget
{
	public string spriteName;
}

public class UITexture : UIWidget
{
	public Texture2D mainTexture;
}

public class UIPanel : MonoBehaviour { }

public class UICamera
{
	// A press on _go, released on it (a click) or elsewhere; the mouse button is up the next frame.
	static public void Touch( GameObject _go, bool _releasedOnIt = true )
	{
		if ( Reaches( _go ) )
		{
			_go.SendMessage( "OnPress", true );
			_go.SendMessage( "OnPress", false );
			if ( _releasedOnIt ) { _go.SendMessage( "OnClick" ); }
		}
		Input.ReleaseMouseButton();
	}

	// Only an active object with an enabled collider, under no disabled panel (the nearest decides).
	static private bool Reaches( GameObject _go )
	{
		BoxCollider box = _go.GetComponent<BoxCollider>();
		if ( ! _go.activeInHierarchy || box == null || ! box.enabled ) { return false; }
		for ( Transform t = _go.transform; t != null; t = t.parent )
		{
			UIPanel panel = t.GetComponent<UIPanel>();
			if ( panel != null ) { return panel.enabled; }
		}
		return true;
	}
}
