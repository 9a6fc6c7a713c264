// Stand-in for the missing GUI library: PSGradientLabel, the gradient label of the screens (a GradientLabel).
using Syncfusion.Windows.Forms.Tools;

namespace GUILibrary.Controls.Syncfusion
{
    /// <summary>
    /// The GradientLabel used by the screens (BackgroundColor, BorderStyle set by the designers).
    /// </summary>
    public class PSGradientLabel : GradientLabel
    {
        public PSGradientLabel()
        {
        }
    }
}
