// Stand-in for the missing third-party grid control: VScrollBarCustomDraw (the vertical scroll bar the grid shows).
namespace Syncfusion.Windows.Forms
{
    public class VScrollBarCustomDraw : System.Windows.Forms.VScrollBar
    {
    }
}
