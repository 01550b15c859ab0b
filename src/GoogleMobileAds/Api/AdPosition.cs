namespace GoogleMobileAds.Api
{
    // The position of the ad on the screen.
    public enum AdPosition
    {
        /// <summary>
        /// Explicit values keep the numbers fixed if members are reordered or added.
        /// </summary>
        Top = 0,
        Bottom = 1,
        TopLeft = 2,
        TopRight = 3,
        BottomLeft = 4,
        BottomRight = 5,
    }
}
