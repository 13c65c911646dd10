/*
 * Drives loading and display of square and interstitial ads through the ADCP layer. Start checks
 * for an ADCP instance and a connection, then arms b_Wait4ADCP. Once ADCP reports it is ready,
 * Update sends one round of load requests. After that it polls every frame until a square ad
 * arrives, then hands the ad's texture and URL to the SquareAdBH. Static wrappers go through the
 * instance stored in Awake, and an AdStatus preference of 1 suppresses loading.
 */
using UnityEngine;

public class AdManager : MonoBehaviour 
{
	public SquareAdBH m_SQ;
	private SquareAdBH m_Bnr;
	
	public bool b_Wait4ADCP;
	
	public bool b_HasBanner;
	public bool b_AutoShowBanner;
	private bool b_LoadingBanner;
	
	public bool b_NeedSquare;
	public bool b_AutoShowSquare;
	private bool b_LoadingSquare;
	
	public bool b_NeedInterstitial;
	private bool b_LoadingInterstitial;
	private bool b_InterstitialShown;
	
	/// <summary>
	/// Set in Awake; the static wrappers dereference it, so an AdManager must have woken before
	/// they are called.
	/// </summary>
	static private AdManager mgr;
	
	void Awake()
    {
		mgr = this;
	}
	
	private void FindSQ()
    {
		m_SQ = GameObject.FindWithTag( "squareAD" ) ? 
				GameObject.FindWithTag( "squareAD" ).GetComponent<SquareAdBH>() : null;
	}

	private void Start()
	{
		if ( ADCP.GetInstance() == null )
        {
			// Without an ADCP instance the component disables itself, so Update never runs.
			enabled = false;
			return;
		}
		
		if ( b_NeedSquare )
		{
			FindSQ();		
		}
		
		if ( ! CYRETIX.ConnectionMGR.HasInternet )
		{
			St.Log( "AdManager No connection!" );
			if ( m_SQ != null ) { m_SQ.SetDefault(); }
		}
		else
		{
			b_Wait4ADCP = true;
			St.Log( "b_Wait4ADCP " + b_Wait4ADCP );
		}
	}

	private void Update()
    {
		// Load ads if needed
		if ( b_Wait4ADCP && ADCP.IsReadyToLoad() )
        {
			// Cleared first so the load requests below go out once, not every frame.
			b_Wait4ADCP = false;
			
			if ( PlayerPrefs.GetInt( "AdStatus", 0 ) != 1 )
			{	
				ADCP.Log( "ADCP.IsReady() Loading ads!" );				
			
				if ( b_NeedInterstitial )
				{
					// An interstitial that ADCP already reports is not requested again.
					if ( ! ADCP.HasInterstitialAd( true ) )
					{
						b_LoadingInterstitial = true;
						ADCP.LoadInterstitialAd();
					}
					else
                    {
						ADCP.Log( "ADCP.HasInterstitialAd!" );
					}
				}
				
				if ( b_NeedSquare )
				{
					if ( m_SQ == null )
                    {
						// No tagged square object was found, so square handling is switched off
						// for good; the return also ends this frame's Update.
						b_NeedSquare = false;
						return;
					}
					
					ADCP.Log( "LoadSquare" );
					b_LoadingSquare = true;
					ADCP.LoadSquareAd();
				}
			}
		}
		
		// Polling stage that runs each frame after a square request, until ADCP reports the ad or
		// the AdStatus preference of 1 stops it.
		if ( b_LoadingSquare )
		{
			if ( PlayerPrefs.GetInt( "AdStatus", 0 ) == 1 )
			{
				b_LoadingSquare = false;
			}
			
			if ( ADCP.HasSquareAd( true ) )
            {			
				b_LoadingSquare = false; // stop watching
				m_SQ.gameObject.SetActive( true );
				
				m_SQ.Setup( ADCP.GetSquareTexture(),
							ADCP.GetSquareURL() );
					
				if ( b_AutoShowSquare )
				{
					m_SQ.Toggle( true );
				}
				else
				{
					// Otherwise the ad is configured but its object deactivated until
					// ToggleSquare(true) shows it.
					m_SQ.gameObject.SetActive( false );
				}
			}
			
		}
	}
	
	private void ToggleBanner( bool b )
    {
		if ( b_HasBanner )
		{
			m_Bnr.Toggle( b );
		}
	}
	
	public void ToggleSquare( bool b )
    {
		if ( b_NeedSquare )
		{
			if ( b )
			{
				m_SQ.gameObject.SetActive( b );
				m_SQ.Toggle( b );
			}
			else
            {
				// Hiding clears auto-show and requests a fresh square, so the next ad is
				// configured but stays inactive until shown.
				b_AutoShowSquare = false;
				ADCP.LoadSquareAd();
				b_LoadingSquare = true;
				
				m_SQ.Toggle( b );
				m_SQ.gameObject.SetActive( b );
			}
		}
	}
	
	private void HasSquare( GameObject go )
    {
		// Broadcasts true only when the AdStatus preference is 0.
		go.BroadcastMessage( "SetSquareAdStatus", ( PlayerPrefs.GetInt( "AdStatus", 0 ) == 0 ) );
	}
	
	static public bool HasInterstitialAd() { return mgr.HasInterstitial(); }
	
	public bool HasInterstitial()
    {
		// Web player and editor builds always report no interstitial.
		if ( Application.isWebPlayer || Application.isEditor ) return false;
		return ADCP.HasInterstitialAd( true );
	}
	
	private void ShowInterstitialAd()
    {
		ShowInterstitial();
	}
	
	static public void ShowInterstitialAd( GameObject _go )
    {
		mgr.ShowInterstitial( _go );
	}
	
	public void ShowInterstitial( GameObject go = null )
    {
		// When interstitials are off or none is loaded, OnInterstitialClosed is broadcast at once
		// to go, or to this object if go is null, so callers waiting for the close still continue.
		if ( ! b_NeedInterstitial )
		{
			ADCP.Log( "Can't Show Interstitial - b_NeedInterstitial is false!" );
			
			if ( go != null )
			{
				go.BroadcastMessage( "OnInterstitialClosed" );
			}
			else
            {
				gameObject.BroadcastMessage( "OnInterstitialClosed" );
			}
			
			return;
		}

		if ( HasInterstitial() )
        {
			ADCP.Log( "AdController SHOWInterstitial" );
			AnalyticsBH.SendEvent( "External Adverts", "AdShown", "(AdMob Interstitial)", Application.loadedLevelName );
			
			b_InterstitialShown = true;
			
			if ( go == null )
			{
				ADCP.ShowInterstitialAd( gameObject );
			}
			else
            {
				ADCP.ShowInterstitialAd( go );
			}
		}
		else
        {
			ADCP.Log( "AdController No Interstitial found! :(" );
			
			if ( go != null )
			{
				go.BroadcastMessage( "OnInterstitialClosed" );
			}
			else
            {
				gameObject.BroadcastMessage( "OnInterstitialClosed" );
			}
		}
	}
	
	private void OnInterstitialClosed()
    {
		ADCP.Log( "AdManager OnInterstitialClosed fired!" );
	}
}
