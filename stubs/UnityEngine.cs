// Stand-in for the Unity engine, which does not run here: a plain scene of objects and components,
// messages delivered by name, a fixed-step frame loop (Time.Frame) and the few engine services the
// scripts call. Only what the scripts, the example and the tests use.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

#pragma warning disable 660, 661

namespace UnityEngine
{
	public class Object
	{
		internal bool b_Gone;

		public virtual string name { get; set; }

		static private bool Alive( Object _o ) { return ! ReferenceEquals( _o, null ) && ! _o.b_Gone; }

		// A destroyed object counts as null, as in the engine.
		public static implicit operator bool( Object _o ) { return Alive( _o ); }
		public static bool operator ==( Object _a, Object _b ) { return ( Alive( _a ) || Alive( _b ) ) ? ReferenceEquals( _a, _b ) : true; }
		public static bool operator !=( Object _a, Object _b ) { return ! ( _a == _b ); }

		/// <summary>
		/// Takes effect at once, where Unity defers destruction to the end of the frame, and no
		/// OnDestroy is ever sent; a component destroyed on its own gets no OnDisable either.
		/// </summary>
		static public void Destroy( Object _o )
		{
			if ( _o is GameObject go )
			{
				go.SetActive( false );
				foreach ( Transform t in go.transform.l_Children.ToArray() ) { Destroy( t.gameObject ); }
				go.transform.parent = null;
				GameObject.l_Scene.Remove( go );
				go.l_Comps.ForEach( c => c.b_Gone = true );
			}
			else if ( _o is Component c )
			{
				c.gameObject.l_Comps.Remove( c );
			}
			_o.b_Gone = true;
		}

		// Copies a GameObject with copies of its components and children; the copies wake as new ones.
		static public Object Instantiate( Object _o )
		{
			GameObject src = (GameObject) _o;
			GameObject copy = Copy( src, false );
			copy.name = src.name + "(Clone)";
			copy.SetActive( src.b_Active );
			return copy;
		}

		static private GameObject Copy( GameObject _src, bool _active )
		{
			GameObject copy = new GameObject( _src.name ) { tag = _src.tag, b_Active = _active };
			copy.transform.localScale = _src.transform.localScale;
			copy.transform.localPosition = _src.transform.localPosition;
			foreach ( Component c in _src.l_Comps )
			{
				// A shallow copy: array and list fields stay shared with the source, where Unity
				// copies serialized fields.
				Component cc = (Component) c.MemberwiseClone();
				if ( cc is MonoBehaviour mb ) { mb.b_Awake = mb.b_Started = false; }
				copy.Attach( cc );
			}
			foreach ( Transform t in _src.transform.l_Children )
			{
				Copy( t.gameObject, t.gameObject.b_Active ).transform.parent = copy.transform;
			}
			return copy;
		}
	}

	public class GameObject : Object
	{
		static internal List<GameObject> l_Scene = new List<GameObject>();

		internal List<Component> l_Comps = new List<Component>();
		internal bool b_Active = true;

		public readonly Transform transform = new Transform();
		public string tag = "Untagged";

		public GameObject( string _name = "New Game Object" )
		{
			name = _name;
			transform.gameObject = this;
			l_Scene.Add( this );
		}

		public bool activeInHierarchy
		{
			get { return b_Active && ! b_Gone && ( transform.parent == null || transform.parent.gameObject.activeInHierarchy ); }
		}

		public void SetActive( bool _b )
		{
			bool was = b_Active;
			if ( ! _b && was ) { Sleep(); }
			b_Active = _b;
			if ( _b && ! was ) { Wake(); }
		}

		// Awake (once) and OnEnable for every behaviour under an active object.
		private void Wake()
		{
			if ( ! activeInHierarchy ) { return; }
			foreach ( MonoBehaviour mb in GetComponents<MonoBehaviour>() ) { mb.Wake(); }
			foreach ( Transform t in transform.l_Children.ToArray() ) { t.gameObject.Wake(); }
		}

		// OnDisable for every enabled behaviour under an active object.
		private void Sleep()
		{
			if ( ! activeInHierarchy ) { return; }
			foreach ( MonoBehaviour mb in GetComponents<MonoBehaviour>().Where( mb => mb.enabled ) ) { mb.Call( "OnDisable" ); }
			foreach ( Transform t in transform.l_Children.ToArray() ) { t.gameObject.Sleep(); }
		}

		public T GetComponent<T>() where T : Component { return GetComponents<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() where T : Component { return l_Comps.OfType<T>().ToArray(); }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Attach( c );
			return c;
		}

		internal void Attach( Component _c )
		{
			_c.gameObject = this;
			l_Comps.Add( _c );
			if ( _c is MonoBehaviour mb && activeInHierarchy ) { mb.Wake(); }
		}

		// Delivered to every behaviour on the object, disabled ones too, never to an inactive object.
		public void SendMessage( string _name, object _value = null )
		{
			if ( ! activeInHierarchy ) { return; }
			object[] args = ( _value == null ) ? new object[ 0 ] : new[] { _value };
			// A name that no behaviour has is dropped silently, whereas Unity's default
			// SendMessage logs an error when nothing receives it.
			foreach ( MonoBehaviour mb in GetComponents<MonoBehaviour>() ) { mb.Call( _name, args ); }
		}

		public void BroadcastMessage( string _name, object _value = null )
		{
			SendMessage( _name, _value );
			foreach ( Transform t in transform.l_Children.ToArray() ) { t.gameObject.BroadcastMessage( _name, _value ); }
		}

