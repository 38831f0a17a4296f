namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents a banner ad position.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Indicates that the ad should be placed at the top of the screen.
        /// </summary>
        Top,

        /// <summary>
        /// Indicates that the ad should be placed at the bottom of the screen.
        /// </summary>
        Bottom,

        /// <summary>
        /// Indicates that the ad should be placed at the upper left of the screen.
        /// </summary>
        TopLeft,

        /// <summary>
        /// Indicates that the ad should be placed at the upper right of the screen.
        /// </summary>
        TopRight,

        /// <summary>
        /// Indicates that the ad should be placed at the lower left of the screen.
        /// </summary>
        BottomLeft,

        /// <summary>
        /// Indicates that the ad should be placed at the lower right of the screen.
        /// </summary>
        BottomRight,

        /// <summary>
        /// Indicates that the ad should be placed at the center of the screen.
        /// </summary>
        Center
    }
}
