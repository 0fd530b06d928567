using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// An interface defining methods which can be invoked on a banner object.
    /// </summary>
    internal interface IGoogleMobileAdsBannerClient
    {
        /// <summary>
        /// This method creates a banner view with the specified ad unit ID and ad size.
        /// </summary>
        /// <param name="adUnitId">The ad unit ID of the banner.</param>
        /// <param name="adSize">The ad size of the banner.</param>
        /// <param name="position">The position of the ad.</param>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Loads an ad.
        /// </summary>
        /// <param name="request">An <see cref="GoogleMobileAds.Api.AdRequest AdRequest"/>.</param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Shows the banner.
        /// </summary>
        void ShowBannerView();

        /// <summary>
        /// Hides the banner.
        /// </summary>
        void HideBannerView();

        /// <summary>
        /// Destroys the banner ad. This method is called when the banner object
        /// has been disposed.
        /// </summary>
        void DestroyBannerView();
    }
}
