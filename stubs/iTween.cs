// Stand-in for iTween (outside code): ScaleTo, ScaleFrom and MoveFrom as a component that the
// engine stand-in's frame loop runs, with a plain linear easing; positions are local.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeOutBounce }

	private Hashtable args;
	private bool b_Scale;
	private Vector3 v3_From, v3_To;
	private float f_Time;

	static public Hashtable Hash( params object[] _args )
	{
		Hashtable h = new Hashtable();
		for ( int i = 0; i + 1 < _args.Length; i += 2 ) { h[ _args[ i ] ] = _args[ i + 1 ]; }
		return h;
	}

	static public void ScaleTo( GameObject _target, Hashtable _args ) { Launch( _target, _args, true, false ); }
	static public void ScaleFrom( GameObject _target, Hashtable _args ) { Launch( _target, _args, true, true ); }
	static public void MoveFrom( GameObject _target, Hashtable _args ) { Launch( _target, _args, false, true ); }

	static private void Launch( GameObject _target, Hashtable _args, bool _scale, bool _from )
	{
		iTween tw = _target.AddComponent<iTween>();
		tw.args = _args;
		tw.b_Scale = _scale;
		Vector3 now = _scale ? _target.transform.localScale : _target.transform.localPosition;
		Vector3 given = now;
		if ( _args.Contains( "x" ) ) { given.x = (float) _args[ "x" ]; }
		if ( _args.Contains( "y" ) ) { given.y = (float) _args[ "y" ]; }
		tw.v3_From = _from ? given : now;
		tw.v3_To = _from ? now : given;
		tw.Apply( 0f );
	}

	private void Apply( float _t )
	{
		Vector3 v = b_Scale ? transform.localScale : transform.localPosition;
		v.x = v3_From.x + ( v3_To.x - v3_From.x ) * _t;
		v.y = v3_From.y + ( v3_To.y - v3_From.y ) * _t;
		if ( b_Scale ) { transform.localScale = v; } else { transform.localPosition = v; }
	}

	void Update()
	{
		f_Time += Time.deltaTime;
		// A missing time entry throws here, whereas iTween falls back to its default of one
		// second.
		float t = System.Math.Min( f_Time / (float) args[ "time" ], 1f );
		Apply( t );
		if ( t < 1f ) { return; }

		Destroy( this );
		GameObject target = args.Contains( "oncompletetarget" ) ? (GameObject) args[ "oncompletetarget" ] : gameObject;
		if ( args.Contains( "oncomplete" ) ) { target.SendMessage( (string) args[ "oncomplete" ] ); }
	}
}
