// Stand-in for the missing third-party grid control: GridBackgroundImageMode.
namespace Syncfusion.Windows.Forms.Grid
{
    public enum GridBackgroundImageMode
    {
        Normal,
        Stretch,
        Center,
        Fit
    }
}
