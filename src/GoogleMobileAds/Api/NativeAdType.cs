namespace GoogleMobileAds.Api
{
    using GoogleMobileAds.Common;

    /// <summary>
    /// Denotes the ad type to load.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// a custom AdMob template ad.
        /// </summary>
        CustomTemplate,
    }
}
