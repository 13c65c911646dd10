// Stand-in for the AdMob plugin (an ad service is not rebuilt): a load succeeds when Init gave that
// kind an ID, a shown interstitial is closed by the viewer at once, and each step writes a line.
using UnityEngine;

public class AdmobAd
{
	public enum BannerAdType { SmartBanner }
	public enum AdLayout { Top, Bottom }

	static private AdmobAd ad = new AdmobAd();

	private string str_Banner = string.Empty;
	private string str_Interstitial = string.Empty;
	private bool b_Interstitial;

	static public AdmobAd Instance() { return ad; }

	public void Init( string _bannerID, string _interstitialID )
	{
		str_Banner = _bannerID;
		str_Interstitial = _interstitialID;
		b_Interstitial = false;
	}

	public void LoadBannerAd( BannerAdType _type, AdLayout _layout, bool _b )
	{
		if ( string.IsNullOrEmpty( str_Banner ) ) { AdmobAdAgent.OnFailedToReceiveAd?.Invoke( "no banner ID" ); }
		else { AdmobAdAgent.OnReceiveAd?.Invoke(); }
	}

	public void LoadInterstitialAd( bool _b )
	{
		b_Interstitial = ! string.IsNullOrEmpty( str_Interstitial );
		if ( b_Interstitial ) { AdmobAdAgent.OnReceiveAdInterstitial?.Invoke(); }
		else { AdmobAdAgent.OnFailedToReceiveAdInterstitial?.Invoke( "no interstitial ID" ); }
	}

	public void ShowBannerAd() { Debug.Log( "AdMob banner shown" ); }
	public void HideBannerAd() { Debug.Log( "AdMob banner hidden" ); }
	public void RepositionBannerAd( AdLayout _layout ) { Debug.Log( "AdMob banner moved to " + _layout ); }

	public void ShowInterstitialAd()
	{
		if ( ! b_Interstitial ) { return; }
		b_Interstitial = false;
		Debug.Log( "AdMob interstitial " + str_Interstitial + " shown and closed by the viewer" );
		AdmobAdAgent.OnDismissScreenInterstitial?.Invoke();
	}
}

public class AdmobAdAgent
{
	static public System.Action OnReceiveAd;
	static public System.Action<string> OnFailedToReceiveAd;
	static public System.Action OnReceiveAdInterstitial;
	static public System.Action<string> OnFailedToReceiveAdInterstitial;
	static public System.Action OnDismissScreenInterstitial;
}
