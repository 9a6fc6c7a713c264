// Stand-in for the missing GUI library: LedCaptionPosition, where a PSLed draws its caption.
namespace GUILibrary.Controls.Monitoring
{
    public enum LedCaptionPosition
    {
        BELOW,
        ABOVE,
        LEFT,
        RIGHT
    }
}
