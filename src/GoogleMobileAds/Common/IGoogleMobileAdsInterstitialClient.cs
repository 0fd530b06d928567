using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    internal interface IGoogleMobileAdsInterstitialClient
    {
        /// <summary>
        /// This method is called by the Interstitial object to request
        /// an interstitial object.
        /// </summary>
        void CreateInterstitialAd(string adUnitId);

        /// <summary>
        /// This method loads an interstitial object with an ad.
        /// </summary>
        void LoadAd(AdRequest request);

        /// <summary>
        /// This method returns whether the interstitial ad has been loaded.
        /// </summary>
        bool IsLoaded();

        /// <summary>
        /// This method presents the interstitial ad on the screen.
        /// </summary>
        void ShowInterstitial();

        /// <summary>
        /// This method destroys the interstitial ad.
        /// </summary>
        void DestroyInterstitial();

        /// <summary>
        /// Registers the purchase listener and the Android public key for purchases started from
        /// the interstitial.
        /// </summary>
        void SetInAppPurchaseParams(IInAppPurchaseListener listener, String androidPublicKey);
    }

    /// <summary>
    /// Internal bridge that forwards purchase events from the native client to the handler.
    /// </summary>
    internal interface IInAppPurchaseListener
    {
        void FireOnInAppPurchaseFinished(IInAppPurchaseResult result);
        bool FireIsValidPurchase(String sku);
    }
}
