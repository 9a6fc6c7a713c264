/*
 * Builds a titled panel whose header bar stays visible while the body below it collapses to the
 * header height and expands back. Callers place content in an inner container through the add,
 * remove and clear methods, rather than in the panel's own Controls. When the handle is created,
 * the current height is recorded as the expanded height and the IsPanelCollapsed state is applied.
 * After that, each click on the expander icon flips the state and switches the height and icon. An
 * optional info row above the content shows a tooltip text on hover.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using HMIDeviceLibrary.Properties;


namespace HMIDeviceLibrary.Controls
{

    /// <summary>
    /// Collapsible panel
    /// </summary>
    public class GenericCollapsiblePanel : UserControl
    {

        /// <summary>
        /// The title bar color of the panel.
        /// </summary>
        [Description("Gets or sets the title bar color of the panel.")]
        [Browsable(true)]
        public Color HeaderColor
        {
            get { return this.headerColor; }
            // The header bar repaints with the new colour immediately, and the backing field keeps
            // the value for the getter.
            set { this.headerColor = value; this.headerPanle.BackColor = value; }
        }
        private Color headerColor = Color.FromArgb(50, 173, 60);

        /// <summary>
        /// The height of the title bar of the panel
        /// </summary>
        [Description("Gets or sets the height of the title bar of the panel.")]
        [Browsable(true)]
        public int HeaderHeight
        {
            get { return this.headerHeight; }
            // Resizes only the header bar. The collapsed height still comes from headerSize, which
            // is recorded once in the constructor.
            set { this.headerHeight = value; this.headerPanle.Height = value; }
        }
        private int headerHeight = 34;

        /// <summary>
        /// The title of the panel
        /// </summary>
        [Description("Gets or sets the title of the panel.")]
        [Browsable(true)]
        public string HerderText
        {
            get
            { return lblHeader.Text; }
            set
            { lblHeader.Text = value; }
        }

        /// <summary>
        /// The expander icon position (both collapsed and non-collapsed)
        /// </summary>
        [Description("Sets the expander icon position")]
        [Browsable(true)]
        public Point ExpanderIconPosition
        { set { this.pbExpanderIcon.Location = value; } }

        /// <summary>
        /// The icon to be shown as expanded
        /// </summary>
        [Description("Gets or sets the icon when the panel is not collapsed")]
        [Browsable(true)]
        public Image ExpandedImage { get; set; }

        /// <summary>
        /// The icon to be shown as collapsed
        /// </summary>
        [Description("Gets or sets the icon when the panel is collapsed")]
        [Browsable(true)]
        public Image CollapsedImage { get; set; }

        /// <summary>
        /// Visible if text is available for help control.
        /// </summary>
        [Description("Decides whether to show or hide Help label")]
        [Browsable(true)]
        public bool ShowHelpLink { set { lblHelp.Visible = value; } }

        /// <summary>
        /// To modify the help link text.
        /// </summary>
        [Description("Returns HelpLabel control")]
        [Browsable(true)]
        public Label HelpLabel { get { return lblHelp; } }

        /// <summary>
        /// Gets or sets the tool tip needs to be shown on info icon mouse hover
        /// </summary>
        [Description("Gets or sets the tool tip needs to be shown on info icon mouse hover")]
        [Browsable(true)]
        public string InformationToBeShown { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the tool tip duration needs to be shown on info icon mouse hover
        /// </summary>
        [Description("Gets or sets the tool tip duration needs to be shown on info icon mouse hover")]
        [Browsable(true)]
        public int ToolTipDurationInMs { get; set; } = 5000;

        /// <summary>
        /// Gets or sets the panel's collapsed state
        /// </summary>
        [Description("Gets or sets the panel's collapsed state")]
        [Browsable(true)]
        public bool IsPanelCollapsed { get; set; }

        /// <summary>
        /// Expanded height, recorded in OnHandleCreated and restored whenever the panel expands.
        /// </summary>
        int originalSize;
        /// <summary>
        /// Header bar height right after InitializeComponent, 34 pixels. It is used as the
        /// collapsed height of the whole control.
        /// </summary>
        readonly int headerSize;
        /// <summary>
        /// Height given to the info row when it is shown; the content area loses the same amount.
        /// </summary>
        const int informationPnlHeight = 30;

        private System.ComponentModel.IContainer components;
        private Panel panel1;
        private Panel headerPanle;
        private Label lblHelp;
        private PictureBox pbExpanderIcon;
        private Label lblHeader;
        private Panel containerPanel;
        private Panel panel3;
        private Panel PanelInformation;
        private PictureBox pbInfoIcon;
        private TableLayoutPanel tableLayoutPanel1;

        public GenericCollapsiblePanel()
        {
            InitializeComponent();
            this.headerSize = this.headerPanle.Height;
            // Apply the initial HeaderColor and HeaderHeight; later changes are applied by the setters.
            this.headerPanle.BackColor = this.HeaderColor;
            this.headerPanle.Height = this.HeaderHeight;
        }

        /// <summary>
        /// To add content to colllapsible panel's container
        /// </summary>
        [Description("Add your content to collapsible panel's conteiner")]
        [Browsable(true)]
        public void AddControlToCollapsibleContainer(Control ctrl)
        {
            // Content goes into containerPanel, in the table's second row below the header. When
            // the control shrinks to the header height, that content falls outside its bounds and
            // is not seen.
            this.containerPanel.Controls.Add(ctrl);
        }


        /// <summary>
        /// To clear all controls in collapsible panel's container
        /// </summary>
        [Description("Clear all controls from collapsible panel's conteiner")]
        [Browsable(true)]
        public void ClearAllControls()
        {
            this.containerPanel.Controls.Clear();
        }


        /// <summary>
        /// To remove a specific control in collapsible panel's container
        /// </summary>
        [Description("Remove a specific control from collapsible panel's conteiner if present")]
        [Browsable(true)]
        public void RemoveSpecificControl(Control ctrl)
        {
            // A control that is not in the container is ignored rather than passed to Remove.
            if (this.containerPanel.Controls.Contains(ctrl))
            {
                this.containerPanel.Controls.Remove(ctrl);
            }
        }

        /// <summary>
        /// Method to show information icon with tool tip
        /// </summary>
        [Description("Info icon will be shown")]
        [Browsable(true)]
        public void ShowInformationPanel()
        {
            this.PanelInformation.Visible = true;
            // The info row gets 30 pixels in the auto-sized first table row, and the content panel
            // shrinks by the same amount. Each call subtracts another 30; for example, 342 becomes
            // 312 on the first call.
            this.PanelInformation.Height = informationPnlHeight;
            this.containerPanel.Height -= informationPnlHeight;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            // Skipped in the designer and for a control with no parent, so only a placed runtime
            // control records its expanded height.
            if (!this.DesignMode && this.Parent != null)
            {
                // The height at handle creation becomes the expanded height, even if
                // IsPanelCollapsed is already true.
                this.originalSize = this.Height;

                if (this.IsPanelCollapsed)
                {
                    this.pbExpanderIcon.Image = this.CollapsedImage;
                    // Starting collapsed shows only the header bar and the collapsed icon.
                    this.Height = this.headerSize;
                }
                else
                {
                    this.pbExpanderIcon.Image = this.ExpandedImage;
                    this.Height = this.originalSize;
                }
            }
        }

        /// <summary>
        /// Toggles the expanded/collapsed state on expander icon click event of the collapsible panel.
        /// </summary>
        private void pbExpanderIcon_Click(object sender, EventArgs e)
        {
            // The state flips first, so the branch below applies the new state. Invalidate then
            // repaints with the swapped icon.
            this.IsPanelCollapsed = !this.IsPanelCollapsed;

            if (this.IsPanelCollapsed)
            {
                this.pbExpanderIcon.Image = this.CollapsedImage;
                this.Height = this.headerSize;
            }
            else
            {
                this.pbExpanderIcon.Image = this.ExpandedImage;
                this.Height = this.originalSize;
            }

            this.Invalidate();
        }

        /// <summary>
        /// On mouse hover of Info icon, the message configured will be shown as tool tip.
        /// </summary>       
        private void PbInfoIconMouseHover(object sender, EventArgs e)
        {
            ToolTip tooltipManager = new ToolTip();
            // AutoPopDelay sets how long the tip stays up, 5000 ms by default.
            tooltipManager.AutoPopDelay = this.ToolTipDurationInMs;
            // Attaches the configured text to the info icon, so the tip appears while the pointer
            // rests there.
            tooltipManager.SetToolTip(this.pbInfoIcon, this.InformationToBeShown);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The header bar holds the title on the left and panel3, docked right, with the help label
        /// and expander icon. Below it at y 34, a one-column table holds PanelInformation in its
        /// auto-sized first row and containerPanel in its second row. PanelInformation starts
        /// hidden and 1 pixel tall. containerPanel fills the remaining 100 percent of the table.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.headerPanle = new Panel();
            this.lblHeader = new Label();
            this.panel3 = new Panel();
            this.lblHelp = new Label();
            this.pbExpanderIcon = new PictureBox();
            this.containerPanel = new Panel();
            this.PanelInformation = new Panel();
            this.pbInfoIcon = new PictureBox();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.headerPanle.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbExpanderIcon)).BeginInit();
            this.PanelInformation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbInfoIcon)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(200, 100);
            this.panel1.TabIndex = 0;
            // 
            // headerPanle
            // 
            this.headerPanle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.headerPanle.BackColor = Color.FromArgb(50, 173, 60);
            this.headerPanle.Controls.Add(this.lblHeader);
            this.headerPanle.Controls.Add(this.panel3);
            this.headerPanle.Location = new Point(0, 0);
            this.headerPanle.Name = "headerPanle";
            this.headerPanle.Size = new Size(980, 34);
            this.headerPanle.TabIndex = 0;
            // 
            // lblHeader
            // 
            this.lblHeader.AutoSize = true;
            this.lblHeader.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = Color.White;
            this.lblHeader.Location = new Point(13, 11);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new Size(0, 15);
            this.lblHeader.TabIndex = 1;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lblHelp);
            this.panel3.Controls.Add(this.pbExpanderIcon);
            this.panel3.Dock = DockStyle.Right;
            this.panel3.Location = new Point(890, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(90, 34);
            this.panel3.TabIndex = 2;
            // 
            // lblHelp
            // 
            this.lblHelp.AutoSize = true;
            this.lblHelp.Cursor = Cursors.Hand;
            this.lblHelp.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblHelp.ForeColor = Color.WhiteSmoke;
            this.lblHelp.Location = new Point(35, 10);
            this.lblHelp.Name = "lblHelp";
            this.lblHelp.Size = new Size(38, 15);
            this.lblHelp.TabIndex = 0;
            this.lblHelp.Text = "| Help";
            // 
            // pbExpanderIcon
            // 
            this.pbExpanderIcon.Image = Resources.DownArrow_New;
            this.pbExpanderIcon.Location = new Point(3, 9);
            this.pbExpanderIcon.Name = "pbExpanderIcon";
            this.pbExpanderIcon.Size = new Size(20, 19);
            this.pbExpanderIcon.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pbExpanderIcon.TabIndex = 0;
            this.pbExpanderIcon.TabStop = false;
            this.pbExpanderIcon.Click += new EventHandler(this.pbExpanderIcon_Click);
            // 
            // containerPanel
            // 
            this.containerPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.containerPanel.BackColor = Color.White;
            this.containerPanel.Location = new Point(0, 1);
            this.containerPanel.Margin = new Padding(0);
            this.containerPanel.Name = "containerPanel";
            this.containerPanel.Size = new Size(981, 342);
            this.containerPanel.TabIndex = 1;
            // 
            // PanelInformation
            // 
            this.PanelInformation.BackColor = Color.White;
            this.PanelInformation.Controls.Add(this.pbInfoIcon);
            this.PanelInformation.Dock = DockStyle.Right;
            this.PanelInformation.Location = new Point(928, 0);
            this.PanelInformation.Margin = new Padding(3, 0, 3, 0);
            this.PanelInformation.Name = "PanelInformation";
            this.PanelInformation.Size = new Size(50, 1);
            this.PanelInformation.TabIndex = 0;
            this.PanelInformation.Visible = false;
            // 
            // pbInfoIcon
            // 
            this.pbInfoIcon.Image = Resources.Info_Blue;
            this.pbInfoIcon.Location = new Point(5, 3);
            this.pbInfoIcon.Margin = new Padding(0);
            this.pbInfoIcon.Name = "pbInfoIcon";
            this.pbInfoIcon.Size = new Size(25, 25);
            this.pbInfoIcon.SizeMode = PictureBoxSizeMode.Zoom;
            this.pbInfoIcon.TabIndex = 0;
            this.pbInfoIcon.TabStop = false;
            this.pbInfoIcon.MouseHover += new EventHandler(this.PbInfoIconMouseHover);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tableLayoutPanel1.BackColor = Color.White;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.containerPanel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.PanelInformation, 0, 0);
            this.tableLayoutPanel1.Location = new Point(0, 34);
            this.tableLayoutPanel1.Margin = new Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new Size(981, 343);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // GenericCollapsiblePanel
            // 
            this.BackColor = Color.Transparent;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.headerPanle);
            this.Name = "GenericCollapsiblePanel";
            this.Size = new Size(981, 378);
            this.headerPanle.ResumeLayout(false);
            this.headerPanle.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbExpanderIcon)).EndInit();
            this.PanelInformation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbInfoIcon)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
