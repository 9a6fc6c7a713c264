/*
 * A single capture row that shows a label and a value and paints its own background to show
 * selection. Clicks on the row, its label or its value raise ParameterSelectionChanged. The owning
 * widget then decides which rows are selected, and setting IsSelected repaints the row.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ScopePanel.Widgets.CaptureData
{
    [ToolboxItem(false)]
    public sealed partial class CaptureRowControl : UserControl
    {
        private bool isSelected;
        private string _LongLabel;
        private string captureValue;
        private readonly Color color = Color.LightGray;
        private readonly ToolTip tooltip = new ToolTip();

        /// <summary>
        /// Starts with an empty delegate, so the event can be raised without a null check.
        /// </summary>
        public event EventHandler<EventArgs> ParameterSelectionChanged = delegate { };
        
        public CaptureRowControl()
        {
            InitializeComponent();
        }

        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                isSelected = value;
                // Repaints the row so the background matches the new selection state.
                Invalidate();
            }
        }

        public string DeviceName { get; set; }

        public string Path { get; set; }

        public string Code { get; set; }

        public string LongLabel
        {
            get { return _LongLabel; }
            set
            {
                _LongLabel = value;
                lblTitle.Text = _LongLabel;
            }
        }

        /// <summary>
        /// Write-only. The value label is updated only when the text actually changes.
        /// </summary>
        public string CaptureValue
        {
            set
            {
                if (captureValue != value)
                {
                    captureValue = value;
                    glParameterValue.Text = value;
                }
            }
        }
        public string Tooltip
        {
            set
            {
                // Clears the old tips first, then gives the row and each child the same text, so
                // the tip appears wherever the pointer is over the row.
                tooltip.RemoveAll();
                tooltip.SetToolTip(this, value);
                foreach (Control item in Controls)
                {
                    tooltip.SetToolTip(item, value);
                }
            }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var graphics = e.Graphics;

            // A selected row gets a vertical gradient from white to khaki. An unselected row is
            // filled with plain white.
            if (isSelected)
            {
                using (LinearGradientBrush brush = new LinearGradientBrush(ClientRectangle, Color.White, Color.Khaki, 90, true))
                {
                    graphics.FillRectangle(brush, ClientRectangle);
                }
            }
            else
            {
                using (LinearGradientBrush brush = new LinearGradientBrush(ClientRectangle, Color.White, Color.White, 90, true))
                {
                    graphics.FillRectangle(brush, ClientRectangle);
                }
            }
            // Draws a thin light-gray border one pixel inside each edge.
            using (Pen pen = new Pen(color, 0.1f))
            {
                graphics.DrawLine(pen, 1, 1, 1, Height - 1);
                graphics.DrawLine(pen, Width - 1, 1, Width - 1, Height - 1);
                graphics.DrawLine(pen, 1, 1, Width - 1, 1);
                graphics.DrawLine(pen, 1, Height - 1, Width - 1, Height - 1);
            }
            graphics.Dispose();
        }

        /// <summary>
        /// Shared click handler for the row, the title label and the value label. The sender is
        /// always reported as the row itself.
        /// </summary>
        private void OnParameterSelect(object sender, EventArgs e)
        {
            ParameterSelectionChanged(this, EventArgs.Empty);
        }
    }
}
