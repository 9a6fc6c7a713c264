/*
 * Shows one I/O terminal as a single row of lamp, code, assigned function and analog value. The
 * analog value stays hidden unless IsAnalogOutput is set. Apart from ActivatedStatus and Assigned,
 * every property reads and writes a child control directly, so the labels are the only store of
 * the text shown.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Operate.HMIControls
{
    /// <summary>
    /// One I/O terminal of the operate screen: a state lamp, the terminal code, the assigned function and,
    /// for analog outputs, the analog value.
    /// </summary>
    public class IOParameterControl : UserControl
    {
        /// <summary>
        /// This fixed 12 by 12 square shows state only through its background color, which
        /// ActivatedStatus sets.
        /// </summary>
        private readonly Panel lamp = new Panel { Size = new Size(12, 12) };
        private readonly Label codeLabel = new Label { AutoSize = true };
        private readonly Label assignedLabel = new Label { AutoSize = true };
        private readonly Label analogLabel = new Label { AutoSize = true, Visible = false };
        private readonly ToolTip toolTip = new ToolTip();
        private bool activatedStatus;

        public IOParameterControl()
        {
            var layout = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
            layout.Controls.AddRange(new Control[] { lamp, codeLabel, assignedLabel, analogLabel });
            Controls.Add(layout);
            Size = new Size(300, 24);
            // Goes through the setter so the lamp starts gray instead of keeping its default back
            // color.
            ActivatedStatus = false;
        }

        public string Code
        {
            get { return codeLabel.Text; }
            set { codeLabel.Text = value; }
        }

        public string AssignedParameterLabel
        {
            get { return assignedLabel.Text; }
            set { assignedLabel.Text = value; }
        }

        /// <summary>
        /// Plain flag with no effect on what the row shows.
        /// </summary>
        public bool Assigned { get; set; }

        public bool ActivatedStatus
        {
            get { return activatedStatus; }
            set
            {
                activatedStatus = value;
                lamp.BackColor = value ? Color.LimeGreen : Color.Gray;
            }
        }

        public bool IsAnalogOutput
        {
            // The flag lives in the label's Visible. WinForms reads false while the control itself
            // isn't shown, so a true set before display can read back false.
            get { return analogLabel.Visible; }
            set { analogLabel.Visible = value; }
        }

        public string AnalogValue
        {
            get { return analogLabel.Text; }
            set { analogLabel.Text = value; }
        }

        public string ToolTipText
        {
            // The tooltip is attached to the code label only, so hovering elsewhere on the row
            // shows nothing.
            get { return toolTip.GetToolTip(codeLabel); }
            set { toolTip.SetToolTip(codeLabel, value); }
        }
    }
}
