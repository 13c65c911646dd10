/*
 * Ad kinds, per-kind load states and banner positions shared by the ad code.
 */
namespace CYRETIX
{
	public enum AdType { Banner, Interstitial, Square }
	
	public enum AdStatus { Asleep, Loading, Loaded, Tried }
	
	public enum AdPosition { Top, Bottom }
}
