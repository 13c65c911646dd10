using UnityEngine;
using Xunit;

public class AdsTests : SceneTest
{
	private Texture2D image = new Texture2D( 200, 150 );
	private AdManager manager;
	private SquareAdBH square;

	// The scene's ad part: ADCP with its two back ends, the manager and a squareAD-tagged square.
	private void Scene( bool _adcp = true, bool _square = true, bool _autoShow = true )
	{
		if ( _adcp )
		{
			GameObject adcp = Make( "ADCP" );
			adcp.AddComponent<Ad_Admob>();
			Ad_Internal own = adcp.AddComponent<Ad_Internal>();
			own.t_Image = image;
			own.str_URL = "http://ad.test/";
			// ADCP is added last, as its Awake collects only the Ad_Base components already on the
			// object.
			adcp.AddComponent<ADCP>();
		}
		manager = Make( "AdManager" ).AddComponent<AdManager>();
		manager.b_NeedInterstitial = true;
		manager.b_NeedSquare = true;
		manager.b_AutoShowSquare = _autoShow;
		if ( _square )
		{
			GameObject go = Make( "Square" );
			go.tag = "squareAD";
			UITexture ad = Make( "AD", go ).AddComponent<UITexture>();
			ad.width = 200;
			ad.height = 150;
			Make( "BG", go ).AddComponent<UIWidget>();
			square = go.AddComponent<SquareAdBH>();
		}
		// One frame runs Start and Update everywhere; the first test expects both ads to be loaded
		// after it.
		Frames( 1 );
	}

	[Fact]
	public void OnlineTheManagerLoadsBothAdsAndAnswersHasSquare()
	{
		Scene();
		Assert.True( ADCP.HasInterstitialAd( true ) );
		Assert.True( square.b_Shown && square.AD.enabled );
		Assert.Same( image, square.AD.mainTexture );

		Listener asker = Make( "Asker" ).AddComponent<Listener>();
		manager.gameObject.SendMessage( "HasSquare", asker.gameObject );
		// An AdStatus of 1 is the removed-ads case here: the same question is then expected to be
		// answered False.
		PlayerPrefs.SetInt( "AdStatus", 1 );
		manager.gameObject.SendMessage( "HasSquare", asker.gameObject );
		Assert.Equal( new[] { "square True", "square False" }, asker.heard );
	}

	[Fact]
	public void OfflineRemovedAdsNoADCPAndNoSquareObjectRequestNothing()
	{
		Application.internetReachability = NetworkReachability.NotReachable;
		Scene();
		Frames( 1 );
		Assert.False( ADCP.HasInterstitialAd( true ) || ADCP.HasSquareAd( true ) );
		Assert.Equal( 2, Said( "SquareAdBH SetDefault" ) );

		// LoadLevel destroys every object, but PlayerPrefs, reachability and the static ad IDs
		// carry over.
		Application.LoadLevel( "Test" );
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		PlayerPrefs.SetInt( "AdStatus", 1 );
		Scene();
		Assert.False( ADCP.HasInterstitialAd( true ) || ADCP.HasSquareAd( true ) );

		Application.LoadLevel( "Test" );
		PlayerPrefs.DeleteAll();
		Scene( _square: false );
		Assert.False( manager.b_NeedSquare || ADCP.HasSquareAd( true ) );

		Application.LoadLevel( "Test" );
		Scene( _adcp: false );
		// Without ADCP, the manager is expected to turn itself off.
		Assert.False( manager.enabled );
	}

	[Fact]
	public void TheSquareIsSetUpToggledAndOpensItsLinkOnATouch()
	{
		Scene( _autoShow: false );
		Assert.False( square.gameObject.activeInHierarchy );
		// 220 x 165 is the AD texture's 200 x 150 scaled by 1.1, while the collider matches the
		// texture.
		Assert.Equal( new[] { 220, 165 }, new[] { square.BG.width, square.BG.height } );
		Assert.Equal( 200f, square.GetComponent<BoxCollider>().size.x );
		Assert.Equal( 150f, square.GetComponent<BoxCollider>().size.y );

		manager.ToggleSquare( true );
		Assert.True( square.b_Shown );
		// The touch lands because the square has the collider checked above and no UIPanel over
		// it.
		UICamera.Touch( square.gameObject );
		Assert.Equal( 1, Said( "Opening URL http://ad.test/" ) );
		// As in the last test, the label is the content, a dash and the scene name, with -1 as the
		// value.
		Assert.Equal( 1, Said( "Event hit: Internal Advertisements | AdClicked | http://ad.test/ - Test | -1" ) );

		// Hiding asks for a new square, which is set up and kept hidden.
		manager.ToggleSquare( false );
		Frames( 1 );
		Assert.False( square.gameObject.activeInHierarchy || square.b_Shown );

		PlayerPrefs.SetInt( "AdStatus", 1 );
		manager.ToggleSquare( true );
		Assert.False( square.b_Shown || square.AD.enabled );
	}

