/*
 * Shows one row per LED, each with a drawn round lamp and a text label, and makes blinking lamps
 * flash. When the layout is built it asks the presenter once for the LED set and starts a 250 ms
 * timer. Later LED sets and synchronization changes may come from any thread, so they are
 * re-posted to the UI thread before any control is touched. Rows are kept in a dictionary keyed by
 * LED id, so each id gets exactly one row and later updates overwrite that row's LED and text.
 * Painting reads the shared tick counter and the synchronized flag, so every lamp redraw depends
 * on both.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CalveRen;
using GUILibraryInterfaces.UIPresenter;
using HMIDeviceLibrary.SketchView;

namespace DalvoNo.Services.AutotestControls
{
    /// <summary>
    /// LED status page of the auto-tests: one row per LED of the drive (description, colour and
    /// state). Slow and quick blinking LEDs blink on screen. The LEDs come from "GetLEDStatus" when
    /// the page is built and then from the business side's LED events; while the drive is not
    /// synchronized the LEDs are shown greyed.
    /// </summary>
    public class LEDsUC : SketchViewBase
    {
        /// <summary>
        /// Info request sent when the layout is built. Only an answer that is a dictionary of LEDs
        /// keyed by id is used; any other answer becomes null through the cast and changes nothing.
        /// </summary>
        private const string GetLedStatus = "GetLEDStatus";

        private readonly FlowLayoutPanel ledList;
        private readonly Label lblOffline;
        private readonly Timer blinkTimer;
        /// <summary>
        /// One row per LED id. Rows are only ever added, so an id absent from a later update keeps
        /// the state it last showed.
        /// </summary>
        private readonly Dictionary<uint, LedRow> rows = new Dictionary<uint, LedRow>();
        private LEDsStatusUCPresenter presenter;
        /// <summary>
        /// Starts true so that lamps can light before any synchronization change has arrived.
        /// </summary>
        private bool synchronized = true;
        /// <summary>
        /// Counts timer ticks and is never reset; IsLit derives both blink phases from it.
        /// </summary>
        private int blinkTick;

        public LEDsUC()
        {
            lblOffline = new Label { Name = "lblOffline", Dock = DockStyle.Top, Height = 24, Text = "The drive is not synchronized.", ForeColor = Color.DarkRed, Visible = false };
            ledList = new FlowLayoutPanel { Name = "ledList", Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
            Controls.Add(ledList);
            // Added after the fill-docked list, so it is docked first and the list fills only the
            // space below it.
            Controls.Add(lblOffline);
            // One tick every 250 ms. A quick blink toggles on every tick and a slow blink every
            // four ticks (see IsLit).
            blinkTimer = new Timer { Interval = 250 };
            blinkTimer.Tick += OnBlinkTick;
            Name = "LEDsUC";
            Size = new Size(420, 320);
        }

        public override HMIPresenter CreateHMIPresenter(string id)
        {
            // The presenter is created on the first call only. Later calls return that same
            // instance, whatever id they pass.
            if (presenter == null)
            {
                presenter = new LEDsStatusUCPresenter(id, this);
                SketchViewPresenter = presenter;
            }
            return presenter;
        }

        public override HMIPresenter GetHMIPresenter(string id)
        {
            return presenter;
        }

        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);
            if (presenter != null)
            {
                // A missing presenter or an answer of another type passes null, which UpdateLEDs
                // ignores.
                UpdateLEDs(presenter.SendGetInfoRequest(GetLedStatus) as Dictionary<uint, LED>);
            }
            // The timer runs only between BuildLayout and DestroyLayout, so blinking stops while
            // the page is torn down.
            blinkTimer.Start();
        }

        public override void DestroyLayout()
        {
            blinkTimer.Stop();
            base.DestroyLayout();
        }

        /// <summary>Greys the LEDs out while the drive is not synchronized.</summary>
        public void UpdateOnSynchronizeValueChange(bool isSynchronized)
        {
            if (InvokeRequired)
            {
                // BeginInvoke queues the call on the UI thread and returns at once, so the caller
                // does not wait for the repaint.
                BeginInvoke(new MethodInvoker(() => UpdateOnSynchronizeValueChange(isSynchronized)));
                return;
            }
            synchronized = isSynchronized;
            lblOffline.Visible = !isSynchronized;
            foreach (LedRow row in rows.Values)
            {
                // Only invalidates the lamps; PaintLamp reads the synchronized flag and draws
                // every lamp unlit while it is false.
                row.Lamp.Invalidate();
            }
        }

        /// <summary>Shows the given LEDs (added, or updated by id).</summary>
        public void UpdateLEDs(Dictionary<uint, LED> leds)
        {
            if (leds == null)
            {
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => UpdateLEDs(leds)));
                return;
            }
            List<uint> ids = new List<uint>(leds.Keys);
            // Ids are sorted so that new rows in one update are appended in ascending id order.
            // Rows from earlier updates keep their place, so a smaller id that first appears later
            // is added at the end.
            ids.Sort();
            foreach (uint id in ids)
            {
                LED led = leds[id];
                // A null entry is skipped, and an existing row for that id keeps its previous LED.
                if (led == null)
                {
                    continue;
                }
                LedRow row;
                if (!rows.TryGetValue(id, out row))
                {
                    // The new row wires its lamp's Paint event to this control's PaintLamp.
                    row = new LedRow(this);
                    rows[id] = row;
                    ledList.Controls.Add(row.Panel);
                }
                row.Led = led;
                row.Label.Text = string.Format("{0} ({1}, {2})", led.Description, led.Color, led.Status);
                row.Lamp.Invalidate();
            }
        }

        private void OnBlinkTick(object sender, EventArgs e)
        {
            blinkTick++;
            foreach (LedRow row in rows.Values)
            {
                // Only blinking lamps are repainted on each tick. Fixed lamps repaint only when
                // their LED or the synchronization state changes.
                if (row.Led != null && (row.Led.Status == LEDStatus.SlowBlink || row.Led.Status == LEDStatus.QuickBlink))
                {
                    row.Lamp.Invalidate();
                }
            }
        }

        private bool IsLit(LED led)
        {
            switch (led.Status)
            {
                case LEDStatus.FixedOn:
                    return true;
                case LEDStatus.SlowBlink:
                    // Slow blink: blinkTick / 4 changes every fourth tick. Ticks 1–3 are lit,
                    // ticks 4–7 are dark and ticks 8–11 are lit again, giving about one second on
                    // and one second off.
                    return (blinkTick / 4) % 2 == 0;
                case LEDStatus.QuickBlink:
                    // Quick blink: even ticks are lit and odd ticks are dark, giving 250 ms on and
                    // 250 ms off.
                    return blinkTick % 2 == 0;
                default:
                    // Any status other than on or blinking draws the lamp unlit.
                    return false;
            }
        }

        private static Color ToColor(LEDColor color)
        {
            switch (color)
            {
                case LEDColor.Green:
                    return Color.LimeGreen;
                case LEDColor.Yellow:
                    return Color.Gold;
                case LEDColor.Red:
                    return Color.Red;
                default:
                    // Colours without a mapping are drawn grey.
                    return Color.Gray;
            }
        }

        private void PaintLamp(LedRow row, PaintEventArgs e)
        {
            // Gainsboro is the unlit colour. It is also used for every lamp while the drive is not
            // synchronized, whatever the LED state.
            Color fill = Color.Gainsboro;
            if (row.Led != null && synchronized && IsLit(row.Led))
            {
                fill = ToColor(row.Led.Color);
            }
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            // For the 22 × 22 lamp this gives a 17 × 17 ellipse at (2, 2), which keeps the outline
            // pen inside the panel.
            Rectangle bounds = new Rectangle(2, 2, row.Lamp.Width - 5, row.Lamp.Height - 5);
            using (SolidBrush brush = new SolidBrush(fill))
            {
                e.Graphics.FillEllipse(brush, bounds);
            }
            e.Graphics.DrawEllipse(Pens.DimGray, bounds);
        }

        private sealed class LedRow
        {
            public LedRow(LEDsUC owner)
            {
                Panel = new Panel { Size = new Size(380, 26) };
                Lamp = new Panel { Location = new Point(4, 2), Size = new Size(22, 22) };
                Label = new Label { Location = new Point(34, 4), AutoSize = true };
                // The lambda captures this row, so each paint reads whatever LED the row holds at
                // that moment.
                Lamp.Paint += (sender, e) => owner.PaintLamp(this, e);
                Panel.Controls.Add(Lamp);
                Panel.Controls.Add(Label);
            }

            public Panel Panel { get; private set; }

            public Panel Lamp { get; private set; }

            public Label Label { get; private set; }

            public LED Led { get; set; }
        }
    }
}
