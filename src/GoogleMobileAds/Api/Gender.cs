namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the gender of the user.
    /// </summary>
     public enum Gender
    {
        /// <summary>Indicates an unknown gender.</summary>
        Unknown,

        /// <summary>Indicates a male gender.</summary>
        Male,

        /// <summary>Indicates a female gender.</summary>
        Female
    }
}
