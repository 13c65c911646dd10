using UnityEngine;

/// <summary>
/// The one place AdManager talks to. It keeps the CYRETIX.Ad_Base back ends on its own object and
/// answers for all of them.
/// </summary>
public class ADCP : MonoBehaviour
{
	static private ADCP cp;
	
	private CYRETIX.Ad_Base[] m_Ads;
	private GameObject go_Caller;
	
	void Awake()
	{
		cp = this;
		m_Ads = GetComponents<CYRETIX.Ad_Base>();
	}
	
	static public ADCP GetInstance() { return cp; }
	
	static public void Log( string _str )
	{
		St.Log( _str );
	}
	
	static public bool IsReadyToLoad()
	{
		return System.Array.TrueForAll( cp.m_Ads, ad => ad.IsReadyToLoad() );
	}
	
	static public bool HasInterstitialAd( bool _loaded )
	{
		return Find( ad => ad.HasInterstitial( _loaded ) ) != null;
	}
	
	static public bool HasSquareAd( bool _loaded )
	{
		return Find( ad => ad.HasSquare( _loaded ) ) != null;
	}
	
	static public void LoadInterstitialAd()
	{
		foreach ( CYRETIX.Ad_Base ad in cp.m_Ads )
		{
			ad.LoadInterstitial();
		}
	}
	
	static public void LoadSquareAd()
	{
		foreach ( CYRETIX.Ad_Base ad in cp.m_Ads )
		{
			ad.LoadSquare();
		}
	}
	
	static public Texture2D GetSquareTexture() { return Find( ad => ad.HasSquare( true ) ).GetSquareTexture(); }
	static public string GetSquareURL() { return Find( ad => ad.HasSquare( true ) ).GetSquareURL(); }
	
	static public void ShowInterstitialAd( GameObject _go )
	{
		// The back end broadcasts OnInterstitialClosed on this object when the ad is dismissed,
		// and it is passed on to _go.
		cp.go_Caller = _go;
		Find( ad => ad.HasInterstitial( true ) ).ShowInterstitial();
	}
	
	private void OnInterstitialClosed()
	{
		go_Caller.BroadcastMessage( "OnInterstitialClosed" );
	}
	
	static private CYRETIX.Ad_Base Find( System.Predicate<CYRETIX.Ad_Base> _match )
	{
		return System.Array.Find( cp.m_Ads, _match );
	}
}
