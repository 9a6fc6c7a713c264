/*
 * Maps color and status bytes onto this LED's state: status 1 shows a fixed light with one
 * description, and status 2 shows a slow blink with another.
 */
using System;

namespace CommonDtmShared.Services.LEDStatus
{
    [Serializable]
    //Fault / Alarm
    public class LED202 : LED
    {
        public LED202(UInt16 id) : base(id)
        {
        }

        public override void UpdateLEDState(byte color, byte status)
        {
            // Color is decoded first because both image switches below depend on it.
            base.UpdateLEDState(color, status);
            // A status byte of 3 or more matches no case, so only Color may have changed.
            switch (status)
            {
                // Off clears Status and Image, while Description keeps the last text set.
                case 0:
                    Status = LEDStatus.No;
                    Image = LEDImage.No;
                    break;
                case 1:
                    Status = LEDStatus.FixedOn;
                    Description = "Fault";
                    // Example: color 2 with status 1 gives Color Yellow, Description "Fault" and
                    // Image YellowFixedOn.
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
                    Description = "Alarm";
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
