/*
 * Shared base for the scene tests. Its constructor reloads the level, clears prefs, sets
 * reachability and the ad IDs, and routes console output into a buffer. The helpers build objects,
 * advance frames and count logged text. Tests assert on that buffer through Said, so each test
 * sees only text written since its own construction.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior( DisableTestParallelization = true )]

// Each test starts a new level with fresh prefs, online, and reads what the scene wrote.
public abstract class SceneTest
{
	protected StringWriter Out = new StringWriter();

	protected SceneTest()
	{
		Application.LoadLevel( "Test" );
		PlayerPrefs.DeleteAll();
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Ad_Admob.BannerID = string.Empty;
		Ad_Admob.InterstitialID = "interstitial";
		System.Console.SetOut( Out );
	}

	protected static GameObject Make( string _name, GameObject _parent = null )
	{
		GameObject go = new GameObject( _name );
		// A null parent converts to false through GameObject's bool conversion, which leaves the
		// new object at the root.
		go.transform.parent = _parent ? _parent.transform : null;
		return go;
	}

	protected static void Frames( int _count )
	{
		for ( int i = 0; i < _count; i ++ ) { Time.Frame(); }
	}

	protected int Said( string _text )
	{
		string all = Out.ToString();
		int n = 0;
		// Searching again from i + 1 counts overlapping matches: "aa" in "aaa" gives 2.
		for ( int i = all.IndexOf( _text ); i >= 0; i = all.IndexOf( _text, i + 1 ) ) { n ++; }
		return n;
	}

	protected static AudioStore Audio()
	{
		AudioStore store = Make( "Audio" ).AddComponent<AudioStore>();
		// The single pack gives Play exactly one known name, "click", with a clip of length 0.2f.
		store.store = new[] { new AudioPack { name = "click", clip = new AudioClip( "click", 0.2f ) } };
		return store;
	}

	protected static T Button<T>( GameObject _go, GameObject _target, ASMBTN_AnimType _anim ) where T : CYRETIXButton, new()
	{
		UISprite w = _go.AddComponent<UISprite>();
		w.width = 200;
		T btn = _go.AddComponent<T>();
		btn.go_Target = _target;
		// These are defaults; callers may overwrite them, as PromptTests does with str_Command.
		btn.str_Command = "Command";
		btn.str_SoundToPlay = "click";
		btn.m_AnimType = _anim;
		return btn;
	}
}

// Records the messages the scripts send to an object.
public class Listener : MonoBehaviour
{
	public List<string> heard = new List<string>();

	/// <summary>
	/// Each handler appends a fixed tag, so a test can check which messages arrived and in what
	/// order.
	/// </summary>
	void OnInterstitialClosed() { heard.Add( "closed" ); }
	void SetSquareAdStatus( bool _b ) { heard.Add( "square " + _b ); }
	void Command() { heard.Add( "command" ); }
}
