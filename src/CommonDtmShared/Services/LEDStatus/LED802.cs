/*
 * Sets this LED's Status and Image from a color byte and a status byte, covering off, fixed on,
 * slow blink and quick blink, while Description is left untouched.
 */
using System;

namespace CommonDtmShared.Services.LEDStatus
{
    [Serializable]
    public class LED802 : LED
    {
        public LED802(UInt16 id) : base(id)
        {
        }

        public override void UpdateLEDState(byte color, byte status)
        {
            // Called before the switch so that Color already holds the new value when the image is
            // chosen.
            base.UpdateLEDState(color, status);
            // A status above 3 matches nothing, keeping the previous Status and Image.
            switch (status)
            {
                // Off clears Status and Image even when a color byte is supplied.
                case 0:
                    Status = LEDStatus.No;
                    Image = LEDImage.No;
                    break;
                case 1:
                    Status = LEDStatus.FixedOn;
                    // If Color is No, none of these cases fire and Image stays at its earlier
                    // value.
                    switch (Color)
                    {
                        case LEDColor.Green:
                            Image = LEDImage.GreenFixedOn;
                            break;
                        case LEDColor.Yellow:
                            Image = LEDImage.YellowFixedOn;
                            break;
                        case LEDColor.Red:
                            Image = LEDImage.RedFixedOn;
                            break;
                    }

                    break;
                case 2:
                    Status = LEDStatus.SlowBlink;
                    switch (Color)
                    {
                        case LEDColor.Green:
                            Image = LEDImage.GreenSlowBlink;
                            break;
                        case LEDColor.Yellow:
                            Image = LEDImage.YellowSlowBlink;
                            break;
                        case LEDColor.Red:
                            Image = LEDImage.RedSlowBlink;
                            break;
                    }

                    break;
                case 3:
                    Status = LEDStatus.QuickBlink;
                    // Example: color 2 with status 3 yields Color Yellow, Status QuickBlink and
                    // Image YellowQuickBlink.
                    switch (Color)
                    {
                        case LEDColor.Green:
                            Image = LEDImage.GreenQuickBlink;
                            break;
                        case LEDColor.Yellow:
                            Image = LEDImage.YellowQuickBlink;
                            break;
                        case LEDColor.Red:
                            Image = LEDImage.RedQuickBlink;
                            break;
                    }

                    break;
            }
        }
    }
}
