// The start: does the host's part. It builds in code the scene a Unity scene would hold, sets the
// game's start-up values, runs frames and delivers touches through the NGUI stand-in.
using UnityEngine;

class Program
{
	static GameObject Make( string _name, Transform _parent = null )
	{
		GameObject go = new GameObject( _name );
		go.transform.parent = _parent;
		return go;
	}

	/// <summary>
	/// Each Time.Frame advances Time.time by the fixed 0.05 s, so Frames( 22 ) covers 1.1 s.
	/// </summary>
	static void Frames( int _count )
	{
		for ( int i = 0; i < _count; i ++ ) { Time.Frame(); }
	}

	static void Step( string _what )
	{
		Debug.Log( "\n== " + _what );
	}

	// The prompt grows in, one of its buttons is touched, and it shrinks away.
	static void Prompt( GameObject _rating, GameObject _button )
	{
		AppRating.Toggle( true );
		Frames( 11 );
		ShowPrompt( _rating, _button );
		Step( "Touch on its '" + _button.name + "' button" );
		// The touch only lands if the button is active with an enabled BoxCollider and its nearest
		// UIPanel, here its own, is enabled.
		UICamera.Touch( _button );
		Frames( 22 );
		ShowPrompt( _rating, _button );
		Debug.Log( "Rate prompt due: " + AppRating.IsLimitReached() );
	}

	static void ShowPrompt( GameObject _rating, GameObject _button )
	{
		Debug.Log( "Rate prompt scale " + _rating.transform.localScale.x + ", panel on: " + _rating.GetComponent<UIPanel>().enabled
					+ ", buttons on: " + _button.GetComponent<UIPanel>().enabled );
	}

	/// <summary>
	/// The sprite comes before T because AddComponent wakes a behaviour at once on an active
	/// object, so T's Awake can already find a UIWidget.
	/// </summary>
	static T Button<T>( GameObject _go, GameObject _target, string _command ) where T : CYRETIXButton, new()
	{
		UIWidget w = _go.AddComponent<UISprite>();
		w.width = 200;
		w.height = 60;
		T btn = _go.AddComponent<T>();
		btn.go_Target = _target;
		btn.str_Command = _command;
		// Matches the AudioPack named click that Main puts in AudioStore.
		btn.str_SoundToPlay = "click";
		btn.m_AnimType = ASMBTN_AnimType.TOUCH_BOUNCE;
		return btn;
	}

	static void Main()
	{
		Step( "Start-up values and the scene" );
		Application.LoadLevel( "Menu" );
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Ad_Admob.BannerID = "example-banner";
		Ad_Admob.InterstitialID = "example-interstitial";
		AppRating.AppURL = "https://example.com/rate";

		GameObject adcp = Make( "ADCP" );
		adcp.AddComponent<Ad_Admob>();
		Ad_Internal own = adcp.AddComponent<Ad_Internal>();
		own.t_Image = new Texture2D( 200, 150 );
		own.str_URL = "https://example.com/our-other-game";
		// Added after both back ends, since ADCP's Awake collects the Ad_Base components present
		// on its object at that moment.
		adcp.AddComponent<ADCP>();

		GameObject audio = Make( "Audio" );
		audio.AddComponent<AudioStore>().store = new AudioPack[] { new AudioPack { name = "click", clip = new AudioClip( "click", 0.3f ) } };
		Make( "GamePlay" ).AddComponent<GamePlay>().currentLevel = 3;
		GameObject bg = Make( "MenuBG" );
		bg.AddComponent<UIPanel>();
		bg.AddComponent<MenuBG>();

		GameObject manager = Make( "AdManager" );
		AdManager am = manager.AddComponent<AdManager>();
		am.b_NeedInterstitial = true;
		am.b_NeedSquare = true;
		am.b_AutoShowSquare = true;

		GameObject square = Make( "Square" );
		square.tag = "squareAD";
		// The tests expect the square's 220 x 165 background and 200 x 150 collider to be sized
		// from this 200 x 150 texture.
		UITexture ad = Make( "AD", square.transform ).AddComponent<UITexture>();
		ad.width = 200;
		ad.height = 150;
		Make( "BG", square.transform ).AddComponent<UIWidget>();
		// Added after its AD and BG children exist, for the same wake-at-once reason as in Button.
		SquareAdBH sq = square.AddComponent<SquareAdBH>();

		GameObject rating = Make( "AppRating" );
		rating.AddComponent<UIPanel>();
		GameObject[] prompt = new GameObject[ 3 ];
		string[] commands = { "GoToURL", "RemindMeLater", "NoThanks" };
		for ( int i = 0; i < 3; i ++ )
		{
			prompt[ i ] = Make( commands[ i ], rating.transform );
			prompt[ i ].AddComponent<UIPanel>();
			Button<CYRETIXButton>( prompt[ i ], rating, commands[ i ] );
		}
		// Added after its three buttons, for the same wake-at-once reason.
		rating.AddComponent<AppRating>();

		GameObject show = Make( "ShowAd" );
		Button<CYRETIXButton>( show, manager, "ShowInterstitialAd" );
		GameObject sprite = Make( "SpriteButton" );
		Button<SpriteBTN>( sprite, manager, "ShowInterstitialAd" ).spriteNames = new[] { "btn_up", "btn_down" };
		SelectableBTN[] tabs = new SelectableBTN[ 2 ];
		for ( int i = 0; i < 2; i ++ )
		{
			GameObject tab = Make( "Tab" + i );
			Make( "Icon", tab.transform ).AddComponent<UISprite>();
			Make( "Label", tab.transform ).AddComponent<UILabel>();
			tabs[ i ] = Button<SelectableBTN>( tab, manager, "ShowInterstitialAd" );
		}

		Step( "Frames until the ads have loaded and the square shows" );
		// Runs as many frames as it takes, with no fixed count.
		while ( ! sq.b_Shown ) { Time.Frame(); }

		Step( "Touch on the square" );
		UICamera.Touch( square );

		Step( "Touch on the interstitial button, then frames for its animation" );
		UICamera.Touch( show );
		Frames( 10 );

		Step( "First start: the rate prompt is due: " + AppRating.IsLimitReached() + "; it grows in" );
		Prompt( rating, prompt[ 1 ] );

		Step( "Five more counts, then the prompt again" );
		for ( int i = 0; i < 5; i ++ ) { AppRating.AddToCount(); }
		Debug.Log( "Rate prompt due: " + AppRating.IsLimitReached() );
		Prompt( rating, prompt[ 0 ] );

		Step( "Touch on the sprite button, and on the unselected one of two selectable buttons" );
		UICamera.Touch( sprite );
		// ButtonTests shows that a selected tab ignores touches, so of the two touches only Tab1's
		// is expected to send its command.
		tabs[ 0 ].ToggleSelected( true );
		tabs[ 1 ].ToggleSelected( false );
		UICamera.Touch( tabs[ 0 ].gameObject );
		UICamera.Touch( tabs[ 1 ].gameObject );

		Step( "Frames for the animations, then until the sounds' clones are gone" );
		Frames( 10 );
		// Transform.Find checks only Audio's direct children for the exact name click.
		while ( audio.transform.Find( "click" ) ) { Time.Frame(); }
		Debug.Log( "All sounds done at " + Time.time.ToString( "0.00" ) + "s" );
	}
}
