/*
 * Shows one import row as four docked labels, with properties that read and write their texts and
 * the visibility of the red error mark.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CommonSafetyControls
{
    /// <summary>One row of the motor/encoder import dialog: parameter code, name and imported value, with an error mark.</summary>
    public class ImportConfigUserControl : UserControl
    {
        private readonly Label code = new Label { AutoSize = false, Width = 60, Dock = DockStyle.Left };
        private readonly Label parameter = new Label { AutoSize = false, Width = 260, Dock = DockStyle.Left };
        private readonly Label value = new Label { AutoSize = false, Dock = DockStyle.Fill };
        private readonly Label error = new Label { AutoSize = false, Width = 20, Dock = DockStyle.Right, Text = "!", ForeColor = Color.Red, Visible = false };

        public ImportConfigUserControl()
        {
            Height = 24;
            // Docking is laid out from the last added control back. So code takes the left 60
            // pixels, parameter the next 260 and the error mark the right 20, while value, added
            // first, fills what is left.
            Controls.Add(value);
            Controls.Add(error);
            Controls.Add(parameter);
            Controls.Add(code);
        }

        public string Code
        {
            get { return code.Text; }
            set { code.Text = value; }
        }

        public string Parameter
        {
            get { return parameter.Text; }
            set { parameter.Text = value; }
        }

        public string Value
        {
            // A getter has no value keyword, so value here is the label field; the setter needs
            // this.value to tell the field from the keyword.
            get { return value.Text; }
            set { this.value.Text = value; }
        }

        /// <summary>The row's value was refused by the import.</summary>
        public bool ErrorIcon
        {
            get { return error.Visible; }
            set { error.Visible = value; }
        }
    }
}
