using UnityEngine;

/// <summary>
/// The menu background shown behind a popup. The last instance to wake is kept for Toggle.
/// </summary>
public class MenuBG : MonoBehaviour
{
	static private MenuBG bg;
	
	void Awake()
	{
		bg = this;
	}
	
	static public void Toggle( bool b )
	{
		bg.GetComponent<UIPanel>().enabled = b;
	}
}
