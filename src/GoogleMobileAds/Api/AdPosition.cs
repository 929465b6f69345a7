namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the ad's position on the screen.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Screen anchor for a banner or native express ad view.
        /// </summary>
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center
    }
}
