/*
 * Builds a collapsible panel from a horizontal SplitContainer: the top pane holds a header label
 * and a clickable arrow label, and the bottom pane is the body. OnPaint lays out and attaches
 * these children from the public properties every time it runs. Clicking the arrow only raises
 * OnExpandCollapseClicked. The toggle itself happens when OnClicked is called, which hides or
 * shows the bottom pane, resizes the control and swaps the arrow. The arrow label's Tag, "UpArrow"
 * or "DownArrow", records the current state and decides which way the next toggle goes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using HMIDeviceLibrary.Properties;

namespace HMIDeviceLibrary.Controls
{
    public class CustomCollapsablePanel : Panel
    {
        /// <summary>
        /// This delegate is used for expand collapse panel
        /// </summary>
        /// <param name="sender"></param>
        public delegate void ExpandCollapseOptionClickedEventHandler(object sender, EventArgs e);
        
        private Label lblHeaderName = new Label();
        private Label lblPicExpandCollapse = new Label();
        SplitContainer spContainer = new SplitContainer();
        private int originalHeight;
        private System.ComponentModel.IContainer components;

        public CustomCollapsablePanel()
        {
            InitializeComponent();
            DoubleBuffered = true;
            // The panel starts expanded with the up arrow. OnPaint copies ImageToShow onto the
            // arrow label, so this value decides what is drawn.
            ImageToShow = Resources.UPArrow;
            // Captured once here and restored as the height when expanding. It holds the height
            // the control has during construction unless a caller sets it later.
            MainPanelHeight = this.Height;
        }

        #region "Properties"

        public string HeaderName { get; set; } = "Header Name";
        
        public Color HeaderBackColor { get; set; } = Color.White;

        public Color HeaderForeColor { get; set; } = Color.FromArgb(50, 173, 60);

        public Color PanelBackColor { get; set; } = Color.WhiteSmoke;

        public Font HeaderNameFontFamily { get; set; } = new Font("Arial", 9, FontStyle.Regular);

        public Bitmap ImageToShow { get; set; }

        public string LabelPicExpandCollapse
        {
            get  
            {
                // Returns null while the Tag is unset, which lasts until the first OnPaint stores
                // "UpArrow".
                return lblPicExpandCollapse?.Tag?.ToString();
            }
            set
            {
                lblPicExpandCollapse.Tag = value;
            }
        }
        
        public bool ExpandCollapse
        {
            get
            {
                // True means the body pane is collapsed and only the header pane shows.
                return spContainer.Panel2Collapsed;
            }
            set
            {
                spContainer.Panel2Collapsed = value;
            }
        }

        public FixedPanel FixedPane
        {
            get
            {
                return spContainer.FixedPanel;
            }
            set
            {
                // OnPaint resets FixedPanel to Panel1 on every paint, so a value set here lasts
                // only until the next repaint.
                spContainer.FixedPanel = value;
            }
        }

        /// <summary>
        /// Filled in by OnPaint from the header pane's height. It is the height the whole control
        /// shrinks to when collapsing.
        /// </summary>
        public int Panel1Height { get; set; }

        public int MainPanelHeight { get; set; }
        #endregion "Properties"

        #region "Event Handler"
        /// <summary>
        /// This event is used to raise external expand collapse button clicks.
        /// </summary>
        public event ExpandCollapseOptionClickedEventHandler OnExpandCollapseClicked;

        /// <summary>
        /// This event is used to get the main panel height and it requires for show hide functionality
        /// </summary>
        /// <param name="pe"></param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            spContainer.Orientation = Orientation.Horizontal;
            spContainer.Panel1.BackColor = this.HeaderBackColor;
            // In horizontal orientation this is the header pane's height measured from the top, 25
            // pixels.
            spContainer.SplitterDistance = 25;
            spContainer.FixedPanel = FixedPanel.Panel1;
            spContainer.IsSplitterFixed = true;
            spContainer.Panel2MinSize = 0;
            spContainer.SplitterWidth = 3;
            spContainer.Panel2.BackColor = this.PanelBackColor;
            spContainer.Panel1.BackColor = lblHeaderName.BackColor = lblPicExpandCollapse.BackColor = HeaderBackColor;

            lblHeaderName.Dock = DockStyle.Left;
            lblHeaderName.Padding = new Padding(2, 7, 0, 3);
            lblHeaderName.AutoSize = true;
            lblHeaderName.Text = this.HeaderName;
            lblHeaderName.Font = this.HeaderNameFontFamily;
            lblHeaderName.ForeColor = this.HeaderForeColor;

            lblPicExpandCollapse.Dock = DockStyle.Right;
            lblPicExpandCollapse.Padding = new Padding(2, 7, 0, 3);
            lblPicExpandCollapse.Image = ImageToShow;
            lblPicExpandCollapse.Size = new Size(31, 23);
            // Seeds the state only on the first paint. Later paints must not overwrite a tag that
            // ExpandCollapseClicked has already flipped.
            if (lblPicExpandCollapse.Tag == null)
                lblPicExpandCollapse.Tag = "UpArrow";

            spContainer.Dock = DockStyle.Fill;
            // Read after SplitterDistance is set, so the collapse height matches the header pane.
            this.Panel1Height = spContainer.Panel1.Height;
            spContainer.Panel1.Controls.Add(lblHeaderName);
            spContainer.Panel1.Controls.Add(lblPicExpandCollapse);
            this.Controls.Add(spContainer);
            // OnPaint runs repeatedly, so the handler is removed before it is added. This keeps
            // exactly one subscription, and each click raises the event once.
            lblPicExpandCollapse.Click -= new EventHandler(this.OnOptionClicked);
            lblPicExpandCollapse.Click += new EventHandler(this.OnOptionClicked);
        }

        private void OnOptionClicked(object sender, EventArgs e)
        {
            // Raises the event with this panel as sender, not the label that was clicked.
            if (this.OnExpandCollapseClicked != null)
                this.OnExpandCollapseClicked(this, e);
        }
        #endregion

        /// <summary>
        /// This function is used to expand and collapse the panel.
        /// </summary>
        private void ExpandCollapseClicked(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                // BeginInvoke queues the call onto the UI thread and returns at once. The
                // re-entered call then passes the InvokeRequired check.
                this.BeginInvoke((MethodInvoker)delegate()
                {
                    ExpandCollapseClicked(sender, e);
                });
                return;
            }

            // OnClicked always passes this, so cp is this same panel.
            CustomCollapsablePanel cp = sender as CustomCollapsablePanel;

            if (cp != null)
            {
                // Needs the Tag already set by OnPaint. The tag names the arrow currently shown,
                // so "UpArrow" means the panel is expanded and this call collapses it.
                if (cp.LabelPicExpandCollapse.Equals("UpArrow"))
                {
                    cp.ExpandCollapse = true;
                    // Shrinks the control to the header pane height recorded during paint.
                    cp.Height = cp.Panel1Height;                   
                    cp.LabelPicExpandCollapse = "DownArrow";
                    // ImageToShow is updated too because the next OnPaint copies it onto the
                    // label. Without this, the repaint would restore the old arrow.
                    lblPicExpandCollapse.Image = cp.ImageToShow = Resources.DownArrow;                  
                }
                else if (cp.LabelPicExpandCollapse.Equals("DownArrow"))
                {
                    cp.ExpandCollapse = false;
                    // Restores the height captured in the constructor, or whatever a caller has
                    // since assigned to MainPanelHeight.
                    cp.Height = this.MainPanelHeight;
                    cp.LabelPicExpandCollapse = "UpArrow";
                    lblPicExpandCollapse.Image = cp.ImageToShow = Resources.UPArrow;                   
                }
            }
        }

        /// <summary>
        /// External Triggering
        /// </summary>
        /// <param name="sender"></param>
        public virtual void OnClicked(object sender)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke((MethodInvoker)delegate()
                {
                    OnClicked(sender);
                });
                return;
            }

            // Runs the toggle with this panel as sender, so the cast in ExpandCollapseClicked
            // succeeds.
            ExpandCollapseClicked(this, EventArgs.Empty);           
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }
    }
}
