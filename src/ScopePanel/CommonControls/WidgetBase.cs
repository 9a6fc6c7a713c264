/*
 * A base user control for panel widgets: a header with a title, an icon and add, edit, delete,
 * help and collapse buttons above a body area, all inside a rounded border. Header clicks call the
 * virtual AddItem, EditItem, DeleteItem and CollapsePanel, which are empty here and can be
 * overridden. These calls share the actionInProgress guard, so a click that arrives during an
 * action is ignored. Setting IsVisible shows or hides the control and raises ControlOpenEvent or
 * ControlClosedEvent. The height is held at 25 pixels or more.
 */
using System;
using System.Windows.Forms;
using ScopeGUI.IView;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.ComponentModel;

namespace ScopePanel.CommonControls
{
    [ToolboxItem(false)]
    public class WidgetBase : UserControl, IWidgetBase
    {
        /// <summary>
        /// Each event starts with an empty delegate, so it can be raised without a null check even
        /// when nobody has subscribed.
        /// </summary>
        public event EventHandler<EventArgs> ControlClosedEvent = delegate { };
        public event EventHandler<EventArgs> ControlOpenEvent = delegate { };
        public event EventHandler<EventArgs> ShowHelpEvent = delegate { };
        public event EventHandler<EventArgs> ControlExpandEvent = delegate { };

        #region members
        /// <summary>
        /// Add, edit, delete and collapse share this one flag, so while any of them runs the others
        /// return at once. Help is not guarded.
        /// </summary>
        protected bool actionInProgress = false;
        private bool isVisible;
        private bool isExpanded;
        private Image widgetIcon;
        private Color color = Color.Gray;
        #endregion

        #region constructor
        public WidgetBase()
        {
            InitializeComponent();
            // isVisible starts false, so this assignment passes the change check and runs
            // ShowWidget, raising ControlOpenEvent during construction, before outside code can
            // subscribe.
            IsVisible = true;

        }
        #endregion

        [Browsable(true)]
        public Image WidgetIcon
        {
            get { return widgetIcon; }
            set 
            {
                widgetIcon = value;
                pbWidgetIcon.Image = widgetIcon; 
            }
        }

        #region methods

        public int MaxParametersAllowed
        {
            get;
            set;
        }

        public ScopePresenter HmiPresenter
        {
            get;
            set;
        }

        [Browsable(true)]
        public Color BorderColor
        {
            get { return color; }
            set
            { 
                color = value;
                // Triggers a repaint so OnPaint redraws the border in the new color.
                Invalidate(Bounds);
            }
        }

        public bool IsDirectMode
        {
            get;
            set;
        }

        public bool AllowModification
        {
            get;
            set;
        }
        
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (DesignMode)
                return;

            // The border uses a 5-pixel radius and stops one pixel short of the width and height,
            // so the right and bottom edges land on the last visible pixel.
            DrawRoundRect(e.Graphics, new Pen(color, 1f), 0f, 0f, Width - 1f, Height - 1f, 5f);
        }

        // The rectangle drawing function.
        private void DrawRoundRect(Graphics g, Pen p, float x, float y, float width, float height, float radius)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            var gp = new GraphicsPath();

