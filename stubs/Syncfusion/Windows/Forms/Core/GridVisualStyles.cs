// Stand-in for the missing third-party WinForms library: GridVisualStyles (theme of grid headers).
namespace Syncfusion.Windows.Forms
{
    public enum GridVisualStyles
    {
        SystemTheme,
        Office2003,
        Office2007Blue,
        Office2007Silver,
        Office2007Black,
        Metro
    }
}
