using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using ArchitectureLayer.Architecture;
using ParametersManager.Valorizations.Attributes;
using Newtonsoft.Json;
using KernelInterfaces.Architecture;

namespace DeviceView.TabsPanel
{
    public class CustomTabControl : TabControl, IMessageFilter
    {
        #region ClassAttributes

        private IKernel kernel;
        private ToolStripMenuItem contextMenuItem;
        private Brush selectedTabTextColor;
        private Brush tabTextColor;
        private ToolStripItem toolStripItem;
        private const int WM_RBUTTONUP = 517;
        private int activeindex;
        private Boolean isCloseButtonSelected = false;
        private int tabCurveradius;
        private const string SAVE_REQUIRED = "<SaveRequest saveNow = \"true\"/>";
        private int SelectedIndexEx = 0;
        private Dictionary<string, List<object>> tabPageInfo = new Dictionary<string, List<object>>();
        private Point DragStartPosition = Point.Empty;
        private Font font = new Font("Arial", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
        private Font selectedTabFont = new Font("Arial", 14f, FontStyle.Bold, GraphicsUnit.Pixel);
        private Font disabledTabFont = new Font("Arial", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
        private Color tabBackColor = Color.White;
        private bool showTabCloser = true;
        private int tabHeaderGap = 5;
        private float tabBorderWidth = 1f;
        private float tabHeaderBorderWidth = 1f;
        private List<string> closableTabList = new List<string>();
        #endregion ClassAttributes

        #region Properties

        public IKernel Kernel
        {
            set
            {
                this.kernel = value;
            }
        }

        /// <summary>
        /// Property for maintaining the List of closed tab pages
        /// </summary>
        public ListOfStringsAttribute ClosedTabPageList { get; set; }

        /// <summary>
        /// Property which indicates if the mouse is over TabControl
        /// </summary>
        public Boolean IsMouseOver { get; set; }

        /// <summary>
        /// Property for maintaining user preference setting to which design to be choosen for rendering
        /// </summary>
        internal TabSettings TabSettings { get; set; }

        #region Designer Properties

        /// <summary>
        /// Property which indicates the colour of Border fro Tab Page
        /// </summary>
        public Color TabBorderColor { get; set; }
        /// <summary>
        /// property which indicates the colour for tab header background colour
        /// </summary>   
        [Browsable(true)]
        public Color TabHeaderBackGroundColor { get; set; } = Color.FromArgb(61, 205, 88);


        /// <summary>
        /// width for the tab border
        /// </summary>
        [Browsable(true)]
        public float TabBorderWidth
        {
            get { return this.tabBorderWidth; }
            set
            {
                // Widths that are not greater than 0 are ignored, and the previous value is kept.
                if (value > 0f)
                {
                    this.tabBorderWidth = value;
                }
            }
        }

        /// <summary>
        /// Property for setting header border widht
        /// </summary>
        [Browsable(true)]
        public float TabHeaderBorderWidth
        {
            get
            {
                return tabHeaderBorderWidth;
            }
            set
            {
                if (value > 0f)
                {
                    tabHeaderBorderWidth = value;
                }
            }
        }
        /// <summary>
        /// property for setting back ground colour for tab control
        /// </summary>
        public override Color BackColor
        {
            get
            {
                return this.TabBackColor;
            }
            set
            {
                // The value passed in is ignored, and the base colour is always set from
                // TabBackColor. To change the background, use TabBackColor.
                base.BackColor = this.TabBackColor;
            }
        }

        /// <summary>
        /// property for setting back ground colour for tab control
        /// </summary>
        [Browsable(true)]
        public Color TabBackColor
        {
            get
            {
                return tabBackColor;
            }
            set
            {
                tabBackColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// property for setting color for disbaled tab
        /// </summary>
        [Browsable(true)]
        public Color DisbaledTabColor { get; set; } = Color.FromArgb(61, 205, 88);

        /// <summary>
        /// property for setting font for disbaled tabs
        /// </summary>
        [Browsable(true)]
        public Font DisabledTabFont
        {
            get { return this.disabledTabFont; }
            set
            {
                if (value != null)
                {
                    disabledTabFont = value;
                }
                this.Refresh();
            }
        }

        /// <summary>
        /// property for setting text colour for disbaled tab
        /// </summary>
        [Browsable(true)]
        public Color DisbaledTabTextColor { get; set; } = Color.FromArgb(159, 160, 164);

        /// <summary>
        /// property for setting font for text in tab control
        /// </summary>
        [Browsable(true)]
        public override Font Font
        {
            get
            {
                return font;
            }
            set
            {
                this.font = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// property for setting font for selected tab text
        /// </summary>
        [Browsable(true)]
        public Font SelectedTabFont
        {
            get
            {
                return this.selectedTabFont;
            }
            set
            {
                if (value != null)
                {
                    this.selectedTabFont = value;
                }
                this.Refresh();
            }
        }

        /// <summary>
        /// property for setting colour for selected tab text
        /// </summary>
        [Browsable(true)]
        public Brush SelectedTabTextColor
        {
            get
            {
                // The brush is built from SelectedTabForeColor on first use and then kept. Setting
                // that colour later does not change the brush.
                if (selectedTabTextColor == null)
                {
                    this.selectedTabTextColor = new SolidBrush(SelectedTabForeColor);
                }
                return selectedTabTextColor;
            }
            set
            {
                if (value != null)
                {
                    selectedTabTextColor = value;
                }
                this.Refresh();
            }
        }

        public Color SelectedTabForeColor { get; set; }

        public Color SelectedTabBackColor { get; set; }

        public Color TabForeColor { get; set; }
        /// <summary>
        /// property for setting colour for tab text
        /// </summary>
        [Browsable(true)]
        public Brush TabTextColor
        {
            get
            {
                // The brush is built from TabForeColor on first use and then kept. Setting that
                // colour later does not change the brush.
                if (tabTextColor == null)
                {
                    this.tabTextColor = new SolidBrush(TabForeColor);
                }
                return tabTextColor;
            }
            set
            {
                if (value != null)
                {
                    tabTextColor = value;
                }
                this.Refresh();
            }
        }

        /// <summary>
        /// property for enabling/disabling tab closer
        /// </summary>
        [Browsable(true)]
        public Boolean ShowTabCloser
        {
            get
            {
                return showTabCloser;
            }
            set
            {
                this.showTabCloser = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// property for setting curve to tab header
        /// </summary>
        [Browsable(true)]
        public int TabHeaderCurve
        {
            get
            {
                return tabCurveradius;
            }
            set
            {
                tabCurveradius = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// property for setting tab header width
        /// </summary>
        [Browsable(true)]
        public int TabHeaderGap
        {
            get
            {
                return tabHeaderGap;
            }
            set
            {
                this.tabHeaderGap = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// property for getting mouse hover positioin of tab
        /// </summary>
        public Point MousePosition
        {
            get
            {
                Point point = this.PointToClient(Cursor.Position);
                // In right-to-left layout X is mirrored, so the strip test stays in the same
                // coordinates that the header rectangles use.
                if (this.RightToLeftLayout)
                {
                    point.X = this.Width - point.X;
                }
                return point;
            }
        }

        #endregion Designer Properties

        #endregion Properties

        public CustomTabControl()
        {
            this.TabSettings = new TabSettings();
            // The design is applied before the styles are set. The Font and other setters it calls
            // invalidate the control.
            GetTabSettings("V1");
            SetStyle(ControlStyles.UserPaint, true); //Handle the paint action to gain ultimate control over how the owner-drawn TabControl is displayed
            SetStyle(ControlStyles.SupportsTransparentBackColor, true); //Support for transparency.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true); //Double buffering scheme to reduce flicker.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true); //Ignores the Erase message (double-buffering approach)
            SetStyle(ControlStyles.ResizeRedraw, true); //Invalidates the control's surface when resized. Used to repaint the control.

            this.SizeMode = TabSizeMode.Fixed;
            this.AllowDrop = true;
            this.ContextMenuStrip = new ContextMenuStrip();
            Application.AddMessageFilter(this);
        }

        /// <summary>
        /// Constructor to initialise the design of instance
        /// </summary>
        /// <param name="tabDesignVersion"> denotes the version of design</param>
        public CustomTabControl(string tabDesignVersion)
        {
            this.TabSettings = new TabSettings();
            GetTabSettings(tabDesignVersion);
            SetStyle(ControlStyles.UserPaint, true); //Handle the paint action to gain ultimate control over how the owner-drawn TabControl is displayed
            SetStyle(ControlStyles.SupportsTransparentBackColor, true); //Support for transparency.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true); //Double buffering scheme to reduce flicker.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true); //Ignores the Erase message (double-buffering approach)
            SetStyle(ControlStyles.ResizeRedraw, true); //Invalidates the control's surface when resized. Used to repaint the control.

            this.SizeMode = TabSizeMode.Fixed;
            this.AllowDrop = true;
            this.ContextMenuStrip = new ContextMenuStrip();
            Application.AddMessageFilter(this);
        }

        /// <summary>
        /// Method which eecutes at the time of intilisation 
        /// </summary>
        /// <param name="tabDesignVersion"></param>
        private void GetTabSettings(string tabDesignVersion)
        {
            // Version 2(V2) Design for Tabs
            if (tabDesignVersion.Equals("V2", StringComparison.InvariantCultureIgnoreCase))
            {
                this.TabSettings.Design = "V2";
                this.TabSettings.BackColor = "#3DCD58";
                this.TabSettings.TabBackColor = "#3DCD58";
                this.TabSettings.TabBorderColor = "#3DCD58";
                this.TabSettings.TabForeColor = "#FFFFFF";
                this.TabSettings.TabPageBackColor = "#F7F7F7";
                this.TabSettings.TabPagePadding = new Padding(5, 10, 5, 0);
                this.TabSettings.TabFont = new Font("Arial", 14, FontStyle.Bold, GraphicsUnit.Pixel);
                this.TabSettings.SelectedTabFont = new Font("Arial", 14, FontStyle.Bold, GraphicsUnit.Pixel);
                this.TabSettings.SelectedTabForeColor = "#3DCD58";
                this.TabSettings.SelectedTabBackColor = "#ffffff";
                this.TabSettings.DisabledTabFont = new Font("Arial", 14, FontStyle.Bold, GraphicsUnit.Pixel);
                this.TabSettings.DisbaledTabForeColor = "#FFFFFF";
                this.TabSettings.DisbaledTabBackColor = "#3DCD58";
                this.TabSettings.TabBorderWidth = 9;
                this.TabSettings.TabHeaderBorderWidth = 5;
                this.TabSettings.TabHeaderCurve = 1;
                this.TabSettings.TabHeaderGap = 10;
            }
            // Version 1(V1) design for Tabs
            else
            {
                this.TabSettings.Design = "V1";
                this.TabSettings.BackColor = "#FFFFFF";
                this.TabSettings.TabBackColor = "#87d300";
                this.TabSettings.TabBorderColor = "#87d300";
                this.TabSettings.TabForeColor = "#FFFFFF";
                this.TabSettings.TabPageBackColor = "#F7F7F7";
                this.TabSettings.TabPagePadding = new Padding(5, 10, 5, 0);
                this.TabSettings.TabFont = new Font("Arial", 14, FontStyle.Bold, GraphicsUnit.Pixel);
                this.TabSettings.SelectedTabFont = new Font("Arial", 15, FontStyle.Bold, GraphicsUnit.Pixel);
                this.TabSettings.SelectedTabForeColor = "#4fa600";
                this.TabSettings.SelectedTabBackColor = "#ffffff";
                this.TabSettings.DisabledTabFont = new Font("Arial", 12, FontStyle.Bold, GraphicsUnit.Pixel);
                this.TabSettings.DisbaledTabForeColor = "#FFFFFF";
                this.TabSettings.DisbaledTabBackColor = "#3DCD58";
                this.TabSettings.TabBorderWidth = 1;
                this.TabSettings.TabHeaderBorderWidth = 0;
                this.TabSettings.TabHeaderCurve = 10;
                this.TabSettings.TabHeaderGap = 5;
            }

            this.TabBackColor = this.TabSettings.BackColor.HexToColor();
            this.TabHeaderBackGroundColor = this.TabSettings.TabBackColor.HexToColor();
            this.TabBorderColor = this.TabSettings.TabBorderColor.HexToColor();
            this.TabForeColor = this.TabSettings.TabForeColor.HexToColor();
            // The properties are applied in this order because the setters check their input.
            // Fonts that are null are ignored, and widths that are not greater than 0 are ignored.
            // As a result, V1's header border width of 0 leaves the default of 1 in place.
            this.Font = this.TabSettings.TabFont;
            this.SelectedTabFont = this.TabSettings.SelectedTabFont;
            this.SelectedTabForeColor = this.TabSettings.SelectedTabForeColor.HexToColor();
            this.SelectedTabBackColor = this.TabSettings.SelectedTabBackColor.HexToColor();
            this.DisabledTabFont = this.TabSettings.DisabledTabFont;
            this.DisbaledTabColor = this.TabSettings.DisbaledTabBackColor.HexToColor();
            this.DisbaledTabTextColor = this.TabSettings.DisbaledTabForeColor.HexToColor();
            this.TabBorderWidth = this.TabSettings.TabBorderWidth;
            this.TabHeaderBorderWidth = this.TabSettings.TabHeaderBorderWidth;
            this.TabHeaderGap = this.TabSettings.TabHeaderGap;
            this.TabHeaderCurve = this.TabSettings.TabHeaderCurve;
        }

        /// <summary>
        /// Adding information to tabPageInfo dictionary, keyed by the tab text
        /// </summary>
        /// <param name="id"> represents tab text</param>
        /// <param name="list"> list of strings to be added to dictionary</param>
        public void AddTabPageInfo(string id, List<object> list)
        {
            // Entries are keyed by tab text and the first entry for a text wins; a later call with
            // the same text is ignored, including its flag at index 8.
            if (tabPageInfo != null && !tabPageInfo.ContainsKey(id))
            {
                tabPageInfo.Add(id, list);
                // Index 8 of the info list is read as a bool; when it is false the tab text is
                // added to closableTabList, and every tab in that list is drawn and handled
                // without a close mark. So despite its name, closableTabList holds the tabs that
                // cannot be closed. The list must hold at least nine entries or this cast throws.
                if (!(bool)list[8] && this.closableTabList != null && !this.closableTabList.Contains(id))
                {
                    this.closableTabList.Add(id);
                }
            }
        }

        /// <summary>
        /// Method which executes when a context menu of tab is opened
        /// </summary>
        /// <param name="sender"> object which is being sent</param>
        /// <param name="e"> event args</param>
        private void ContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            Rectangle tabRect = new Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y, this.ClientRectangle.Width, this.ItemSize.Height);
            if (!tabRect.Contains(MousePosition))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Method for opening closed tab page after clicking on items in context menu
        /// </summary>
        /// <param name="sender"> object which is being in demand</param>
        /// <param name="e"> event args</param>
        private void toolStripItem_Click(object sender, EventArgs e)
        {
            List<object> listOfInformation = new List<object>();
            String tabText = ((ToolStripMenuItem)sender).Text;
            tabPageInfo.TryGetValue(tabText, out listOfInformation);
            if (listOfInformation != null)
            {
                // The AddTab service gets its arguments in this order: info entries 0 to 4, an
                // empty string, then entry 5.
                this.kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.AddTab", new object[] { listOfInformation[0].ToString(), listOfInformation[1].ToString(), listOfInformation[2].ToString(), listOfInformation[3].ToString(), listOfInformation[4].ToString(), "", listOfInformation[5].ToString() });
                // Reopening assumes ClosedTabPageList has been set; unlike the close path, this
                // line does not check it for null.
                this.ClosedTabPageList.Remove(tabText);
                if (kernel.DtmMode == DtmMode.Exe)
                {
                    this.NotifyToFDTSaveRequest();
                }
                // The menu item is removed only after the tab is re-added, so a failing service
                // call leaves the entry in the menu.
                this.ContextMenuStrip.Items.Remove((ToolStripMenuItem)sender);
            }
        }

        /// <summary>
        /// Method for handling the draging and dropping of tabs
        /// </summary>
        /// <param name="drgevent">object for drage and drop event</param>
        protected override void OnDragOver(DragEventArgs drgevent)
        {
            base.OnDragOver(drgevent);
            TabPage current = HoverTab();
            if (current == null)
            {
                drgevent.Effect = DragDropEffects.None;
                return;
            }
            if (drgevent.Data.GetDataPresent(typeof(TabPage)))
            {
                drgevent.Effect = DragDropEffects.Move;
                TabPage hoverPage = (TabPage)drgevent.Data.GetData(typeof(TabPage));
                // Dragging over the dragged tab's own header does nothing.
                if (current == hoverPage)
                    return;
                Rectangle hoverBounds = GetTabHeaderRect(TabPages.IndexOf(current));
                // The target header is shrunk by 3 pixels on each side. A swap happens only once
                // the pointer is well inside the header, which keeps the tabs from swapping back
                // and forth at a shared edge.
                hoverBounds.Inflate(-3, -3);
                if (hoverBounds.Contains(PointToClient(new Point(drgevent.X, drgevent.Y))))
                {
                    // SwapTabPages always returns true, so after every swap the dragged tab is
                    // reselected.
                    if (SwapTabPages(hoverPage, current))
                        SelectedTab = hoverPage;
                }
            }
        }

        /// <summary>
        /// Method for performing any action after tab is selected from tabControl
        /// </summary>
        /// <param name="e">ContextTab Control event args</param>
        protected override void OnSelected(TabControlEventArgs e)
        {
            base.OnSelected(e);
            this.SelectedIndexEx = e.TabPageIndex;
            this.Invalidate();
        }

        /// <summary>
        /// Method for performaing action after selecting a tab
        /// </summary>
        /// <param name="e">ContextTab Control Event Args</param>
        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            // OnMouseDown sets this flag when the press lands on a close mark, so the selection
            // change that the press would trigger is cancelled and closing a tab does not also
            // select it. activeindex records which tab was targeted.
            if (this.isCloseButtonSelected)
            {
                this.activeindex = e.TabPageIndex;
                e.Cancel = true;
                return;
            }
            base.OnSelecting(e);
        }

        /// <summary>
        /// Method which will be executed when mouse hovers over TabPages
        /// </summary>
        /// <param name="e">Mouse event arguments</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Hovering recomputes activeindex from the header under the pointer. If the pointer is
            // over no header, the last value stays, and OnMouseDown uses that stale index.
            isCloseButtonSelected = false;
            int i = 0;
            foreach (TabPage page in this.TabPages)
            {
                if (this.GetTabHeaderRect(i).Contains(e.Location))
                {
                    this.activeindex = i;
                }
                i++;
            }

            // When the left button is not held, only the hover highlight for the close mark is
            // painted. That paint goes straight onto the screen with CreateGraphics and is
            // overwritten by the next OnPaint.
            if (e.Button != MouseButtons.Left)
            {
                if (this.activeindex < TabPages.Count)
                {
                    if (this.closableTabList.Contains(TabPages[this.activeindex].Text))
                    {
                        return;
                    }
                    if (!this.showTabCloser)
                    {
                        return;
                    }
                    Rectangle tabCloseArea = GetTabCloserRect(this.activeindex);
                    // The same 10-pixel shift is used in OnMouseDown and PaintTabCloser, so hover,
                    // click and drawing all agree on where the mark is. Change all three together.
                    tabCloseArea.X = tabCloseArea.X - 10;
                    if (tabCloseArea.Contains(e.Location))
                    {
                        using (GraphicsPath path = GetCloserButtonPath(tabCloseArea))
                        {
                            if ("V1".Equals(this.TabSettings.Design))
                            {
                                using (var brush = new SolidBrush(Color.FromArgb(193, 53, 53)))
                                {
                                    this.CreateGraphics().FillPath(brush, path);
                                }
                            }
                            if ("V2".Equals(this.TabSettings.Design))
                            {
                                using (var brush = new SolidBrush(Color.FromArgb(230, 230, 230)))
                                {
                                    this.CreateGraphics().FillPath(brush, path);
                                }
                            }
                        }
                        using (GraphicsPath currentPath = GetCloserPath(tabCloseArea))
                        {
                            using (Pen newPen = new Pen(Color.Black))
                            {
                                this.CreateGraphics().DrawPath(newPen, currentPath);
                            }
                        }
                    }
                }
            }
            else
            {
                // When the left button is held, a drag starts only once the pointer has moved
                // outside the system drag rectangle around the press point. DragStartPosition is
                // then reset, so after the first move the rectangle sits around (0,0).
                Rectangle dragBounds = new Rectangle(this.DragStartPosition, Size.Empty);
                dragBounds.Inflate(SystemInformation.DragSize);
                TabPage current = HoverTab();
                if (current != null && !dragBounds.Contains(e.X, e.Y))
                {
                    this.DoDragDrop(current, DragDropEffects.All);
                }
                DragStartPosition = System.Drawing.Point.Empty;
            }
        }

        /// <summary>
        /// Method that raises when hotkeys are pressed
        /// </summary>
        /// <param name="e">Key Event Args</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Control && e.Alt)
            {
                if (e.KeyCode == Keys.R || e.KeyCode == Keys.P)
                {
                    // Ctrl+Alt+R and Ctrl+Alt+P pass the key event on to this kernel service.
                    this.kernel.ServicesManager.ExecuteInternalService("DisplayCustomTabService", new object[] { e });
                }
            }
        }

        /// <summary>
        /// Method to Add closed tab Pages of FDT to ContextMenuToolStrip
        /// </summary>
        /// <param name="tabPageName">name of tabpage</param>
        public void AddClosedTabPageToContextMenu(String tabPageName)
        {
            this.toolStripItem = new ToolStripMenuItem(tabPageName);
            this.toolStripItem.Click += new EventHandler(toolStripItem_Click);
            bool isToBeAdded = true;
            foreach (ToolStripMenuItem item in ContextMenuStrip.Items)
            {
                if (item.Text.Equals(this.toolStripItem.Text))
                {
                    isToBeAdded = false;
                }
            }
            if (isToBeAdded)
            {
                this.ContextMenuStrip.Items.Add(toolStripItem);
            }
        }

        /// <summary>
        /// Method to be executed when mouse down is performed on any tab
        /// </summary>
        /// <param name="e">Mouse event args</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            this.DragStartPosition = new Point(e.X, e.Y);
            if (this.activeindex >= this.TabPages.Count)
            {
                return;
            }
            if (this.closableTabList.Contains(this.TabPages[this.activeindex].Text))
            {
                return;
            }

            if (!this.showTabCloser)
            {
                return;
            }
            TabPage indexedTab = this.TabPages[this.activeindex];
            Rectangle tabCloseArea = GetTabCloserRect(this.activeindex);
            tabCloseArea.X = tabCloseArea.X - 10;
            if (tabCloseArea.Contains(e.Location))
            {
                this.isCloseButtonSelected = true;
                this.toolStripItem = new ToolStripMenuItem(indexedTab.Text);
                this.toolStripItem.Click += new EventHandler(toolStripItem_Click);
                bool isToBeAdded = true;
                bool isFDTVisible = true;
                foreach (ToolStripMenuItem item in ContextMenuStrip.Items)
                {
                    if (item.Text.Equals(this.toolStripItem.Text))
                    {
                        isToBeAdded = false;
                    }
                }
                if (tabPageInfo != null)
                {
                    List<object> listOfInformation = new List<object>();
                    tabPageInfo.TryGetValue(indexedTab.Text, out listOfInformation);
                    if (listOfInformation != null)
                    {
                        // Index 6 of the info list decides how the tab closes. If it is true, the
                        // tab is removed through a service, recorded in ClosedTabPageList, and
                        // offered in the reopen menu. If it is false, the tab is only hidden and
                        // gets no menu entry.
                        isFDTVisible = (bool)listOfInformation[6];
                        if (isFDTVisible)
                        {
                            // Indices 0 and 1 of the info list identify the tab to the kernel
                            // services.
                            kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.RemoveTab", new object[] { listOfInformation[0].ToString(), listOfInformation[1].ToString() });
                            if (this.ClosedTabPageList != null && !this.ClosedTabPageList.ContainsAsString(indexedTab.Text))
                            {
                                this.ClosedTabPageList.Add(indexedTab.Text);
                                // A save is requested only in Exe mode, and only when the text was
                                // not already in the closed list.
                                if (kernel.DtmMode == DtmMode.Exe)
                                    this.NotifyToFDTSaveRequest();
                            }
                        }
                        else
                        {
                            kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.ChangeVisibilityOfTab", new object[] { listOfInformation[0].ToString(), listOfInformation[1].ToString(), false });
                        }
                    }
                }
                // The menu item is added only once per text, even if the same text is closed
                // again.
                if ((isToBeAdded) && (isFDTVisible))
                {
                    this.ContextMenuStrip.Items.Add(toolStripItem);
                }
                // The flag is cleared here so that the next click selects normally. OnMouseMove
                // also clears it on every move.
                isCloseButtonSelected = false;
                // If closing left no tab selected, the first tab is selected so that the page area
                // is not blank.
                if ((this.SelectedTab == null) && (this.TabCount > 0))
                {
                    this.SelectedTab = this.TabPages[0];
                }
            }
        }
        /// <summary>
        /// Method to notify the engine for saving the data
        /// </summary>
        private void NotifyToFDTSaveRequest()
        {
            this.kernel.ServicesManager.NotifyEvent("SaveRequest", SAVE_REQUIRED);
        }

        /// <summary>
        /// Method for painting over the tabcontrol
        /// </summary>
        /// <param name="e">PaintEventArgs</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // With no tabs there is nothing to paint. DrawTabPageArea reads GetTabRect(0), which
            // needs at least one tab.
            if (this.TabCount <= 0)
            {
                return;
            }
            if (this.TabSettings != null)
                this.DrawTabPageArea(e.Graphics);
            // Only V1 gets the page border and the tab outlines; V2 relies on the fills alone.
            if (this.TabSettings != null && "V1".Equals(this.TabSettings.Design))
                this.PaintTabPageBorder(e.Graphics, 0);
            this.PaintAllTheTabs(e);
        }

        /// <summary>
        /// Handling the CreateControl message.
        /// 
        /// Registering the ContextMenuStrip's Opening event
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // The handler is attached here rather than in the constructors. Each time the control
            // is created it is attached again.
            this.ContextMenuStrip.Opening += new CancelEventHandler(ContextMenuStrip_Opening);
            // code for allowing the font chages
            this.OnFontChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Method for finding the tab where mouse hovers and returns the TabPage.
        /// </summary>
        /// <returns>TabPage </returns>
        private TabPage HoverTab()
        {
            for (Int32 i = 0; i <= this.TabCount - 1; i++)
            {
                if (GetTabHeaderRect(i).Contains(PointToClient(Cursor.Position)))
                    return this.TabPages[i];
            }
            return null;
        }

        /// <summary>
        /// Method for drawing the tab page area
        /// </summary>
        private void DrawTabPageArea(Graphics graphics)
        {
            Rectangle controlRect = this.ClientRectangle;
            // The page background starts at the bottom of the first tab, which assumes the tabs
            // sit along the top.
            int tabStripHeight = GetTabRect(0).Bottom;
            using (var backgroundBrush = new SolidBrush(this.TabSettings.TabPageBackColor.HexToColor()))
            {
                graphics.FillRectangle(backgroundBrush, new Rectangle(controlRect.Left, tabStripHeight, controlRect.Width, controlRect.Height - tabStripHeight));
            }
        }

        /// <summary>
        /// Method for painting all the tabs
        /// </summary>
        /// <param name="e">paint event arguments</param>
        private void PaintAllTheTabs(PaintEventArgs e)
        {
            if (this.TabCount > 0)
            {
                for (int i = 0; i < this.TabCount; i++)
                {
                    PaintTab(e, i);
                }
            }
        }

        /// <summary>
        /// Method for painting each tab
        /// </summary>
        /// <param name="e">paint event args</param>
        /// <param name="index">index of the tab</param>
        private void PaintTab(PaintEventArgs e, int index)
        {
            GraphicsPath path = this.GetPath(index);
            if (this.TabSettings != null && "V1".Equals(this.TabSettings.Design))
            {
                this.PaintTabHeaderBackground(e.Graphics, index, path);
                this.PaintTabHeaderBorder(e.Graphics, path);
            }
            this.PaintTabText(e.Graphics, index);
            this.PaintTabCloser(e.Graphics, index);
        }

        /// <summary>
        /// Method for paiting the border for each tab page
        /// </summary>
        /// <param name="e">Graphics</param>
        /// <param name="index">index of the current tab</param>
        private void PaintTabPageBorder(Graphics e, int index)
        {
            if (this.TabCount > 0)
            {
                Rectangle pageArea = TabPages[index].Bounds;
                pageArea.Inflate(+1, +1);
                GraphicsPath path = new GraphicsPath();
                path.Reset();
                Rectangle tabArea = this.GetTabHeaderRect(index);
                tabArea.X = tabArea.X + 1;
                tabArea.Y += 1;
                // The border starts at the right foot of the tab at the given index and goes
                // around the page. It ends back at that foot, so the base of that tab is left
                // open. OnPaint always passes index 0.
                path.AddLine(tabArea.Right, tabArea.Bottom, pageArea.Right, pageArea.Top);
                path.AddLine(pageArea.Right, pageArea.Top, pageArea.Right, pageArea.Bottom);
                path.AddLine(pageArea.Right, pageArea.Bottom, pageArea.Left, pageArea.Bottom);
                path.AddLine(pageArea.Left, pageArea.Bottom, pageArea.Left, pageArea.Top);
                path.AddLine(pageArea.Left, pageArea.Top, tabArea.Right, tabArea.Bottom);
                Pen pen = new Pen(TabBorderColor, this.TabBorderWidth);
                e.DrawPath(pen, path);
                pen.Dispose();
                path.Dispose();
            }
        }

        /// <summary>
        /// Method for painting the background color for tab header
        /// </summary>
        /// <param name="graph">graphics</param>
        /// <param name="index">index of the tab</param>
        /// <param name="path">path for the tab header</param>
        private void PaintTabHeaderBackground(Graphics graph, int index, GraphicsPath path)
        {
            TabPageEx tabPageExObj = this.TabPages[index] as TabPageEx;
            Brush backgroundBrush = null;
            if (tabPageExObj != null && !tabPageExObj.Selectable)
            {
                backgroundBrush = new SolidBrush(DisbaledTabColor);
            }
            else
            {
                backgroundBrush = new SolidBrush(TabHeaderBackGroundColor);
            }
            graph.FillPath(backgroundBrush, path);
            backgroundBrush.Dispose();
        }

        /// <summary>
        /// Method for painting the header of tab
        /// </summary>
        /// <param name="graph">graphics</param>
        /// <param name="path">header path</param>
        private void PaintTabHeaderBorder(Graphics graph, GraphicsPath path)
        {
            using (Pen border = new Pen(TabBorderColor, this.TabHeaderBorderWidth))
            {
                graph.DrawPath(border, path);
            }
        }

        /// <summary>
        /// Method for painting the text of the tab
        /// </summary>
        /// <param name="graphics">graphics</param>
        /// <param name="index">current index</param>
        private void PaintTabText(Graphics graphics, int index)
        {
            TabPageEx tabPageExObj = this.TabPages[index] as TabPageEx;
            graphics.SmoothingMode = SmoothingMode.HighQuality;
            graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            Rectangle headerRectangle = GetTabTextRect(index);
            GraphicsPath path = this.GetPath(index);
            // For TabPageEx tabs, selection is taken from SelectedIndexEx, which is updated in
            // OnSelected. Plain TabPage tabs use SelectedIndex.
            if (tabPageExObj != null && (this.SelectedIndexEx == index))
            {
                graphics.FillPath(new SolidBrush(SelectedTabBackColor), path);
                graphics.DrawString(tabPageExObj.Text, this.SelectedTabFont, SelectedTabTextColor, headerRectangle, this.GetStringFormat());
            }
            else if (tabPageExObj != null && (!tabPageExObj.Selectable))
            {
                using (Brush disabledTextBrush = new SolidBrush(DisbaledTabTextColor))
                {
                    graphics.FillPath(new SolidBrush(DisbaledTabColor), path);
                    graphics.DrawString(tabPageExObj.Text, this.DisabledTabFont, disabledTextBrush, headerRectangle, this.GetStringFormat());
                }
            }
            else if (tabPageExObj != null)
            {
                graphics.DrawString(tabPageExObj.Text, Font, TabTextColor, headerRectangle, this.GetStringFormat());
            }

            if (tabPageExObj == null)
            {
                if (this.TabPages.Count > index)
                {
                    if (this.TabPages[index].Text != null)
                    {
                        if (this.SelectedIndex == index)
                        {
                            graphics.FillPath(new SolidBrush(SelectedTabBackColor), path);
                            graphics.DrawString(this.TabPages[index].Text, SelectedTabFont, SelectedTabTextColor, headerRectangle, this.GetStringFormat());
                        }
                        else
                        {
                            graphics.DrawString(this.TabPages[index].Text, Font, TabTextColor, headerRectangle, this.GetStringFormat());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Method for returning the text area of the tab
        /// </summary>
        /// <param name="index">index of the tab</param>
        /// <returns>Rectangle</returns>
        private Rectangle GetTabTextRect(int index)
        {
            Rectangle textRect = new Rectangle();
            using (GraphicsPath path = GetTabBorder(index))
            {
                RectangleF tabTextArea = path.GetBounds();
                textRect = new Rectangle((int)tabTextArea.X, (int)tabTextArea.Y, (int)tabTextArea.Width, (int)tabTextArea.Height);
            }
            return textRect;
        }

        /// <summary>
        /// Method for painting the tab closer
        /// </summary>
        /// <param name="graphics">graphics</param>
        /// <param name="index">index of the tab</param>
        private void PaintTabCloser(Graphics graphics, int index)
        {
            TabPageEx tabPageExObj = this.TabPages[index] as TabPageEx;
            if ((this.showTabCloser) && (!this.closableTabList.Contains(this.TabPages[index].Text)))
            {
                Rectangle closerRect = this.GetTabCloserRect(index);
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                closerRect.X = closerRect.X - 10;
                using (GraphicsPath path = GetCloserPath(closerRect))
                {
                    // The close mark is black in V1 and on the selected V2 tab, and white on the
                    // other V2 tabs, whose header is coloured.
                    if ("V1".Equals(this.TabSettings.Design) || (tabPageExObj != null && (this.SelectedIndexEx == index)))
                    {
                        using (Pen closerPen = new Pen(Color.Black))
                        {
                            graphics.DrawPath(closerPen, path);
                        }
                    }
                    else
                    {
                        using (Pen closerPen = new Pen(Color.White))
                        {
                            graphics.DrawPath(closerPen, path);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Method for painting the closer path for the tab page
        /// </summary>
        /// <param name="closerRect">mentions the closeArea</param>
        /// <returns>GraphicsPath</returns>
        protected GraphicsPath GetCloserPath(Rectangle closerRect)
        {
            GraphicsPath path = new GraphicsPath();
            path.AddLine(closerRect.X, closerRect.Y, closerRect.Right, closerRect.Bottom);
            path.CloseFigure();
            path.AddLine(closerRect.Right, closerRect.Y, closerRect.X, closerRect.Bottom);
            path.CloseFigure();
            return path;
        }

        /// <summary>
        /// Method for painting the closer button path for the tab page
        /// </summary>
        /// <param name="closerRect"> mentions the closeArea</param>
        /// <returns>GraphicsPath </returns>
        private GraphicsPath GetCloserButtonPath(Rectangle closerRect)
        {
            GraphicsPath path = new GraphicsPath();
            path.AddEllipse(new Rectangle(closerRect.X - 2, closerRect.Y - 2, closerRect.Width + 4, closerRect.Height + 4));
            path.CloseFigure();
            return path;
        }

        /// <summary>
        /// Method for painting the closer on the tab page
        /// </summary>
        /// <param name="index">mentions the index of the current tab page</param>
        /// <returns>Rectangle</returns>
        private Rectangle GetTabCloserRect(int index)
        {
            Rectangle closerRect = new Rectangle();
            using (GraphicsPath path = GetTabBorder(index))
            {
                RectangleF tabTextArea = path.GetBounds();
                tabTextArea.Y = tabTextArea.Y + 4;
                tabTextArea.Height -= 6;
                // The mark is vertically centred in the bounds after they are trimmed by 4 at the
                // top and 6 in height. For example, with a header 30 high the trimmed height is
                // 24, so the top is Y + 4 + floor((24 - 7) / 2) = Y + 12.
                closerRect = new Rectangle((int)tabTextArea.Right, (int)tabTextArea.Y + (int)Math.Floor(((int)tabTextArea.Height - 7) / 2D), 7, 7);
                // Walks the 7x7 close mark leftwards one pixel at a time until its top-right
                // corner falls inside the tab outline, so that it sits inside the rounded corner.
                // The -6 bound stops the loop when the outline is empty, for example when
                // GetTabHeaderRect has returned an empty rectangle.
                while (!path.IsVisible(closerRect.Right, closerRect.Y) && closerRect.Right > -6)
                {
                    closerRect.X -= 1;
                }
                // Together with the further 10 that callers subtract, the mark ends up 14 pixels
                // left of the first point found inside the outline.
                closerRect.X = closerRect.X - 4;
            }
            return closerRect;
        }

        /// <summary>
        /// Method for returning the string along with its dimensions
        /// </summary>
        /// <returns>StringFormat </returns>
        private StringFormat GetStringFormat()
        {
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Center;

            // Mnemonic underlines are shown only when the form has KeyPreview turned on.
            if (this.FindForm() != null && this.FindForm().KeyPreview)
            {
                stringFormat.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
            }
            else
            {
                stringFormat.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Hide;
            }

            if (this.RightToLeft == RightToLeft.Yes)
            {
                stringFormat.FormatFlags = stringFormat.FormatFlags | StringFormatFlags.DirectionRightToLeft;
            }
            return stringFormat;
        }

        /// <summary>
        /// Method for returning the path occupied by tab
        /// </summary>
        /// <param name="index">index of the tab</param>
        /// <returns>GraphicsPath</returns>
        private GraphicsPath GetPath(int index)
        {
            GraphicsPath path = new GraphicsPath();
            path.Reset();
            Rectangle tabHeaderArea = this.GetTabHeaderRect(index);
            if (this.TabSettings != null && "V1".Equals(this.TabSettings.Design))
            {
                // The V1 outline is shifted 1 right and 2 down so that the rounded top stays clear
                // of the border line drawn by PaintTabPageBorder.
                tabHeaderArea.X = tabHeaderArea.X + 1;
                tabHeaderArea.Y += 2;
                path.AddLine(tabHeaderArea.X, tabHeaderArea.Bottom, tabHeaderArea.X, tabHeaderArea.Y + tabCurveradius);
                path.AddArc(tabHeaderArea.X, tabHeaderArea.Y, tabCurveradius * 2, tabCurveradius * 2, 180, 90);
                path.AddLine(tabHeaderArea.X + tabCurveradius, tabHeaderArea.Y, tabHeaderArea.Right - tabCurveradius, tabHeaderArea.Y);
                path.AddArc(tabHeaderArea.Right - tabCurveradius * 2, tabHeaderArea.Y, tabCurveradius * 2, tabCurveradius * 2, 270, 90);
                path.AddLine(tabHeaderArea.Right, tabHeaderArea.Y + tabCurveradius, tabHeaderArea.Right, tabHeaderArea.Bottom);
            }
            else
            {
                path.AddLine(tabHeaderArea.X, tabHeaderArea.Bottom, tabHeaderArea.X, tabHeaderArea.Y);
                path.AddLine(tabHeaderArea.X, tabHeaderArea.Y, tabHeaderArea.Right, tabHeaderArea.Y);
                path.AddLine(tabHeaderArea.Right, tabHeaderArea.Y, tabHeaderArea.Right, tabHeaderArea.Bottom);
                // The V2 outline is a closed plain rectangle with no curve. The fill in
                // PaintTabText covers it.
                path.AddLine(tabHeaderArea.Right, tabHeaderArea.Bottom, tabHeaderArea.X, tabHeaderArea.Bottom);
            }
            return path;
        }

        /// <summary>
        /// Method for returning header area of the given index
        /// </summary>
        /// <param name="index"></param>
        /// <returns>Rectangle</returns>
        private Rectangle GetTabHeaderRect(int index)
        {
            if (index < 0)
            {
                return new Rectangle();
            }
            // GetTabRect throws for an index out of range. An empty rectangle is returned instead,
            // so hit tests simply miss.
            try
            {
                Rectangle tabRec = GetTabRect(index);
                // The header is narrowed by TabHeaderGap so that neighbouring tabs are drawn with
                // a visible gap between them. For example, a tab rectangle 120 wide with gap 5
                // gives a header 115 wide.
                tabRec.Width = tabRec.Width - this.TabHeaderGap;
                return tabRec;
            }
            catch (Exception)
            {
                return new Rectangle();
            }
        }

        /// <summary>
        /// Method for returning the graphicspath of border for the tabpage
        /// </summary>
        /// <param name="index">index of the tab</param>
        /// <returns>GraphicsPath</returns>
        private GraphicsPath GetTabBorder(int index)
        {
            GraphicsPath path = new GraphicsPath();
            Rectangle textRect = this.GetTabHeaderRect(index);
            this.AddTabBorder(path, textRect);
            path.CloseFigure();
            return path;
        }

        /// <summary>
        /// Method for taking values for new tabpage border
        /// </summary>
        /// <param name="path">graphicspath</param>
        /// <param name="tabBounds">header area of the tab</param>
        private void AddTabBorder(GraphicsPath path, Rectangle tabBounds)
        {
            // A radius of 0 is raised to 1 here, and the change is written back to the field. This
            // affects TabHeaderCurve and GetPath afterwards, because AddArc with a zero-size box
            // is not valid.
            if(tabCurveradius == 0)
            {
                tabCurveradius = 1;
            }
            path.AddLine(tabBounds.X, tabBounds.Bottom, tabBounds.X, tabBounds.Y + tabCurveradius);
            path.AddArc(tabBounds.X, tabBounds.Y, tabCurveradius * 2, tabCurveradius * 2, 180, 90);
            path.AddLine(tabBounds.X + tabCurveradius, tabBounds.Y, tabBounds.Right - tabCurveradius, tabBounds.Y);
            path.AddArc(tabBounds.Right - tabCurveradius * 2, tabBounds.Y, tabCurveradius * 2, tabCurveradius * 2, 270, 90);
            path.AddLine(tabBounds.Right, tabBounds.Y + tabCurveradius, tabBounds.Right, tabBounds.Bottom);
        }

        /// <summary>
        /// Method for swaping the tabpages i.e for draging and dropping
        /// </summary>
        /// <param name="tp1">tab page 1</param>
        /// <param name="tp2">tab page 2</param>
        /// <returns>bool</returns>
        private bool SwapTabPages(TabPage tp1, TabPage tp2)
        {
            // Get the index of the two tab pages to swap
            int index1 = TabPages.IndexOf(tp1);
            int index2 = TabPages.IndexOf(tp2);
            // The swap writes into the TabPages collection by index. Both pages must already be in
            // this control; if either is missing, IndexOf returns -1 and the indexer rejects it.
            TabPages[index1] = tp2;
            TabPages[index2] = tp1;
            return true;
        }

        #region IMessageFilter implementation
        public bool PreFilterMessage(ref Message m)
        {
            switch (m.Msg)
            {
                // A right button release anywhere in the application is caught here. Only a
                // release over the header strip opens the reopen menu. The filter returns false,
                // so the message still reaches its target.
                case WM_RBUTTONUP:
                    // The header strip runs across the full client width and is ItemSize.Height
                    // tall. ContextMenuStrip_Opening uses the same rectangle to cancel opens that
                    // start elsewhere.
                    Rectangle tabRect = new Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y, this.ClientRectangle.Width, this.ItemSize.Height);
                    if (tabRect.Contains(MousePosition))
                    {
                        this.ContextMenuStrip.Show(Cursor.Position);
                    }
                    break;
            }
            return false;
        }

        #endregion IMessageFilter implementation

        protected override void Dispose(bool disposing)
        {
            // The message filter is removed on every Dispose call, whatever the value of
            // disposing. Without this, the application would keep a reference to this control and
            // keep routing messages to it.
            Application.RemoveMessageFilter(this);
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private ImageList imageList1;
        private TabPage tabPage1;

        /// <summary> 
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomTabControl));
            this.imageList1 = new ImageList(this.components);
            this.tabPage1 = new TabPage();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "close.png");
            // 
            // tabPage1
            // 
            this.tabPage1.Location = new System.Drawing.Point(4, 24);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(192, 72);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            this.Font = new System.Drawing.Font("Arial", 12, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ResumeLayout(false);
        }
        #endregion Component Designer generated code
    }
}
