// Stand-in for the ads plugin's Android banner client: the game shows no banner, and no ad
// network is reached, so every call does nothing.
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Android
{
    internal class AndroidBannerClient : IGoogleMobileAdsBannerClient
    {
        private IAdListener listener;

        public AndroidBannerClient(IAdListener listener)
        {
            this.listener = listener;
        }

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position) { }
        public void LoadAd(AdRequest request) { }
        public void ShowBannerView() { }
        public void HideBannerView() { }
        public void DestroyBannerView() { }
    }
}