            // Each corner arc fits a square 2r wide. For a 100 by 40 box with r = 5, the top line
            // runs from x 5 to 90, and the top-right arc's square spans x 90 to 100, sweeping from
            // 270 to 360 degrees. GraphicsPath joins consecutive segments with straight lines.
            gp.AddLine(x + radius, y, x + width - (radius * 2), y);
            gp.AddArc(x + width - (radius * 2), y, radius * 2, radius * 2, 270, 90);
            gp.AddLine(x + width, y + radius, x + width, y + height - (radius * 2));
            gp.AddArc(x + width - (radius * 2), y + height - (radius * 2), radius * 2, radius * 2, 0, 90);
            gp.AddLine(x + width - (radius * 2), y + height, x + radius, y + height);
            gp.AddArc(x, y + height - (radius * 2), radius * 2, radius * 2, 90, 90);
            gp.AddLine(x, y + height - (radius * 2), x, y + radius);
            gp.AddArc(x, y, radius * 2, radius * 2, 180, 90);
            // Closing the figure joins the last arc back to the start of the first line.
            gp.CloseFigure();
            g.DrawPath(p, gp);
            // The path holds a GDI+ resource, so it is released once drawn.
            gp.Dispose();
        }

        private void BtnCloseWindow_Click(object sender, EventArgs e)
        {
            IsVisible = false;
        }

        private void ShowWidget()
        {
            Show();
            ControlOpenEvent(this, new EventArgs());
        }

        private void HideWidget()
        {
            Hide();
            ControlClosedEvent(this, new EventArgs());
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // Assigning Height here raises a further size change, which then passes this check.
            if (Height < 25)
            {
                Height = 25;
            }
        }

        public virtual void AddItem()
        {
        }

        public virtual void DeleteItem()
        {
        }

        public virtual void EditItem()
        {
        }

        public virtual void CollapsePanel()
        {
        }

        public virtual void SetAllowModification(bool allowModification)
        {
            AllowModification = allowModification;
        }
        #endregion

        #region property

        public string TitleText
        {
            set
            {
                lblTitleText.Text = value;
            }
            get
            {
                return lblTitleText.Text;
            }
        }

        public bool IsVisible
        {
            get
            {
                return isVisible;
            }
            set
            {
                // Assigning the current value again does nothing, so the open and close events
                // fire only when visibility actually changes.
                if (isVisible != value)
                {
                    isVisible = value;

                    if (isVisible)
                    {
                        ShowWidget();
                    }
                    else
                    {
                        HideWidget();
                    }
                }
            }
        }

        public bool IsExpanded
        {
            get
            {
                return isExpanded;
            }
            set
            {
                // This only stores the flag; nothing in this class reacts to it.
                if (isExpanded != value)
                {
                    isExpanded = value;
                }
            }
        }
        #endregion

        #region Action Events
        // Starts the add process
        private void BtnAdd_Click(object sender, EventArgs e)
        {
            if (actionInProgress)
            {
                return;
            }

            actionInProgress = true;
            AddItem();
            actionInProgress = false;
        }

        private void BtnEdit_Click(object sender, EventArgs e)
        {
            if (actionInProgress)
            {
                return;
            }

            actionInProgress = true;
            EditItem();
            actionInProgress = false;
        }

        private void BtnDelete_Click(object sender, EventArgs e)
        {
            if (actionInProgress)
            {
                return;
            }

            actionInProgress = true;
            DeleteItem();
            actionInProgress = false;
        }

        private void BtnHelp_Click(object sender, EventArgs e)
        {
            // The help button, not this control, is forwarded as the sender.
            ShowHelpEvent(sender, e);
        }

        private void dtnCollapse_Click(object sender, EventArgs e)
        {
            if (actionInProgress)
            {
                return;
            }

            actionInProgress = true;
            CollapsePanel();
            // ControlExpandEvent is raised after CollapsePanel returns, while the guard is still
            // set.
            ControlExpandEvent(sender, e);
            actionInProgress = false;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private IContainer components;
        protected Panel pnlButtonsContainer;
        protected Panel pnlWidgetSpecificControls;
        protected Panel pnlflpWorkspaceContainer;
        protected DBFlowLayout flpWorkspace;
        protected Syncfusion.Windows.Forms.Tools.GradientPanel pnlHeader;
        protected Label lblTitleText;
        protected Panel pnlParent;
        private PictureBox pbWidgetIcon;
        protected Button btnHelp;
        protected Button btnAdd;
        protected Button btnDelete;
        protected Button btnEdit;
        protected Button dtnCollapse;
        protected Panel pnlBody;
        protected Button btnblank;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WidgetBase));
            this.pnlHeader = new Syncfusion.Windows.Forms.Tools.GradientPanel();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.pbWidgetIcon = new System.Windows.Forms.PictureBox();
            this.btnDelete = new System.Windows.Forms.Button();
            this.lblTitleText = new System.Windows.Forms.Label();
            this.btnEdit = new System.Windows.Forms.Button();
            this.dtnCollapse = new System.Windows.Forms.Button();
            this.pnlWidgetSpecificControls = new System.Windows.Forms.Panel();
            this.pnlflpWorkspaceContainer = new System.Windows.Forms.Panel();
            this.flpWorkspace = new ScopePanel.CommonControls.DBFlowLayout();
            this.pnlButtonsContainer = new System.Windows.Forms.Panel();
            this.pnlParent = new System.Windows.Forms.Panel();
            this.pnlBody = new System.Windows.Forms.Panel();
            this.btnblank = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pnlHeader)).BeginInit();
            this.pnlHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbWidgetIcon)).BeginInit();
            this.pnlflpWorkspaceContainer.SuspendLayout();
            this.pnlParent.SuspendLayout();
            this.pnlBody.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            resources.ApplyResources(this.pnlHeader, "pnlHeader");
            this.pnlHeader.BackColor = System.Drawing.SystemColors.Control;
            this.pnlHeader.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.BackwardDiagonal, System.Drawing.Color.Gainsboro, System.Drawing.Color.Silver);
            this.pnlHeader.BorderColor = System.Drawing.Color.Black;
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.pnlHeader.Controls.Add(this.btnAdd);
            this.pnlHeader.Controls.Add(this.pbWidgetIcon);
            this.pnlHeader.Controls.Add(this.btnEdit);
            this.pnlHeader.Controls.Add(this.btnDelete);
            this.pnlHeader.Controls.Add(this.lblTitleText);
            this.pnlHeader.Controls.Add(this.btnHelp);
            this.pnlHeader.Controls.Add(this.btnblank);
            this.pnlHeader.Controls.Add(this.dtnCollapse);
            this.pnlHeader.Name = "pnlHeader";
            // 
            // btnHelp
            // 
            this.btnHelp.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.FlatAppearance.BorderSize = 0;
            this.btnHelp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btnHelp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btnHelp.ForeColor = System.Drawing.SystemColors.Window;
            this.btnHelp.Image = global::ScopePanel.Properties.Resources.Help1;
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.BtnHelp_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.FlatAppearance.BorderSize = 0;
            this.btnAdd.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btnAdd.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btnAdd.ForeColor = System.Drawing.Color.Transparent;
            this.btnAdd.Image = global::ScopePanel.Properties.Resources.Add1;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new System.EventHandler(this.BtnAdd_Click);
            // 
            // pbWidgetIcon
            // 
            this.pbWidgetIcon.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pbWidgetIcon, "pbWidgetIcon");
            this.pbWidgetIcon.Name = "pbWidgetIcon";
            this.pbWidgetIcon.TabStop = false;
            // 
            // btnDelete
            // 
            this.btnDelete.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.FlatAppearance.BorderSize = 0;
            this.btnDelete.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btnDelete.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btnDelete.ForeColor = System.Drawing.SystemColors.Window;
            this.btnDelete.Image = global::ScopePanel.Properties.Resources.Remove;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Click += new System.EventHandler(this.BtnDelete_Click);
            // 
            // lblTitleText
            // 
            resources.ApplyResources(this.lblTitleText, "lblTitleText");
            this.lblTitleText.BackColor = System.Drawing.Color.Transparent;
            this.lblTitleText.Name = "lblTitleText";
            // 
            // btnEdit
            // 
            this.btnEdit.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.FlatAppearance.BorderSize = 0;
            this.btnEdit.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btnEdit.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btnEdit.ForeColor = System.Drawing.SystemColors.Window;
            this.btnEdit.Image = global::ScopePanel.Properties.Resources.Modify1;
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.UseVisualStyleBackColor = false;
            this.btnEdit.Click += new System.EventHandler(this.BtnEdit_Click);
            // 
            // dtnCollapse
            // 
            this.dtnCollapse.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.dtnCollapse, "dtnCollapse");
            this.dtnCollapse.FlatAppearance.BorderSize = 0;
            this.dtnCollapse.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.dtnCollapse.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.dtnCollapse.ForeColor = System.Drawing.SystemColors.Window;
            this.dtnCollapse.Image = global::ScopePanel.Properties.Resources.Up;
            this.dtnCollapse.Name = "dtnCollapse";
            this.dtnCollapse.UseVisualStyleBackColor = false;
            this.dtnCollapse.Click += new System.EventHandler(this.dtnCollapse_Click);
            // 
            // pnlWidgetSpecificControls
            // 
            resources.ApplyResources(this.pnlWidgetSpecificControls, "pnlWidgetSpecificControls");
            this.pnlWidgetSpecificControls.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.pnlWidgetSpecificControls.Name = "pnlWidgetSpecificControls";
            // 
            // pnlflpWorkspaceContainer
            // 
            resources.ApplyResources(this.pnlflpWorkspaceContainer, "pnlflpWorkspaceContainer");
            this.pnlflpWorkspaceContainer.Controls.Add(this.flpWorkspace);
            this.pnlflpWorkspaceContainer.Name = "pnlflpWorkspaceContainer";
            // 
            // flpWorkspace
            // 
            resources.ApplyResources(this.flpWorkspace, "flpWorkspace");
            this.flpWorkspace.BackColor = System.Drawing.SystemColors.Window;
            this.flpWorkspace.Name = "flpWorkspace";
            // 
            // pnlButtonsContainer
            // 
            this.pnlButtonsContainer.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.pnlButtonsContainer, "pnlButtonsContainer");
            this.pnlButtonsContainer.Name = "pnlButtonsContainer";
            // 
            // pnlParent
            // 
            this.pnlParent.BackColor = System.Drawing.Color.White;
            this.pnlParent.Controls.Add(this.pnlBody);
            this.pnlParent.Controls.Add(this.pnlHeader);
            resources.ApplyResources(this.pnlParent, "pnlParent");
            this.pnlParent.Name = "pnlParent";
            // 
            // pnlBody
            // 
            resources.ApplyResources(this.pnlBody, "pnlBody");
            this.pnlBody.Controls.Add(this.pnlWidgetSpecificControls);
            this.pnlBody.Controls.Add(this.pnlflpWorkspaceContainer);
            this.pnlBody.Controls.Add(this.pnlButtonsContainer);
            this.pnlBody.Name = "pnlBody";
            // 
            // btnblank
            // 
            this.btnblank.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnblank, "btnblank");
            this.btnblank.FlatAppearance.BorderSize = 0;
            this.btnblank.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnblank.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnblank.ForeColor = System.Drawing.SystemColors.Window;
            this.btnblank.Name = "btnblank";
            this.btnblank.UseVisualStyleBackColor = false;
            // 
            // WidgetBase
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.pnlParent);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Name = "WidgetBase";
            ((System.ComponentModel.ISupportInitialize)(this.pnlHeader)).EndInit();
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbWidgetIcon)).EndInit();
            this.pnlflpWorkspaceContainer.ResumeLayout(false);
            this.pnlflpWorkspaceContainer.PerformLayout();
            this.pnlParent.ResumeLayout(false);
            this.pnlParent.PerformLayout();
            this.pnlBody.ResumeLayout(false);
            this.pnlBody.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
