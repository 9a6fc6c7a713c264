/*
 * Defines LED display values: combined color-and-pattern images, plus separate colors and
 * patterns, each with No = 0 as the default value.
 */
namespace CommonDtmShared.Services.LEDStatus
{
    public enum LEDImage
    {
        No = 0,
        Off,
        GreenFixedOn,
        GreenQuickBlink,
        GreenSlowBlink,
        YellowFixedOn,
        YellowQuickBlink,
        YellowSlowBlink,
        RedFixedOn,
        /// <summary>
        /// Red lists SlowBlink before QuickBlink, unlike green and yellow, so values can't be
        /// computed arithmetically from color and pattern.
        /// </summary>
        RedSlowBlink,
        RedQuickBlink,
    }

    public enum LEDColor
    {
        No = 0,
        Green,
        Yellow,
        Red,
    }

    public enum LEDStatus
    {
        No = 0,
        Off,
        FixedOn,
        SlowBlink,
        QuickBlink,
    }
}
