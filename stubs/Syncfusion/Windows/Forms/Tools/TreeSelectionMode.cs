// Stand-in for the missing third-party WinForms library: TreeSelectionMode (single or multiple node selection of a TreeViewAdv).
namespace Syncfusion.Windows.Forms.Tools
{
    public enum TreeSelectionMode
    {
        Single,
        MultiSelectAll,
        MultiSelectSameLevel
    }
}
