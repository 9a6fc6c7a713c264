/*
 * Builds a small movable window for one monitored parameter: a caption bar over a two-column table
 * with a caption and a value control for each widget. valueControls links each widget's key to its
 * value control, so UpdateWidgetConrol can find the controls to refresh and ShowValue can render
 * the text as a bar, a label or an on/off light. Dragging uses dragging and dragStart, set on
 * mouse down on the caption and cleared on mouse up. Closing is handed to a DynamicPanel parent
 * when there is one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using GUILibrary.Panels;

namespace HMIDeviceLibrary.Monitoring
{
    /// <summary>
    /// One monitored parameter placed on the monitoring dynamic panel: a caption bar (drag to move,
    /// × to close) and one row per widget showing the value of an attribute of the parameter.
    /// </summary>
    public class MonitoringDynamicPanelChild : UserControl
    {
        /// <summary>
        /// Sets the caption bar height, the close box width, each row height and the overall
        /// height.
        /// </summary>
        private const int RowHeight = 22;

        private readonly Label captionLabel;
        private readonly Label closeLabel;
        private readonly TableLayoutPanel rowsPanel;
        /// <summary>
        /// Keyed by KeyOf. When two widgets share a key, the later row takes the entry, and the
        /// earlier row's value control is never updated.
        /// </summary>
        private readonly Dictionary<string, Control> valueControls = new Dictionary<string, Control>();
        /// <summary>
        /// A private copy, so later changes to the caller's list have no effect.
        /// </summary>
        private readonly List<WidgetDescription> widgets = new List<WidgetDescription>();
        private Point dragStart;
        private bool dragging;

        public MonitoringDynamicPanelChild(string parameterId, IList<WidgetDescription> widgets, string captionTitle)
        {
            CurrentParameterId = parameterId;
            CaptionTitle = string.IsNullOrEmpty(captionTitle) ? parameterId : captionTitle;
            if (widgets != null)
            {
                this.widgets.AddRange(widgets);
            }

            BorderStyle = BorderStyle.FixedSingle;
            BackColor = Color.White;

            Panel captionBar = new Panel { Dock = DockStyle.Top, Height = RowHeight, BackColor = Color.FromArgb(0, 153, 203) };
            captionLabel = new Label
            {
                Dock = DockStyle.Fill,
                Text = CaptionTitle,
                ForeColor = Color.White,
                TextAlign = ContentAlignment.MiddleLeft,
                AutoEllipsis = true,
                Cursor = Cursors.SizeAll
            };
            closeLabel = new Label
            {
                Dock = DockStyle.Right,
                Width = RowHeight,
                Text = "×",
                ForeColor = Color.White,
                TextAlign = ContentAlignment.MiddleCenter,
                Cursor = Cursors.Hand
            };
            closeLabel.Click += CloseLabel_Click;
            captionLabel.MouseDown += Caption_MouseDown;
            captionLabel.MouseMove += Caption_MouseMove;
            captionLabel.MouseUp += Caption_MouseUp;
            captionBar.Controls.Add(captionLabel);
            // The close label is added last, so it is docked first on the right and the caption
            // fills the remaining width.
            captionBar.Controls.Add(closeLabel);

            rowsPanel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(3) };
            rowsPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            rowsPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            // An empty widget list gets one default widget, so the panel always has at least one
            // row.
            if (this.widgets.Count == 0)
            {
                this.widgets.Add(new WidgetDescription("Value", "Value", "DisplayedValue", string.Empty));
            }
            foreach (WidgetDescription widget in this.widgets)
            {
                AddRow(widget);
            }

            Controls.Add(rowsPanel);
            // The caption bar is added last, so it is docked first and claims the top before the
            // rows fill the rest.
            Controls.Add(captionBar);
            // Example: two widgets give a height of 22 × 3 + 12 = 78, with a fixed width of 200.
            Size = new Size(200, RowHeight * (this.widgets.Count + 1) + 12);
        }

        /// <summary>Id of the monitored parameter.</summary>
        public string CurrentParameterId { get; private set; }

        public string CaptionTitle { get; private set; }

        /// <summary>The widgets shown.</summary>
        public IList<WidgetDescription> Widgets
        {
            // A read-only wrapper over the live list, not a copy.
            get { return widgets.AsReadOnly(); }
        }

        /// <summary>
        /// Shows a new value in the widget(s) of a registered item (matched by widget id, else by
        /// attribute name; every widget when the item names neither).
        /// </summary>
        public void UpdateWidgetConrol(RegisterdMonitoringItem item, string value)
        {
            if (InvokeRequired)
            {
                // Calls from other threads are queued onto the UI thread and return at once, so
                // the update happens later.
                BeginInvoke((MethodInvoker)delegate { UpdateWidgetConrol(item, value); });
                return;
            }
            foreach (WidgetDescription widget in widgets)
            {
                // A null item updates every widget. A WidgetId updates only the widget with that
                // Id. Otherwise an AttributeName updates widgets with the same attribute, and an
                // item naming neither updates all.
                bool match = item == null
                    || (!string.IsNullOrEmpty(item.WidgetId) ? item.WidgetId == widget.Id
                        : string.IsNullOrEmpty(item.AttributeName) || item.AttributeName == widget.AttributeName);
                Control control;
                if (match && valueControls.TryGetValue(KeyOf(widget), out control))
                {
                    ShowValue(widget, control, value);
                }
            }
        }

        private void AddRow(WidgetDescription widget)
        {
            Label caption = new Label
            {
                Text = string.IsNullOrEmpty(widget.Caption) ? widget.AttributeName : widget.Caption,
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleLeft,
                AutoEllipsis = true
            };
            Control valueControl;
            // The widget type is compared case-insensitively, and a null or unknown type gets a
            // text label.
            switch ((widget.WidgetType ?? string.Empty).ToUpperInvariant())
            {
                case "BAR":
                    // A range of 0 to 1000 lets the bar show fractions to a thousandth.
                    valueControl = new ProgressBar { Dock = DockStyle.Fill, Minimum = 0, Maximum = 1000 };
                    break;
                case "LED":
                    valueControl = new Panel { Dock = DockStyle.Fill, BackColor = Color.Gray, Margin = new Padding(6) };
                    break;
                default:
                    // Shows "-" until the first value arrives.
                    valueControl = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleRight, Text = "-" };
                    break;
            }
            // One fixed-height row per widget. With two columns, the caption lands in column 0 and
            // the value control in column 1.
            rowsPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, RowHeight));
            rowsPanel.Controls.Add(caption);
            rowsPanel.Controls.Add(valueControl);
            valueControls[KeyOf(widget)] = valueControl;
        }

        private static void ShowValue(WidgetDescription widget, Control control, string value)
        {
            ProgressBar bar = control as ProgressBar;
            if (bar != null)
            {
                double number;
                // The invariant culture is tried first, then the current one. "1,5" fails the
                // invariant parse but can read as 1.5 in a culture that uses a comma for decimals.
                // Text that parses in neither leaves the bar unchanged.
                if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number)
                    || double.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out number))
                {
                    double range = widget.Maximum - widget.Minimum;
                    double ratio = range > 0 ? (number - widget.Minimum) / range : 0;
                    // Example: with Minimum 0 and Maximum 200, the value 50 gives ratio 0.25 and
                    // bar value 250. The ratio is clamped to 0–1, and a range of 0 or less gives
                    // 0.
                    bar.Value = (int)Math.Round(Math.Max(0, Math.Min(1, ratio)) * bar.Maximum);
                }
                return;
            }
            Label label = control as Label;
            if (label != null)
            {
                label.Text = string.IsNullOrEmpty(widget.Unit) ? value : value + " " + widget.Unit;
                return;
            }
            // Any other control is treated as an LED: "1" or "true" in any case turns it green,
            // and anything else turns it grey.
            bool on = value == "1" || string.Equals(value, "true", StringComparison.OrdinalIgnoreCase);
            control.BackColor = on ? Color.LimeGreen : Color.Gray;
        }

        private static string KeyOf(WidgetDescription widget)
        {
            // The Id is used first, then the attribute name, then an empty string.
            return widget.Id ?? widget.AttributeName ?? string.Empty;
        }

        private void CloseLabel_Click(object sender, EventArgs e)
        {
            // A DynamicPanel parent handles closing. Any other parent just has this control
            // removed and disposed, and with no parent nothing happens.
            DynamicPanel owner = Parent as DynamicPanel;
            if (owner != null)
            {
                owner.OnChildClose(this);
            }
            else if (Parent != null)
            {
                Parent.Controls.Remove(this);
                Dispose();
            }
        }

        private void Caption_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                dragging = true;
                // dragStart is in the caption label's coordinates, which move with the control.
                dragStart = e.Location;
                BringToFront();
            }
        }

        private void Caption_MouseMove(object sender, MouseEventArgs e)
        {
            if (dragging)
            {
                // Moves by the mouse's offset from the press point. Example: pressing at (10, 5)
                // and moving to (30, 8) moves the control 20 right and 3 down.
                Location = new Point(Left + e.X - dragStart.X, Top + e.Y - dragStart.Y);
            }
        }

        private void Caption_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing any mouse button ends the drag.
            dragging = false;
        }
    }
}
