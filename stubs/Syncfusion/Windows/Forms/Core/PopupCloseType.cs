// Stand-in for the missing third-party WinForms library: PopupCloseType (why a popup was closed).
namespace Syncfusion.Windows.Forms
{
    public enum PopupCloseType
    {
        None,
        Done,
        Canceled,
        Deactivated
    }
}
