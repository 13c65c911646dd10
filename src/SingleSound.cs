/*
 * Plays one clip on its AudioSource and destroys its own GameObject once playback has ended or
 * Destroy is called.
 */
using UnityEngine;

public class SingleSound : MonoBehaviour
{
	private bool b_Playing;

	public void Setup( AudioClip _au, float _pitch )
    {
		audio.clip = _au;
		audio.pitch = _pitch;
	}
	
	public void Play( float _delay = 0.0f )
    {
		// Repeated Play calls do not restart a sound that has already started.
		if ( ! b_Playing )
		{
			audio.PlayDelayed( _delay );
		}

		b_Playing = true;
	}
	
	void Update()
    {		
		if ( b_Playing && ! audio.isPlaying )
        {
			b_Playing = false;
			Destroy( gameObject );
		}
	}
		
    //Destroys the GameObject attached to this script instance
	public void Destroy()     
    {
        if ( audio.isPlaying )
        {
            audio.Stop();
        }
        
		b_Playing = false;
		Destroy( gameObject );
	}
}
