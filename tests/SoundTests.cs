/*
 * Checks the audio store. Playing a name clones a template child named after the clip, and the
 * clone disappears once the clip ends. Unknown names and a second store are dropped. The playSound
 * overloads are checked by the lines they log.
 */
using UnityEngine;
using Xunit;

public class SoundTests : SceneTest
{
	[Fact]
	public void EachPlayClonesTheTemplateAndTheCloneGoesWhenTheClipEnds()
	{
		AudioStore store = Audio();
		AudioStore.Play( "click" ); // before Start: dropped
		Frames( 1 );
		AudioStore.Play( "click", 2f );
		// PlayJS reaches the same path by message and uses the default pitch of 1.
		store.gameObject.SendMessage( "PlayJS", "click" );
		Assert.Equal( 1, Said( "Playing click at pitch 2" ) );
		Assert.Equal( 1, Said( "Playing click at pitch 1" ) );
		Frames( 2 );
		Assert.True( store.transform.Find( "click" ) ); // the pitch-1 clone still plays
		// After three more frames the pitch-1 clone is gone, while the template child remains.
		Frames( 3 );
		Assert.False( store.transform.Find( "click" ) );
		Assert.True( store.transform.Find( "SS_original" ) );
	}

	[Fact]
	public void AnUnknownNamePlaysNothingAndASecondStoreDestroysItself()
	{
		AudioStore store = Audio();
		AudioStore second = Audio();
		// The duplicate is handled within the first frame, and AudioStore.use keeps the first
		// store.
		Frames( 1 );
		Assert.Same( store, AudioStore.use );
		Assert.False( second.gameObject );

		AudioStore.Play( "none" );
		Frames( 1 );
		Assert.False( store.transform.Find( "none" ) );
		Assert.Equal( 0, Said( "Playing" ) );
	}

	[Fact]
	public void PlaySoundPlaysTheNamedClipOnce()
	{
		AudioStore store = Audio();
		AudioSource src = store.gameObject.AddComponent<AudioSource>();
		// Two calls play at volume 1, and the explicit 0 in the third shows up as volume 0 in the
		// log.
		store.playSound( "click", 1 );
		store.playSound( src, "click" );
		store.playSound( src, "click", 0 );
		Assert.Equal( 2, Said( "Playing click once at volume 1" ) );
		Assert.Equal( 1, Said( "Playing click once at volume 0" ) );
	}
}
