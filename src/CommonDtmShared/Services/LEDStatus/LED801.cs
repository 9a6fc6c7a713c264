/*
 * Decodes only Color and Status for this LED; Image and Description are never assigned.
 */
using System;

namespace CommonDtmShared.Services.LEDStatus
{
    [Serializable]
    public class LED801 : LED
    {
        public LED801(UInt16 id) : base(id)
        {
        }

        public override void UpdateLEDState(byte color, byte status)
        {
            base.UpdateLEDState(color, status);
            // Codes 0 to 3 map to off, fixed on, slow blink and quick blink, and larger values
            // leave Status unchanged.
            switch (status)
            {
                case 0:
                    Status = LEDStatus.No;
                    break;
                case 1:
                    Status = LEDStatus.FixedOn;
                    break;
                case 2:
                    Status = LEDStatus.SlowBlink;
                    break;
                case 3:
                    Status = LEDStatus.QuickBlink;
                    break;
            }
        }
    }
}
