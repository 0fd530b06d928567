/*
 * Hands out the Android banner and interstitial ad clients behind the common client interfaces,
 * passing each the caller's listener.
 */
using GoogleMobileAds.Common;
using GoogleMobileAds.Android;

namespace GoogleMobileAds
{
	internal class GoogleMobileAdsClientFactory
	{

		internal static IGoogleMobileAdsBannerClient GetGoogleMobileAdsBannerClient(IAdListener listener) {
			return new AndroidBannerClient(listener);
		}

		internal static IGoogleMobileAdsInterstitialClient GetGoogleMobileAdsInterstitialClient(IAdListener listener) {
			return new AndroidInterstitialClient(listener);
		}
	}
}
