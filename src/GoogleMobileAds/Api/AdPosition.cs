namespace GoogleMobileAds.Api
{
    // Specifies the placement of ad container within the app's view.
    public enum AdPosition
    {
        /// <summary>
        /// Top is 0, so an unset AdPosition means Top.
        /// </summary>
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
    }
}
