namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents an ad targeting gender.
    /// </summary>
    public enum Gender
    { 
        /// <summary>
        /// Indicates an unknown gender.
        /// </summary>
        Unknown,

        /// <summary>
        /// Corresponds to a male gender.
        /// </summary>
        Male,

        /// <summary>
        /// Corresponds to a female gender.
        /// </summary>
        Female
    }
}