	[Fact]
	public void AnUnsetSquareStaysHidden()
	{
		Scene( _adcp: false );
		square.Toggle( true );
		Assert.False( square.b_Shown );
	}

	[Fact]
	public void TheInterstitialIsShownReloadedAndItsCloseReachesTheAsker()
	{
		Scene();
		GameObject adcp = ADCP.GetInstance().gameObject;
		adcp.SetActive( false );
		// Turning the object off and on again runs OnDisable, then OnEnable; the single dismiss
		// line expected below checks that the AdMob callbacks are not then hooked up twice.
		adcp.SetActive( true );
		Listener asker = Make( "Asker" ).AddComponent<Listener>();
		AdManager.ShowInterstitialAd( asker.gameObject );
		Assert.Equal( new[] { "closed" }, asker.heard );
		Assert.Equal( 1, Said( "Ad_Admob OnDismissScreenFull" ) );
		Assert.Equal( 1, Said( "AdMob interstitial interstitial shown" ) );
		Assert.Equal( 1, Said( "Event hit: External Adverts | AdShown | (AdMob Interstitial) - Test | -1" ) );
		Assert.True( ADCP.HasInterstitialAd( true ) );

		manager.gameObject.SendMessage( "ShowInterstitialAd" );
		Assert.Equal( 2, Said( "AdMob interstitial interstitial shown" ) );
		Assert.Equal( 1, Said( "AdManager OnInterstitialClosed fired!" ) );
	}

	[Fact]
	public void WithNoInterstitialOrNoNeedTheCloseComesAtOnce()
	{
		Ad_Admob.InterstitialID = string.Empty;
		Scene();
		Listener asker = Make( "Asker" ).AddComponent<Listener>();
		manager.ShowInterstitial( asker.gameObject );
		manager.b_NeedInterstitial = false;
		manager.ShowInterstitial( asker.gameObject );
		Assert.Equal( new[] { "closed", "closed" }, asker.heard );
		Assert.Equal( 0, Said( "AdShown" ) );
	}

	[Fact]
	public void AdmobLoadsTogglesAndReportsItsStatuses()
	{
		Ad_Admob.BannerID = "banner";
		Ad_Admob.InterstitialID = string.Empty;
		Ad_Admob admob = Make( "Admob" ).AddComponent<Ad_Admob>();
		Frames( 1 );
		Assert.True( admob.IsReadyToLoad() && admob.IsDoneLoading() );
		Assert.False( admob.HasBanner() );

		admob.Load();
		Assert.True( admob.HasBanner( true ) && admob.IsDoneLoading() );
		Assert.False( admob.HasInterstitial( true ) );
		// False asks whether the kind is listed and true whether it loaded: the interstitial is
		// listed but failed for its empty ID, and square is not listed.
		Assert.True( admob.HasInterstitial( false ) );
		Assert.False( admob.HasSquare( false ) );

		admob.ToggleBanner( true );
		admob.ToggleBanner( false );
		admob.TogglePosition( CYRETIX.AdPosition.Bottom );
		Assert.Equal( new[] { 1, 1, 1 }, new[] { Said( "AdMob banner shown" ), Said( "AdMob banner hidden" ), Said( "AdMob banner moved to Bottom" ) } );
	}
	
	[Fact]
	public void AnEventIsOneHitWithContentAndSceneAsItsLabel()
	{
		AnalyticsBH.SendEvent( "Cat", "Act", "content", "scene" );
		Assert.Equal( 1, Said( "Event hit: Cat | Act | content - scene | -1" ) );
		Assert.Equal( 1, Said( "Event hit" ) );
	}
}
