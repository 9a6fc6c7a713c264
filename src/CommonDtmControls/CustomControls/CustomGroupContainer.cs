using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace CommonDtmControls.CustomControls
{
    public class CustomGroupContainer : Panel
    {
        private IContainer components;
        private Label label1;

        /// <summary>
        /// Starts empty, so the bar shows no caption until LabelText is set and the panel repaints.
        /// </summary>
        private string _labelName = string.Empty;
        Color _labelBackColor = Color.FromArgb(61, 205, 88);
        Color _labelForeColor = Color.White;

        /// <summary>
        /// Constructor for CustomGroupContainer.
        /// </summary>
        public CustomGroupContainer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets the height of the label.
        /// </summary>
        public int LabelHeight
        {
            get { return label1.Height;}
        }

        /// <summary>
        /// Sets the displayed text on the label.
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
            }
        }

        /// <summary>
        /// Sets the BackColor of the label.
        /// </summary>
        public Color LabelTextBackColor
        {
            get
            {
                return _labelBackColor;
            }
            set
            {
                _labelBackColor = value;
            }
        }

        /// <summary>
        /// Sets the text color of the label.
        /// </summary>
        public Color LabelTextForeColor
        {
            get
            {
                return _labelForeColor;
            }
            set
            {
                _labelForeColor = value;
            }
        }

        /// <summary>
        /// Overrides the panel's OnPaint for custom painting of the panel's border.
        /// </summary>
        /// <param name="pe"></param>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
        {                        
            base.OnPaint(pe);

            //Steal the path created from StrokeRoundRectanlge
            //and create an region out of it, to exclude the points
            //inside the path from dispaying any painting on it.
            //The purpose of this is to turn the
            //background of the panel to a transparent one
            //so that any objects under it would be displayed.
            const int penWidth = 2;
            // The border path spans the whole client area, so it is rebuilt on every paint and
            // follows any resize; penWidth is the value handed to GetRoundedEdge, while the pen
            // below is 2.5.
            var con = new Rectangle(0, 0, Width, Height);
            GraphicsPath gp = CommonCurvedFunctionClass.GetRoundedEdge(con, penWidth);
            // Clipping the control to the rounded path hides the square corners, so whatever lies
            // beneath the panel shows through there.
            Region = new Region(gp);

            using (Pen p = new Pen(Color.FromArgb(203, 203, 203), 2.5f))
            {
                // Inset keeps the 2.5 pixel stroke inside the path, so the clipping region does
                // not cut off its outer half.
                p.Alignment = PenAlignment.Inset;
                SolidBrush solidBrush = new SolidBrush(Color.White);
                pe.Graphics.DrawPath(p, gp);
                //For some reason, when using the path to fill the region,
                //it displays a weird straight line, so using a variable 
                //containing the necissary points does not paint the weird line.
                Region r = new Region(new RectangleF(1, 1, Width - 2, Height - 2));
                // The fill starts one pixel in on each side, e.g. 1 to Width - 1, so it overdraws
                // the inner part of the border stroke but not its outermost pixel.
                pe.Graphics.FillRegion(solidBrush, r);

                /**** #region Label ****/
                //Fill the background of the text-holding label with
                //a shade of green. Put this in the OnPaint event
                //so that it would be overxdrawn by the OnPaint event.
                //Create the label through code to allow
                //custom modification of the control
                //when called by form for setting preferences
                //for label name and color.
                label1.AutoSize = false;
                // The label is styled here rather than in InitializeComponent, so changes to
                // LabelText and the two colours appear only on the next paint; the setters do not
                // invalidate.
                label1.BackColor = this.LabelTextBackColor;
                label1.Font = new Font("Arial", 9, FontStyle.Bold);
                label1.Padding = new Padding(0, 5, 0, 3);                
                label1.ForeColor = this.LabelTextForeColor;
                // Docking to the top makes the label span the full width, and with AutoSize off
                // its height stays as set, 27 from InitializeComponent, which LabelHeight returns.
                label1.Dock = DockStyle.Top;      
                //create text for display on the label.
                label1.Text = this.LabelText;
                // This runs on every paint; adding a control that is already in the collection
                // does not add it a second time.
                this.Controls.Add(label1);
                /**** #endregion ****/               
            }
        }

        /// <summary>
        /// Overrides the OnPaintBackground method to take over default
        /// painting of the panel's background.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            //no code here!
            //the OnPaint event will take over painting.
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.label1 = new Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(100, 27);
            this.label1.TabIndex = 0;
            this.label1.Text = "label1";
            this.ResumeLayout(false);
        }
    }
}
