// Stand-in for the missing third-party WinForms library: ButtonAdv (a Button with a selectable appearance theme).
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms
{
    public class ButtonAdv : Button
    {
        private ButtonAppearance appearance = ButtonAppearance.Classic;

        public ButtonAdv()
        {
            UseVisualStyleBackColor = true;
        }

        public ButtonAppearance Appearance
        {
            get { return appearance; }
            set
            {
                appearance = value;
                FlatStyle = value == ButtonAppearance.Classic ? FlatStyle.Standard : FlatStyle.System;
            }
        }
    }
}
