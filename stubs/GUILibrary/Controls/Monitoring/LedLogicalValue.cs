// Stand-in for the missing GUI library: LedLogicalValue, the state shown by a PSLed.
namespace GUILibrary.Controls.Monitoring
{
    public enum LedLogicalValue
    {
        FALSE = 0,
        TRUE = 1
    }
}
