/*
 * Panel with a coloured header strip and an arrow image at its right end. Clicking the arrow
 * either shrinks the panel to the header's height or restores the height it had when its window
 * handle was created. The designer code creates the arrow before the constructor calls AddHeader,
 * which needs the arrow's height to size the label. A Collapse value set before the handle exists
 * picks the starting state; after that, only the click changes the height.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CommonDtmControls.Properties;

namespace CommonDtmControls.CustomControls
{
    public partial class CustomCollapseGroupContainer : Panel
    {
        #region User Defined Property

        private string _labelName = string.Empty;
        /// <summary>
        /// The setters write straight to headerLabel, which exists once the constructor has run, so
        /// header text and colours follow property changes at once.
        /// </summary>
        public string LabelText
        {
            get
            {
                return _labelName;
            }
            set
            {
                _labelName = value;
                this.headerLabel.Text = value;
            }
        }

        private Color _labelBackColor = Color.FromArgb(61, 205, 88);    
        public Color LabelTextBackColor
        {
            get
            {
                return _labelBackColor;
            }
            set
            {
                _labelBackColor = value;
                this.headerLabel.BackColor = value;
            }
        }

        private Color _labelForeColor = Color.White;
        public Color LabelTextForeColor
        {
            get
            {
                return _labelForeColor;
            }
            set
            {
                _labelForeColor = value;
                this.headerLabel.ForeColor = value;
            }
        }
     
        /// <summary>
        /// With the 24 px arrow this gives 26, the same height AddHeader gives the label, so a
        /// collapsed panel shows only the header row.
        /// </summary>
        public int HeaderHeight
        {
            get
            {
                return this.picCollapse.Height + 2;
            }
        }

        private int originalSize;
        private bool _collapse = false;
        public bool Collapse
        {
            get
            {
                return _collapse;
            }
            set
            {
                _collapse = value;
            }
        }

        #endregion

        #region Constructor

        public CustomCollapseGroupContainer()
        {
            InitializeComponent();
            AddHeader();
        }  

        #endregion      

        #region Over ridden event
      
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);           
            // Skipped in the designer and while the panel has no parent. originalSize records the
            // height that expanding will restore.
            if (!DesignMode && Parent != null)
            {
                originalSize = this.Height;
                // Keeps the 24 px arrow 6 px from the right edge: at width 263 it sits at x 233.
                this.picCollapse.Location = new Point(this.Width - 30, 0);
                if (_collapse)
                {
                    this.picCollapse.Image = Resources.UPArrow;
                    this.Height = this.HeaderHeight;
                }
                else
                {
                    this.picCollapse.Image = Resources.DownArrow;
                    this.Height = originalSize;
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, Color.FromArgb(203, 203, 203), ButtonBorderStyle.Solid);
        }

        #endregion

        #region Control Event
      
        private void picCollapse_Click(object sender, EventArgs e)
        {
            _collapse = !_collapse;
            if (_collapse)
            {
                this.picCollapse.Image = Resources.UPArrow;
                this.Height = this.HeaderHeight;
            }
            else
            {
                this.picCollapse.Image = Resources.DownArrow;
                // Expanding returns to originalSize, the height captured in OnHandleCreated, not
                // the height the panel had just before collapsing.
                this.Height = originalSize;
            }
            // Repaints so the border from OnPaint is redrawn around the new client rectangle.
            this.Invalidate();
        }

        #endregion

        #region Private Properties

        private Label headerLabel;    
        private void AddHeader()
        {
            headerLabel = new Label()
            {
                AutoSize = false,
                BackColor = LabelTextBackColor,
                Font = new System.Drawing.Font("Arial", 9F, FontStyle.Bold),             
                Padding = new System.Windows.Forms.Padding(0, 5, 0, 3),
                ForeColor = LabelTextForeColor,
                Text = LabelText,
                Height = this.picCollapse.Height + 2,
                Width = this.Width,
                Dock = DockStyle.Top
            };
            // The label is added after the arrow, so the arrow stays above the docked label in
            // z-order and remains visible and clickable.
            this.Controls.Add(headerLabel);
            this.BackColor = Color.White;
        }

        /// <summary>
        /// Runs on every resize, including collapse and expand, to keep the arrow pinned to the
        /// right edge.
        /// </summary>
        private void CustomCollapseGroupContainer_SizeChanged(object sender, EventArgs e)
        {
            headerLabel.Width = this.Width;
            this.picCollapse.Location = new Point(this.Width - 30, 0);
        }

        #endregion
    }
}
