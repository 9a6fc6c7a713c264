/*
 * Builds a collapsible section: a header label docked at the top holds a toggle button docked to
 * its right, and clicking the button flips Collapsed. Collapsing stores the current height and
 * shrinks the control to the header's height. Expanding puts the stored height back, and the
 * button shows + or - to match the state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CommonSafetyControls.src
{
    /// <summary>
    /// A titled section of the safety display: a header with the title and an expand/collapse
    /// button above the section's content; collapsed, only the header stays.
    /// </summary>
    public class customSplitContainer : UserControl
    {
        private readonly Label header = new Label();
        private readonly Button toggle = new Button();
        private bool collapsed;
        /// <summary>
        /// The height before the last collapse; it is 0 until the section has been collapsed once.
        /// </summary>
        private int expandedHeight;

        public customSplitContainer()
        {
            header.Dock = DockStyle.Top;
            header.Height = 22;
            header.TextAlign = ContentAlignment.MiddleLeft;
            toggle.Size = new Size(22, 20);
            toggle.Dock = DockStyle.Right;
            toggle.Text = "-";
            toggle.Click += (sender, e) => Collapsed = !Collapsed;
            header.Controls.Add(toggle);
            Controls.Add(header);
        }

        public string LabelText
        {
            get { return header.Text; }
            set { header.Text = value; }
        }

        public Color LabelTextBackColor
        {
            get { return header.BackColor; }
            set { header.BackColor = value; }
        }

        public Color LabelTextForeColor
        {
            get { return header.ForeColor; }
            set { header.ForeColor = value; }
        }

        public Color ContainerBackColor
        {
            get { return BackColor; }
            set { BackColor = value; }
        }

        public bool ExpandCollapseVisibility
        {
            get { return toggle.Visible; }
            set { toggle.Visible = value; }
        }

        /// <summary>Collapsed, the section shrinks to its header (SizeChanged lets the parent follow).</summary>
        public bool Collapsed
        {
            get { return collapsed; }
            set
            {
                if (collapsed == value)
                {
                    // Setting the current state again does nothing, so a second collapse cannot
                    // overwrite the saved height with the header height.
                    return;
                }
                collapsed = value;
                toggle.Text = value ? "+" : "-";
                if (value)
                {
                    // Example: a 200-pixel section collapses to the 22-pixel header, and expanding
                    // returns it to 200.
                    expandedHeight = Height;
                    Height = header.Height;
                }
                else if (expandedHeight > 0)
                {
                    // Reached only with a saved height above 0; a saved height of 0 leaves the
                    // section at its header height.
                    Height = expandedHeight;
                }
            }
        }
    }
}
