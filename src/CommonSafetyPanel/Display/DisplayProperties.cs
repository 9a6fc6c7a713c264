using System.Drawing;

namespace CommonSafetyPanel.Display
{
    /// <summary>The images of the last safety display (pin layout, inputs, outputs), kept for the safety report.</summary>
    public static class DisplayProperties
    {
        public static Bitmap PinLayoutImage { get; set; }

        public static Bitmap SafetyInputLayoutImage { get; set; }

        public static Bitmap SafetyOutputLayoutImage { get; set; }
    }
}
