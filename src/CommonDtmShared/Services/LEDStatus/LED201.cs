/*
 * Decodes the color and status bytes for this LED, which recognises only status 0, meaning off,
 * and status 2, a slow blink with its description.
 */
using System;

namespace CommonDtmShared.Services.LEDStatus
{
    [Serializable]
    //Communication
    public class LED201 : LED
    {
        public LED201(UInt16 id) : base(id)
        {
        }

        public override void UpdateLEDState(byte color, byte status)
        {
            base.UpdateLEDState(color, status);
            // Any status other than 0 or 2 leaves Status, Image and Description untouched, so only
            // the Color update from the base call applies.
            switch (status)
            {
                case 0:
                    Status = LEDStatus.No;
                    Image = LEDImage.No;
                    break;
                case 2:
                    Status = LEDStatus.SlowBlink;
                    Description = "Communication";
                    // Example: color 1 with status 2 gives Image GreenSlowBlink; with color 0
                    // Image keeps its old value.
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
            }
        }
    }
}
