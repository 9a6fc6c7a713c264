/*
 * Abstract LED state: an identifier fixed at construction plus color, status, description and
 * image, which subclasses fill in UpdateLEDState after this base decodes the color byte.
 */
using System;

namespace CommonDtmShared.Services.LEDStatus
{
    [Serializable]
    public abstract class LED
    {
        public UInt16 ID { get; set; }
        public LEDColor Color { get; set; }
        public LEDStatus Status { get; set; }
        public string Description { get; set; }
        public LEDImage Image { get; set; }

        protected LED(UInt16 id)
        {
            ID = id;
        }

        //first byte Color second Status
        public virtual void UpdateLEDState(byte color, byte status)
        {
            // Only codes 0 to 3 are mapped; any other byte leaves Color unchanged, and the status
            // byte is ignored here.
            switch (color)
            {
                case 0:
                    Color = LEDColor.No;
                    break;
                case 1:
                    Color = LEDColor.Green;
                    break;
                case 2:
                    Color = LEDColor.Yellow;
                    break;
                case 3:
                    Color = LEDColor.Red;
                    break;
            }
        }
    }
}
