namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents locations on screen to display banner ads.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Top of the screen.
        /// </summary>
        Top,

        /// <summary>
        /// Bottom of the screen.
        /// </summary>
        Bottom,

        /// <summary>
        /// Top left corner of the screen.
        /// </summary>
        TopLeft,

        /// <summary>
        /// Top right corner of the screen.
        /// </summary>
        TopRight,

        /// <summary>
        /// Bottom left corner of the screen.
        /// </summary>
        BottomLeft,

        /// <summary>
        /// Bottom right corner of the screen.
        /// </summary>
        BottomRight
    }
}
