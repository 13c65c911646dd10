/*
 * Passes log text straight to Unity's Debug.Log.
 */
using UnityEngine;

public class St
{
	static public void Log( string _str )
	{
		Debug.Log( _str );
	}
}
