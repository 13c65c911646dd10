// Stand-in for the analytics plugin (an analytics service is not rebuilt): an event hit is written
// as a line.
using UnityEngine;

public class Analytics
{
	static public Analytics gua = new Analytics();

	public void sendEventHit( string _category, string _action, string _label, int _value )
	{
		Debug.Log( "Event hit: " + _category + " | " + _action + " | " + _label + " | " + _value );
	}
}
