namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Handler that gets notified when ad related events occur.
    /// </summary>
    internal interface IAdListener
    {
        /// <summary>
        /// Called when an ad is received successfully.
        /// </summary>
        void FireAdLoaded();

        /// <summary>
        /// Called when an ad request failed.
        /// </summary>
        void FireAdFailedToLoad(string message);

        /// <summary>
        /// Called when an ad opens an overlay that covers the screen.
        /// </summary>
        void FireAdOpened();

        /// <summary>
        /// Called just before dismissing a full screen view.
        /// </summary>
        void FireAdClosing();

        /// <summary>
        /// Called when an ad leaves the application (e.g., to go to the browser).
        /// </summary>
        void FireAdLeftApplication();

        /// <summary>
        /// Called when the user returned from the app after an ad has opened.
        /// </summary>
        void FireAdClosed();
    }
}
