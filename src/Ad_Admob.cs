/*
 * Adapts the AdMob plugin to the Ad_Base status model for banner and interstitial ads. Awake
 * registers both ad types and marks them ready to load, and Start initialises the plugin with the
 * static IDs. The load methods mark a type Loading before requesting it. Plugin events, subscribed
 * while the component is enabled, move each status to Loaded or Tried. Dismissing an interstitial
 * starts the next one loading.
 */
using UnityEngine;

public class Ad_Admob : CYRETIX.Ad_Base 
{
    /// <summary>
    /// Read once in Start, so both IDs must be assigned before this component's Start runs.
    /// </summary>
    static public string BannerID = string.Empty;
    static public string InterstitialID = string.Empty;
	
	private AdmobAd.BannerAdType m_Banner;
	private AdmobAdAgent m_Agent;

	private void Awake()
    {
		// The list order fixes the status slots: index 0 is Banner and index 1 is Interstitial.
		l_AdTypes = new System.Collections.Generic.List<CYRETIX.AdType>();
		l_AdTypes.Add( CYRETIX.AdType.Banner );
		l_AdTypes.Add( CYRETIX.AdType.Interstitial );
		
		// Must follow filling l_AdTypes, since it creates one Asleep status per listed type.
		PrepareStatuses();

		b_ReadyToLoad = true;
	}

	private void Start()
    {
		AdmobAd.Instance().Init(BannerID, InterstitialID);
	}
	
    private void OnEnable() 
    {
		m_Banner = AdmobAd.BannerAdType.SmartBanner;

        // These events are static; OnDisable removes each handler added here, so a disabled
        // component receives no callbacks.
        AdmobAdAgent.OnReceiveAd += OnReceiveBanner;
        AdmobAdAgent.OnFailedToReceiveAd += OnFailedToReceiveBanner;
        
        AdmobAdAgent.OnReceiveAdInterstitial += OnReceiveFull;
        AdmobAdAgent.OnFailedToReceiveAdInterstitial += OnFailedToReceiveFull;
        AdmobAdAgent.OnDismissScreenInterstitial += OnDismissScreenFull;
	}

    private void OnDisable()
    {
        AdmobAdAgent.OnReceiveAd -= OnReceiveBanner;
        AdmobAdAgent.OnFailedToReceiveAd -= OnFailedToReceiveBanner;

        AdmobAdAgent.OnReceiveAdInterstitial -= OnReceiveFull;
        AdmobAdAgent.OnFailedToReceiveAdInterstitial -= OnFailedToReceiveFull;
        AdmobAdAgent.OnDismissScreenInterstitial -= OnDismissScreenFull;
    }

    public override void Load()
    {
        SetAdStatus( CYRETIX.AdType.Banner, CYRETIX.AdStatus.Loading );
        AdmobAd.Instance().LoadBannerAd( m_Banner, AdmobAd.AdLayout.Top, true );

        SetAdStatus( CYRETIX.AdType.Interstitial, CYRETIX.AdStatus.Loading );
        AdmobAd.Instance().LoadInterstitialAd( true );
    }

    public override void LoadInterstitial()
    {
        ADCP.Log( "Ad_Admob LoadInterstitial" );
        SetAdStatus( CYRETIX.AdType.Interstitial, CYRETIX.AdStatus.Loading );
        AdmobAd.Instance().LoadInterstitialAd( true );
    }
    
    public override void TogglePosition( CYRETIX.AdPosition _pos )
    {
		// Any position other than Top maps to the bottom layout.
		AdmobAd.AdLayout layOut = ( _pos == CYRETIX.AdPosition.Top ) ? AdmobAd.AdLayout.Top : AdmobAd.AdLayout.Bottom;
        AdmobAd.Instance().RepositionBannerAd( layOut );
    }
	
	public override void ToggleBanner( bool _b )
    {
		b_BannerShown = _b;

        if ( b_BannerShown )
        {
            AdmobAd.Instance().ShowBannerAd();
        }
        else
        {
            AdmobAd.Instance().HideBannerAd();
        }
    }
	
	public override void ShowInterstitial()
    {
        ADCP.Log( "Ad_Admob ShowInterstitial" );
        AdmobAd.Instance().ShowInterstitialAd();
    }

    private void OnReceiveBanner()
    {
        SetAdStatus( CYRETIX.AdType.Banner, CYRETIX.AdStatus.Loaded );
    }

    private void OnFailedToReceiveBanner( string err )
    {
        // Tried marks a finished failed attempt, so IsDoneLoading no longer waits on this type.
        SetAdStatus( CYRETIX.AdType.Banner, CYRETIX.AdStatus.Tried );
    }

    private void OnReceiveFull()
    {
        ADCP.Log( "Ad_Admob OnReceiveFull" );
        SetAdStatus( CYRETIX.AdType.Interstitial, CYRETIX.AdStatus.Loaded );
    }

    private void OnFailedToReceiveFull( string err )
    {
        ADCP.Log( "Ad_Admob OnFailedToReceiveFull! Error: " + err );
        SetAdStatus( CYRETIX.AdType.Interstitial, CYRETIX.AdStatus.Tried );
    }

    private void OnDismissScreenFull()
    {
        ADCP.Log( "Ad_Admob OnDismissScreenFull" );

        // The next interstitial is requested before OnInterstitialClosed is broadcast to this
        // object and its children.
        SetAdStatus( CYRETIX.AdType.Interstitial, CYRETIX.AdStatus.Loading );
        AdmobAd.Instance().LoadInterstitialAd( true );
        gameObject.BroadcastMessage( "OnInterstitialClosed" );
    }
}
