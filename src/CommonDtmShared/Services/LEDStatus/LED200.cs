/*
 * Turns a color byte and a status byte into this LED's status, description text and image, where
 * status 1 means fixed on and status 2 means slow blink.
 */
using System;

namespace CommonDtmShared.Services.LEDStatus
{
    [Serializable]
    // Safety Active
    public class LED200 : LED
    {
        public LED200(UInt16 id) : base(id)
        {
        }

        public override void UpdateLEDState(byte color, byte status)
        {
            // The base call must come first, because the image choice below reads the Color it has
            // just decoded.
            base.UpdateLEDState(color, status);
            // Status bytes other than 0, 1 and 2 change nothing beyond Color.
            switch (status)
            {
                // Status 0 clears Status and Image but leaves Description with its previous text.
                case 0:
                    Status = LEDStatus.No;
                    Image = LEDImage.No;
                    break;
                case 1:
                    Status = LEDStatus.FixedOn;
                    Description = "Safety Active";
                    // Example: color 3 with status 1 gives Color Red and Image RedFixedOn; with
                    // color 0 no case matches and Image stays as it was.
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
                    Description = "Safety transition state";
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
