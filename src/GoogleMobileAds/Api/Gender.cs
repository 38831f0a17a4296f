namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Contains values for specifying a user's gender for ad targeting.
    /// </summary>
    public enum Gender : int
    {
        /// <summary>
        /// Indicates an unknown gender.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Indicates a male gender.
        /// </summary>
        Male,

        /// <summary>
        /// Indicates a female gender.
        /// </summary>
        Female,
    }
}
