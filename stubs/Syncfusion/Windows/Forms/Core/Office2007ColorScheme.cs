// Stand-in for the missing third-party WinForms library: Office2007ColorScheme (colour set of scroll bars and frames).
namespace Syncfusion.Windows.Forms
{
    public enum Office2007ColorScheme
    {
        Blue,
        Silver,
        Black,
        Managed
    }
}
