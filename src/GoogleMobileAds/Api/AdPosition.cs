namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents positions that a view can be anchored to.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Anchors the view to the top of the screen.
        /// </summary>
        Top = 0,

        /// <summary>
        /// Anchors the view to the bottom of the screen.
        /// </summary>
        Bottom = 1
    }
}
