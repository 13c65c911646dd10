/*
 * Shows a rate-the-app popup with scale tweens and keeps, in PlayerPrefs, a counter toward a
 * prompt limit. Once HasRated is set, by rating or by declining, counting stops and the limit
 * never reports reached.
 */
using UnityEngine;
using System.Collections.Generic;

public class AppRating : MonoBehaviour
{
	public static AppRating ar;
	public static string AppURL = string.Empty;
	
	private List<UIPanel> panels;
	
	void Awake()
    {
		ar = this;
		
		panels = new List<UIPanel>();
		
		foreach ( UIPanel up in GetComponentsInChildren<UIPanel>() )
        {
			// Children sharing this object's name are left out, so the list holds the button
			// panels but not the popup's own panel.
			if ( up.transform.name != transform.name )
			{
				panels.Add( up );
			}
		}
		
		ToggleMyPanel( false );
		ToggleButtons( false );
		
		transform.localScale = Vector3.zero;
	}

	public static void AddToCount()
    {
		if ( PlayerPrefs.GetInt( "HasRated", 0 ) == 1 ) { return; }
		
		PlayerPrefs.SetInt( "AppRatingCount", PlayerPrefs.GetInt( "AppRatingCount", 0 ) + 1 );
		St.Log( "AddToCount number now " + PlayerPrefs.GetInt( "AppRatingCount", 0 ) );
	}
	
	public static bool IsLimitReached()
    {
		if ( PlayerPrefs.GetInt( "HasRated", 0 ) == 1 ) { return false; }
		
		// This is an equality test: after RemindMeLater sets count 0 and limit 5, five AddToCount
		// calls make it true and a sixth makes it false again.
		return ( PlayerPrefs.GetInt( "AppRatingCount", 0 ) == PlayerPrefs.GetInt( "AppRatingLimit", 0 ) );
	}
	
	private void GoToURL()
    {
		AnalyticsBH.SendEvent( "Game Event", "RateButtonClicked", "Lvl", string.Empty + GamePlay.Instance.currentLevel );
		PlayerPrefs.SetInt( "HasRated", 1 );
		Application.OpenURL( AppURL );
		Toggle( false );
	}
	
	private void RemindMeLater()
    {
		PlayerPrefs.SetInt( "AppRatingCount", 0 );
		PlayerPrefs.SetInt( "AppRatingLimit", 5 );
		Toggle( false );
	}
	
	private void NoThanks()
    {
		PlayerPrefs.SetInt( "HasRated", 1 );
		Toggle( false );
	}
	
	public static void Toggle( bool b )
    {
		MenuBG.Toggle( b );
		
		if ( b )
        {
			// The popup panel is enabled before the popup grows, while the button panels wait for
			// AfterShow, so buttons respond only once the popup is fully shown; hiding reverses
			// this order.
			ar.ToggleMyPanel( true );
			iTween.ScaleTo( ar.gameObject, iTween.Hash( "x", 1.0f, "y", 1.0f, "time", 0.5f, "oncomplete", "AfterShow"	) );
		}
		else
        {
			ar.ToggleButtons( false );
			iTween.ScaleTo( ar.gameObject, iTween.Hash( "x", 0.0f, "y", 0.0f, "time", 0.5f, "oncomplete", "AfterHide"	) );
		}
	}
	
	private void ToggleButtons( bool b )
    {
		for ( int i = 0; i < panels.Count; i ++ )
        {
			panels[i].enabled = b;
		}
	}
	
	private void ToggleMyPanel( bool b )
    {
		GetComponent<UIPanel>().enabled = b;
	}
	
	private void AfterShow()
    {
		ToggleButtons( true );
	}
	
	private void AfterHide()
    {
		ToggleMyPanel( false );
	}
}
