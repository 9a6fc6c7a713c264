/*
 * Lays out one fixed line with three columns: a bold code label on the left, a description label
 * filling the middle, and a right-aligned read-only value box on the right. The three string
 * properties read and write the children's Text directly and store nothing of their own. The
 * column positions are recomputed on every resize.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DalvoNo.Services
{
    /// <summary>
    /// One line of the drive counters page: the parameter code, its description and its value
    /// (read-only text box, filled by the page from the drive's answer).
    /// </summary>
    public class CommonServiceUC : UserControl
    {
        private readonly Label lblParamCode;
        private readonly Label lblParamDesc;

        /// <summary>Text box showing the counter's value; the page writes its Text.</summary>
        public readonly TextBox txtBoxParamValue;

        public CommonServiceUC()
        {
            lblParamCode = new Label
            {
                Name = "lblParamCode",
                AutoSize = false,
                TextAlign = ContentAlignment.MiddleLeft,
                Font = new Font("Arial", 9F, FontStyle.Bold)
            };
            lblParamDesc = new Label
            {
                Name = "lblParamDesc",
                AutoSize = false,
                TextAlign = ContentAlignment.MiddleLeft,
                Font = new Font("Arial", 9F)
            };
            txtBoxParamValue = new TextBox
            {
                Name = "txtBoxParamValue",
                ReadOnly = true,
                TextAlign = HorizontalAlignment.Right,
                Font = new Font("Arial", 9F)
            };
            Controls.Add(lblParamCode);
            Controls.Add(lblParamDesc);
            Controls.Add(txtBoxParamValue);
            Size = new Size(419, 29);
            // Runs the layout once explicitly, so the children are placed even if the size set
            // above raised no resize.
            ArrangeChildren();
        }

        /// <summary>Code of the counter parameter (e.g. "NSMI").</summary>
        [DefaultValue("")]
        public string ParamCode
        {
            get { return lblParamCode.Text; }
            set { lblParamCode.Text = value; }
        }

        /// <summary>Description shown beside the code.</summary>
        [DefaultValue("")]
        public string ParamDesc
        {
            get { return lblParamDesc.Text; }
            set { lblParamDesc.Text = value; }
        }

        /// <summary>The displayed value.</summary>
        [DefaultValue("")]
        public string ParamValue
        {
            get { return txtBoxParamValue.Text; }
            set { txtBoxParamValue.Text = value; }
        }

        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
            ArrangeChildren();
        }

        private void ArrangeChildren()
        {
            // Returns while the child controls are not yet assigned, as when a resize arrives
            // before the constructor has created them.
            if (txtBoxParamValue == null)
            {
                return;
            }
            int height = Height;
            int codeWidth = 60;
            int valueWidth = 110;
            // Example: a width of 419 gives a description width of 419 − 60 − 110 − 8 = 241. Max
            // clamps the width to 0 when the control is narrower than the fixed columns.
            int descWidth = System.Math.Max(0, Width - codeWidth - valueWidth - 8);
            lblParamCode.SetBounds(0, 0, codeWidth, height);
            lblParamDesc.SetBounds(codeWidth + 4, 0, descWidth, height);
            // The value box sits flush with the right edge and is centred vertically. At width 419
            // it starts at x = 309, while the description ends at 64 + 241 = 305, which leaves a
            // 4-pixel gap.
            txtBoxParamValue.SetBounds(Width - valueWidth, (height - txtBoxParamValue.PreferredHeight) / 2, valueWidth, txtBoxParamValue.PreferredHeight);
        }
    }
}
