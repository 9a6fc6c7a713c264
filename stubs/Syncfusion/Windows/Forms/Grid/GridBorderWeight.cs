// Stand-in for the missing third-party grid control: GridBorderWeight.
namespace Syncfusion.Windows.Forms.Grid
{
    public enum GridBorderWeight
    {
        ExtraThin,
        Thin,
        Medium,
        Thick
    }
}
