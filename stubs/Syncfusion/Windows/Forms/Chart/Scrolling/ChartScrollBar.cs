// Stand-in for the missing third-party chart library: ChartScrollBar (a scroll bar with a zoom-reset button that pans a zoomed axis).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Chart.Scrolling
{
    [ToolboxItem(false)]
    public abstract class ChartScrollBar : Control
    {
        protected ScrollBar m_scrollBar;
        protected Button m_zoomButton;
        private bool silent;

        protected ChartScrollBar()
        {
            m_zoomButton = new Button();
            m_zoomButton.Size = new Size(17, 17);
            m_zoomButton.Text = "-";
            m_zoomButton.FlatStyle = FlatStyle.Flat;
            m_zoomButton.Click += ZoomButton_Click;
            m_scrollBar = CreateScrollBar() ?? new HScrollBar();
            m_scrollBar.Minimum = 0;
            m_scrollBar.Maximum = ChartAxis.ScrollResolution;
            m_scrollBar.ValueChanged += ScrollBar_ValueChanged;
            Controls.Add(m_zoomButton);
            Controls.Add(m_scrollBar);
            ShouldPosition = true;
            Dimension = 17;
        }

        public event ChartScrollBarValueChangedEventHandler ValueChanged;

        public event ChartScrollBarZoomButtonClickedEventHandler ZoomButtonClicked;

        /// <summary>The axis whose zoom this bar follows.</summary>
        public ChartAxis ChartAxis { get; set; }

        /// <summary>The chart area the bar is placed along.</summary>
        public ChartArea ChartArea { get; set; }

        /// <summary>Thickness of the bar in pixels.</summary>
        public int Dimension { get; set; }

        /// <summary>Whether ResetScrollBar places the bar itself.</summary>
        public bool ShouldPosition { get; set; }

        public int Minimum
        {
            get { return m_scrollBar.Minimum; }
            set { m_scrollBar.Minimum = value; }
        }

        public int Maximum
        {
            get { return m_scrollBar.Maximum; }
            set { m_scrollBar.Maximum = Math.Max(value, m_scrollBar.Minimum); }
        }

        public int LargeChange
        {
            get { return m_scrollBar.LargeChange; }
            set { m_scrollBar.LargeChange = Math.Max(0, value); }
        }

        public int SmallChange
        {
            get { return m_scrollBar.SmallChange; }
            set { m_scrollBar.SmallChange = Math.Max(0, value); }
        }

        public int Value
        {
            get { return m_scrollBar.Value; }
            set { m_scrollBar.Value = Math.Max(m_scrollBar.Minimum, Math.Min(m_scrollBar.Maximum, value)); }
        }

        /// <summary>Creates the hosted Windows Forms scroll bar (horizontal or vertical).</summary>
        protected abstract ScrollBar CreateScrollBar();

        /// <summary>Places the zoom button and the scroll bar inside the client area.</summary>
        protected abstract void OnLayout();

        /// <summary>Places the bar along its axis.</summary>
        public virtual void ResetScrollBar()
        {
        }

        protected void SetPosition(Rectangle bounds)
        {
            Bounds = bounds;
            OnLayout();
        }

        internal void SetValueSilently(int value)
        {
            silent = true;
            try
            {
                Value = value;
            }
            finally
            {
                silent = false;
            }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            OnLayout();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            OnLayout();
        }

        private void ScrollBar_ValueChanged(object sender, EventArgs e)
        {
            if (silent)
            {
                return;
            }
            ChartScrollBarValueChangedEventHandler handler = ValueChanged;
            if (handler != null)
            {
                handler(this, new ChartScrollBarValueChangedEventArgs(m_scrollBar.Value));
            }
        }

        private void ZoomButton_Click(object sender, EventArgs e)
        {
            ChartScrollBarZoomButtonClickedEventHandler handler = ZoomButtonClicked;
            if (handler != null)
            {
                handler(this, new ChartScrollBarZoomButtonClickedEventArgs());
            }
        }
    }
}
