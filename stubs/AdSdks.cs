// Stand-ins for the two ad SDKs (Chartboost and Google Mobile Ads with its demo script): they keep
// what the game asked for, for the host to read, show no ad and reach no network.
namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation();
	}

	public static class Chartboost
	{
		public static CBLocation cached, shown;
		public static void cacheInterstitial(CBLocation location) => cached = location;
		public static void showInterstitial(CBLocation location) => shown = location;
		internal static void Reset() => cached = shown = null;
	}
}

namespace GoogleMobileAds.Api
{
	public static class MobileAds
	{
		public static string initializedAppId;
		public static void Initialize(string appId) => initializedAppId = appId;
	}
}

public static class GoogleMobileAdsDemoScript
{
	public static bool bannerRequested;
	public static int interstitialsLoaded, interstitialsShown;
	public static void RequestBanner() => bannerRequested = true;
	public static void RequestInterstitial() => interstitialsLoaded++;
	public static void ShowInterstitial() => interstitialsShown++;
	internal static void Reset()
	{
		bannerRequested = false;
		interstitialsLoaded = interstitialsShown = 0;
		GoogleMobileAds.Api.MobileAds.initializedAppId = null;
	}
}
