namespace CalveRen
{
    #region Enums

    /// <summary>
    /// Describes the possible colors of a HisCo-LED:
    /// </summary>
    public enum LEDColor
    {
        /// <summary>
        /// No is the first member and thus the default value 0, so an unset field reads as no
        /// colour.
        /// </summary>
        No,
        Green,
        Yellow,
        Red
    }
    /// <summary>
    /// Describes the possible flashing statuses of a HisCo-LED:
    /// </summary>
    public enum LEDStatus
    {
        /// <summary>
        /// No, value 0, is the default; it is distinct from Off.
        /// </summary>
        No,
        Off,
        FixedOn,
        SlowBlink,
        QuickBlink
    }
    /// <summary>
    /// Describes the possible LED images (colors and blinking statuses):
    /// </summary>
    public enum LEDImage
    {
        No,
        Off,
        GreenFixedOn,
        GreenQuickBlink,
        GreenSlowBlink,
        YellowFixedOn,
        YellowQuickBlink,
        YellowSlowBlink,
        RedFixedOn,
        /// <summary>
        /// Red lists SlowBlink before QuickBlink, unlike Green and Yellow, so code that computes an
        /// image from its numeric offset gets the wrong member for red.
        /// </summary>
        RedSlowBlink,
        RedQuickBlink
    }
    #endregion
}
