/*
 * Displays a square ad texture with a background and a trigger collider. A click opens the ad URL
 * and sends an analytics event. Setup must run before Toggle can show the ad.
 */
using UnityEngine;

public class SquareAdBH : MonoBehaviour
{
	public Texture2D t_DefaultImage;
	
	protected Texture2D tImage;
	protected string sURL;
	
	public bool b_Setup;
	public bool b_Shown;

	public UIWidget BG;
	public UITexture AD;
	
	private Rect PI;

	protected virtual void Awake()
    {
		// Requires children named AD and BG.
		AD = transform.Find( "AD" ).GetComponent<UITexture>();
		BG = transform.Find( "BG" ).GetComponent<UIWidget>();
		
		if ( GetComponent<BoxCollider>() == null )
        {
			gameObject.AddComponent<BoxCollider>();
		}
		GetComponent<BoxCollider>().isTrigger = true;
	}
	
	private void Start()
    {
		SetDefault();
	}
	
	public void SetDefault()
    {
		St.Log( "SquareAdBH SetDefault" );
	}
	
	public virtual void Setup( Texture2D t2d, string url )
	{
		tImage = t2d;
		sURL = url;
		
		if ( tImage != null )
        {
			AD.mainTexture = tImage;
		}
		
		Vector3 v3 = AD.transform.localPosition;
		v3.z += 2.0f;
		
		// The background is 10% larger than the ad: a 200 by 100 ad gives a 220 by 110 background,
		// while the collider keeps the ad's own size.
		BG.width = (int) ( AD.width * 1.1f );
		BG.height = (int) ( AD.height * 1.1f );
		
		GetComponent<BoxCollider>().size = new Vector3( AD.width,
														AD.height,
														1f );
		
		b_Setup = true;
	}
	
	private void OnClick()
    {
		AdClick();
	}
	
	protected virtual void AdClick()
    {
		St.Log( "Ad clicked!" );
		AnalyticsBH.SendEvent( "Internal Advertisements", "AdClicked", sURL, Application.loadedLevelName );
		Application.OpenURL( sURL );
	}
	
	public virtual void Toggle( bool b )
    {
		if ( PlayerPrefs.GetInt( "AdStatus", 0 ) == 1 || ( ! b_Setup ) ) // if is remove ads -or- is asleep
		{
			b = false;
		}
		
		// Background, texture and collider switch together, so a hidden ad cannot be clicked.
		BG.enabled = b;
		AD.enabled = b;
		GetComponent<BoxCollider>().enabled = b;
		b_Shown = b;
	}
}
