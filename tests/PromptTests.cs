/*
 * Drives the app-rating prompt through a built scene: a menu background, the prompt panel and
 * three command buttons aimed at the prompt. The test opens the prompt three times. Each round
 * waits out the grow animation, touches one button, and checks its effect on the visible panels,
 * on the prompt limit, and on what is logged or stored in prefs.
 */
using UnityEngine;
using Xunit;

public class PromptTests : SceneTest
{
	[Fact]
	public void ThePromptGrowsInAndItsButtonsRunItsCommands()
	{
		Make( "GamePlay" ).AddComponent<GamePlay>().currentLevel = 7;
		GameObject bg = Make( "MenuBG" );
		bg.AddComponent<UIPanel>();
		bg.AddComponent<MenuBG>();
		GameObject rating = Make( "AppRating" );
		UIPanel panel = rating.AddComponent<UIPanel>();
		GameObject[] buttons = new GameObject[ 3 ];
		string[] commands = { "GoToURL", "RemindMeLater", "NoThanks" };
		for ( int i = 0; i < 3; i ++ )
		{
			buttons[ i ] = Make( commands[ i ], rating );
			buttons[ i ].AddComponent<UIPanel>();
			Button<CYRETIXButton>( buttons[ i ], rating, ASMBTN_AnimType.None ).str_Command = commands[ i ];
		}
		rating.AddComponent<AppRating>();
		AppRating.AppURL = "http://rate.test/";
		// With prefs cleared by the base constructor, the limit already counts as reached before
		// any AddToCount call.
		Assert.True( AppRating.IsLimitReached() );

		AppRating.Toggle( true );
		Assert.True( bg.GetComponent<UIPanel>().enabled && panel.enabled );
		Frames( 5 );
		UICamera.Touch( buttons[ 1 ] ); // mid-animation: the buttons are still off
		Assert.True( AppRating.IsLimitReached() );
		// Five plus six frames: the scale reaches 1 only after 11 frames, which is why later
		// rounds wait 11 frames before touching.
		Frames( 6 );
		Assert.Equal( 1f, rating.transform.localScale.x );
		UICamera.Touch( buttons[ 1 ] );
		Assert.False( AppRating.IsLimitReached() );
		Assert.False( buttons[ 0 ].GetComponent<UIPanel>().enabled || bg.GetComponent<UIPanel>().enabled );
		// Closing takes another 11 frames before the panel turns off and its y scale reaches 0.
		Frames( 11 );
		Assert.False( panel.enabled );
		Assert.Equal( 0f, rating.transform.localScale.y );

		for ( int i = 0; i < 5; i ++ ) { AppRating.AddToCount(); }
		Assert.True( AppRating.IsLimitReached() );
		AppRating.Toggle( true );
		Frames( 11 );
		UICamera.Touch( buttons[ 0 ] );
		// The logged level 7 comes from the GamePlay component set up at the start.
		Assert.Equal( 1, Said( "Event hit: Game Event | RateButtonClicked | Lvl - 7 | -1" ) );
		Assert.Equal( 1, Said( "Opening URL http://rate.test/" ) );
		AppRating.AddToCount();
		// After rating through the link, this sixth AddToCount leaves the limit unreached and the
		// stored count at 5.
		Assert.False( AppRating.IsLimitReached() );
		Assert.Equal( 5, PlayerPrefs.GetInt( "AppRatingCount", 0 ) );

		// Wiping prefs restores the fresh state in which the limit counts as reached, as at the
		// start.
		PlayerPrefs.DeleteAll();
		Frames( 11 );
		AppRating.Toggle( true );
		Frames( 11 );
		UICamera.Touch( buttons[ 2 ] );
		Assert.Equal( 1, PlayerPrefs.GetInt( "HasRated", 0 ) );
	}
}
