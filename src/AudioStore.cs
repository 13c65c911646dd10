/*
 * Plays named sound effects from an inspector-filled list of AudioPack entries. The first instance
 * becomes the static singleton and builds a template child carrying a SingleSound and an
 * AudioSource. Each Play call clones that template, sets the clip and pitch and starts it; the
 * clone's SingleSound removes it after playback. Later instances destroy themselves.
 */
using UnityEngine;

public class AudioStore : MonoBehaviour
{
    public GameObject go_SFX;
    public AudioPack[] store;
    public static AudioStore use;
    
    private SingleSound ss;
    private GameObject go;

    //Setup the Singleton reference for AudioStores
    void Start()
    {     
        if ( use == null )
        {
            use = this;
            
            use.go_SFX = new GameObject();
            use.go_SFX.transform.parent = use.transform;
            use.go_SFX.name = "SS_original";
            use.go_SFX.AddComponent< SingleSound >();
            AudioSource src = use.go_SFX.AddComponent< AudioSource >();
            src.playOnAwake = false;
            // A pan level of 0 plays clips as 2D sound, without distance falloff.
            src.panLevel = 0.0f;
        }
        else
        {
            // Keeps a single AudioStore; any duplicate removes itself.
            Destroy( gameObject );
        }
    }
    
    static public void Play( string _str, float _pitch = 1.0f )
    {
        if ( use == null )
        {
            // Calls made before the singleton's Start has run are dropped silently.
            return;
        }
        
        // Each call gets its own clone, so overlapping sounds do not cut each other off.
        use.go = Instantiate( use.go_SFX ) as GameObject;
        use.go.transform.parent = use.transform;
        use.go.name = _str;
        use.ss = use.go.GetComponent< SingleSound >();
        
        use.ss.Setup( use.getAudioClip( _str ), _pitch );
        use.ss.Play();
    }
    
    private void PlayJS( string _str )
    {
        Play( _str, 1.0f );
    }
    
    private void PlayJS( string _str, float _pitch = 1.0f )
    {
        Play( _str, _pitch );
    }
    
    public void playSound( string name, int vol )
    {
        // Uses the AudioSource on this object; the int volume becomes the PlayOneShot scale, where
        // 1 is full volume.
        audio.PlayOneShot (getAudioClip (name), vol);
    }

    public void playSound (AudioSource audSource, string name)
    {
        audSource.PlayOneShot (getAudioClip (name));
    }

    public void playSound (AudioSource audSource, string name, int vol)
    {
        audSource.PlayOneShot (getAudioClip (name), vol);
    }

    //Gets the number within the audio store corresponding to AudioClip name (audName input)
    private int getAudioIndex( string audName )
    {
        for ( int i = 0; i < store.Length; i++ )
        {
            if ( store[i].name == audName )
            {
                return i;
            }
        }
        
        return 0;
    }
    
    //Gets the number within the audio store corresponding to AudioClip (audClip input)
    private int getAudioIndex ( AudioClip audClip ) 
    {
        for ( int i = 0; i < store.Length; i++ )
        {
            if ( store[i].clip == audClip )
            {
                return i;
            }
        }
        return 0;
    }
    
    //Gets the actual AudioClip, using the identifier/name (audName input) as a search perameter
    private AudioClip getAudioClip( string audName )
    {
        // The first entry with a matching name wins, and an unknown name yields null.
        for ( int i = 0; i < store.Length; i++ )
        {
            if ( store[i].name == audName )
            {
                return store[i].clip;
            }
        }
        return null;
    }
}
