/*
 * Translates color and status bytes into this LED's state using three active modes, status 1 fixed
 * on, 2 slow blink and 3 quick blink, each paired with its own description and a color-specific
 * image.
 */
using System;

namespace CommonDtmShared.Services.LEDStatus
{
    [Serializable]
    //RUN, Ready, Acc/Dec
    public class LED203 : LED
    {
        public LED203(UInt16 id) : base(id)
        {
        }

        public override void UpdateLEDState(byte color, byte status)
        {
            // Runs first so that Color is current before the per-mode image switches read it.
            base.UpdateLEDState(color, status);
            // Status values above 3 match no case and leave everything but Color as before.
            switch (status)
            {
                // Turning off resets Status and Image only; Description remains from the last
                // active mode.
                case 0:
                    Status = LEDStatus.No;
                    Image = LEDImage.No;
                    break;
                case 1:
                    Status = LEDStatus.FixedOn;
                    Description = "RUN";
                    // If Color is No, no image case matches and Image keeps its earlier value.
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
                    Description = "Ready";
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
                    Description = "Acc/Dec";
                    // Example: color 1 with status 3 yields Color Green, Status QuickBlink,
                    // Description "Acc/Dec" and Image GreenQuickBlink.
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