		static public GameObject FindWithTag( string _tag )
		{
			return l_Scene.Find( go => go.tag == _tag && go.activeInHierarchy );
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() where T : Component { return gameObject.GetComponents<T>(); }

		// This object's and its active children's, as the engine does by default.
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> l = new List<T>( GetComponents<T>() );
			foreach ( Transform t in transform.l_Children.Where( t => t.gameObject.b_Active ) ) { l.AddRange( t.GetComponentsInChildren<T>() ); }
			return l.ToArray();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool b_Awake;
		internal bool b_Started;

		internal void Wake()
		{
			if ( ! b_Awake ) { b_Awake = true; Call( "Awake" ); }
			if ( enabled ) { Call( "OnEnable" ); }
		}

		// The most derived method of that name, of any access, taking the value; else one taking none.
		internal void Call( string _name, params object[] _args )
		{
			for ( System.Type t = GetType(); t != typeof( MonoBehaviour ); t = t.BaseType )
			{
				MethodInfo m = t.GetMethods( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly )
								.FirstOrDefault( mi => mi.Name == _name && mi.GetParameters().Length == _args.Length );
				if ( m != null )
				{
					m.Invoke( this, _args );
					return;
				}
			}
			if ( _args.Length == 1 ) { Call( _name ); }
		}
	}

	public class Transform : Component
	{
		private Transform m_Parent;
		internal List<Transform> l_Children = new List<Transform>();

		public Vector3 localScale = new Vector3( 1f, 1f, 1f );
		public Vector3 localPosition;

		public Transform parent
		{
			get { return m_Parent; }
			set
			{
				// Local position and scale are kept on reparenting, whereas Unity's parent setter
				// keeps world values.
				m_Parent?.l_Children.Remove( this );
				m_Parent = value;
				m_Parent?.l_Children.Add( this );
			}
		}

		public Transform Find( string _name ) { return l_Children.Find( t => t.name == _name ); }
	}

	public struct Vector3
	{
		static public readonly Vector3 zero = new Vector3();

		public float x, y, z;

		public Vector3( float _x, float _y, float _z ) { x = _x; y = _y; z = _z; }
	}

	public struct Rect { }

	public class Texture2D : Object
	{
		/// <summary>
		/// The size is dropped; this stub texture has no width or height, unlike Unity's.
		/// </summary>
		public Texture2D( int _width, int _height ) { }
	}

	public class AudioClip : Object
	{
		public float length;

		public AudioClip( string _name, float _length ) { name = _name; length = _length; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1f;
		public bool playOnAwake = true;
		public float panLevel = 1f;

		private float f_End = -1f;

		public bool isPlaying { get { return Time.time < f_End; } }

		public void PlayDelayed( float _delay )
		{
			if ( clip == null ) { return; }
			Debug.Log( "Playing " + clip.name + " at pitch " + pitch );
			f_End = Time.time + _delay + clip.length / pitch;
		}

		public void Stop() { f_End = -1f; }

		public void PlayOneShot( AudioClip _clip, float _volume = 1f )
		{
			if ( _clip != null ) { Debug.Log( "Playing " + _clip.name + " once at volume " + _volume ); }
		}
	}

	public class BoxCollider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 size;
	}

	public class PlayerPrefs
	{
		/// <summary>
		/// Kept in memory for the process only, whereas Unity writes PlayerPrefs to disk.
		/// </summary>
		static private Dictionary<string, int> d_Ints = new Dictionary<string, int>();

		static public int GetInt( string _key, int _default ) { return d_Ints.TryGetValue( _key, out int v ) ? v : _default; }
		static public void SetInt( string _key, int _value ) { d_Ints[ _key ] = _value; }
		static public void DeleteAll() { d_Ints.Clear(); }
	}

	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public class Application
	{
		static public readonly bool isEditor;
		static public readonly bool isWebPlayer;
		static public NetworkReachability internetReachability;

		static public string loadedLevelName { get; private set; } = string.Empty;

		static public void OpenURL( string _url ) { Debug.Log( "Opening URL " + _url ); }

		// Every object of the old level goes, as when the engine loads a scene.
		static public void LoadLevel( string _name )
		{
			foreach ( GameObject go in GameObject.l_Scene.ToArray() ) { Object.Destroy( go ); }
			loadedLevelName = _name;
		}
	}

	public class Input
	{
		static private bool b_Up, b_UpNext;

		/// <summary>
		/// The button argument is ignored and any release counts, whereas Unity reports each mouse
		/// button separately.
		/// </summary>
		static public bool GetMouseButtonUp( int _button ) { return b_Up; }

		static internal void ReleaseMouseButton() { b_UpNext = true; }

		static internal void NextFrame() { b_Up = b_UpNext; b_UpNext = false; }
	}

	public class Time
	{
		static public readonly float deltaTime = 0.05f;
		static public float time { get; private set; }

		// One frame: Start on every enabled behaviour not yet started, then Update on the enabled ones.
		static public void Frame()
		{
			time += deltaTime;
			Input.NextFrame();
			List<MonoBehaviour> l = GameObject.l_Scene.ToArray().SelectMany( go => go.GetComponents<MonoBehaviour>() ).ToList();
			foreach ( MonoBehaviour mb in l.Where( Runs ) )
			{
				if ( ! mb.b_Started ) { mb.b_Started = true; mb.Call( "Start" ); }
			}
			foreach ( MonoBehaviour mb in l.Where( Runs ) ) { mb.Call( "Update" ); }
		}

		static private bool Runs( MonoBehaviour _mb ) { return ! _mb.b_Gone && _mb.enabled && _mb.gameObject.activeInHierarchy; }
	}

	public class Debug
	{
		static public void Log( object _message ) { System.Console.WriteLine( _message ); }
	}
}
