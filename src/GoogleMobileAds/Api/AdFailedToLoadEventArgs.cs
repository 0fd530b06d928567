using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Carries the error text when an ad fails to load.
    /// </summary>
    public class AdFailedToLoadEventArgs : EventArgs
    {   
        /// <Summary>
        /// Gets or sets the error message from the AdMob backend.
        /// </Summary>
        /// <value>The message.</value>
        public string Message {get; set;}
    }
}
