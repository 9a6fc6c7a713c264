// Stand-in for the missing third-party WinForms library: ButtonAppearance (visual theme of a ButtonAdv).
namespace Syncfusion.Windows.Forms
{
    public enum ButtonAppearance
    {
        Classic,
        Office2003,
        Office2007,
        Office2010,
        Metro,
        Office2016Colorful
    }
}
