/*
 * Hosts a multi-page commissioning wizard with three label strips, a page area that shows one page
 * at a time, and Reset, Extra, Back and Next buttons. The strips hold main headers, sub headers
 * and picture labels. CreateHMIPresenter must run before BuildLayout. BuildLayout asks the
 * presenter for the bitmaps folder and the header tree, resolves each listed panel id to an
 * IWizardHeaders page, groups the pages by main header and records them in traversal order.
 * Buttons, label clicks and presenter info ids all lead to SetActiveWizard, then
 * UpdateButtonStates and a rebuild of the strips. Pages reached so far form a visited list, which
 * decides label colours, which labels are clickable and the Back/Next index.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GUILibraryInterfaces.Common;
using static GUILibraryInterfaces.Common.CommonSharedLibrary;
using System.Linq;
using System.Drawing;
using GUILibraryInterfaces.UIPresenter;
using GUILibraryInterfaces.FunctionalPanel;
using CommonFmkHmiLib.GUICommonProvider;
using ArchitectureLayer.Architecture;
using System.ComponentModel;
using ArchitectureLayer;
using System.IO;
using DD.FM.Architecture;
using HMIDeviceLibrary.Controls;
using HMIDeviceLibrary.src.Controls.CustomControls;

namespace HMIDeviceLibrary.Commissioning
{
    /// <summary>
    /// The framework drives this panel through CreateHMIPresenter, BuildLayout and DestroyLayout.
    /// The page tree below is loaded only once, by the first BuildLayout.
    /// </summary>
    public class CRContainerPanel : FunctionalPanel
    {
        #region Supported methods declaration

        /// <summary>
        /// The page currently shown. It is null until the first page is activated, and several
        /// members read it without a null check, such as GetActiveMainHeaderName,
        /// GetActiveSubHeaderName and the Reset button handler.
        /// </summary>
        private IWizardHeaders _activeWizard;
        /// <summary>
        /// Holds every resolved page in tree order: main header, then sub-header group, then menu
        /// entry. Next and Back step through this order, and UpdateButtonStates treats its last
        /// position as the finish page.
        /// </summary>
        IList<IWizardHeaders> TotalWizardInList = new List<IWizardHeaders>();
        /// <summary>
        /// Pages grouped by MainHeaderId, each group in tree order. When the visited list is empty,
        /// the first page of a group is the one that gets activated.
        /// </summary>
        readonly Dictionary<string, List<IWizardHeaders>> TotalHeadersInDictionary = new Dictionary<string, List<IWizardHeaders>>();
        /// <summary>
        /// Pages the user has reached, in the order first reached. It decides which labels get
        /// click handlers and which picture labels turn green, and it supplies the index returned
        /// by GetActiveWizardIndex.
        /// </summary>
        IList<IWizardHeaders> ActiveWizardPanellist = new List<IWizardHeaders>();
        IList<IWizardHeaders> ResetWizarPanellist = new List<IWizardHeaders>();
        IList<WizardMainHeader> wizardMainHeader = new List<WizardMainHeader>();
        readonly Stack<IWizardHeaders> _stackedPage = new Stack<IWizardHeaders>();
        /// <summary>
        /// The three strips are refilled from TotalHeadersInDictionary on each navigation. Their
        /// child labels are found by the ids that were passed as LabelName when the labels were
        /// created.
        /// </summary>
        FlowLayoutPanel headerFlowLayout = new FlowLayoutPanel();
        FlowLayoutPanel subHeaderFlowLayout = new FlowLayoutPanel();
        FlowLayoutPanel menuLayoutPanel = new FlowLayoutPanel();
        FunctionsManagerBrick functionManager;
        /// <summary>
        /// Thin separator docked between the sub-header strip and the menu strip.
        /// AddingFlowLayoutControls gives it a height of 3.
        /// </summary>
        CurvedPanel cPanel = new CurvedPanel();
        /// <summary>
        /// Set only by CreateHMIPresenter. BuildLayout uses it without a null check.
        /// </summary>
        CRContainerPanelHMIPresenter _crHmipresenter;
        bool _enableBackButton;
        bool _enableNextButton;
        bool _enableExtraButton;
        bool _enableResetButton;
        bool _resetButtonVisible;
        bool _extraButtonVisible;
        string _extraButtonText;
        string _resetButtonName;
        string _nextButtonName;
        string _backButtonName;
        PanelButtons _buttonEnableState;
        private string panelContext;
        /// <summary>
        /// Set at the end of the first BuildLayout so that later calls return at once. This holds
        /// even when the presenter supplied no header details and nothing was built.
        /// </summary>
        bool _buildLayout;
        string activeParent;

        private System.ComponentModel.IContainer components;
        private ShadowPanel shadowPanel1;
        private CurvedPanel curvedPanel1;
        private Label label2;
        private Label label1;
        private TableLayoutPanel tableLayoutForButtons;
        private CurvedButton curvedBtnReset;
        private CurvedButton curvedExtraBtn;
        private CurvedButton curvedBtnBack;
        private CurvedButton curvedBtnNext;
        private Panel panelContainer;


        /// <summary>
        /// The four inclusion flags and the colours below are read during BuildLayout. Changing
        /// them afterwards does not rebuild the strips.
        /// </summary>
        public bool SubHeaderIncluded { get; set; } = true;
        public bool SeparationIncluded { get; set; } = true;
        public bool HeaderPanelIncluded { get; set; } = true;
        public bool MenuLayoutPanelIncluded { get; set; } = true;
        /// <summary>
        /// The default is the same green (50,173,60) that marks configured sub headers and picture
        /// labels.
        /// </summary>
        public Color HeaderPanelColor { get; set; } = Color.FromArgb(50, 173, 60);
        public Color SubHeaderPanelColor { get; set; } = Color.White;
        public Color ToolStripBackColor { get; set; } = Color.White;
        public Color PanelContainerColor { get; set; } = Color.White;
        public Color GroupButtonContainerColor { get; set; } = Color.White;

        public CRContainerPanel()
        {

            InitializeComponent();

            // Offsets the inner panel from this control's own location. For example, a base
            // location of (0,0) places it at (75,26).
            this.shadowPanel1.Location = new Point(base.Location.X + 75, base.Location.Y + 26);
            this.DoubleBuffered = true;
            // Together with DoubleBuffered, painting goes through an off-screen buffer. This
            // limits flicker while the strips are cleared and refilled.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            this.UpdateStyles();

        }

        /// <summary>
        /// The Back button handler clears this flag before navigating. Nothing else in this class
        /// reads or sets it.
        /// </summary>
        public bool ResetFunction { get; set; }

        private ArchitectureLayer.Architecture.IKernel c_kernel;

        /// <summary>
        /// Queries the presenter on every read and returns null before CreateHMIPresenter has run.
        /// The cast throws InvalidCastException if the presenter answers with another type.
        /// </summary>
        public IComissioningDataModel DataModel => (IComissioningDataModel)_crHmipresenter?.SendGetInfoRequest("GetCRDataModel");

        /// <summary>
        /// Each button property stores its value in a field and pushes it straight to the matching
        /// button. The getter therefore reports the last value set, not the control's current
        /// state.
        /// </summary>
        public string ExtraButtonName
        {
            get => _extraButtonText;
            set
            {
                _extraButtonText = value;
                curvedExtraBtn.Text = _extraButtonText;
            }
        }

        public string ResetButtonName
        {
            get => _resetButtonName;
            set
            {
                _resetButtonName = value;
                curvedBtnReset.Text = _resetButtonName;
            }
        }
        public string NextButtonName
        {
            get => _nextButtonName;
            set
            {
                _nextButtonName = value;
                curvedBtnNext.Text = _nextButtonName;
            }
        }
        public string BackButtonName
        {
            get => _backButtonName;
            set
            {
                _backButtonName = value;
                curvedBtnBack.Text = _backButtonName;
            }
        }

        public bool ExtraButtonVisibility
        {
            get => _extraButtonVisible;
            set
            {
                _extraButtonVisible = value;
                curvedExtraBtn.Visible = _extraButtonVisible;
            }
        }

        public bool ResetButtonVisibility
        {
            get => _resetButtonVisible;
            set
            {
                _resetButtonVisible = value;
                curvedBtnReset.Visible = _resetButtonVisible;
            }
        }

        /// <summary>
        /// Unlike the other properties, this one reads and writes the strip itself, so the getter
        /// reflects the strip's actual Visible state.
        /// </summary>
        public bool SubHeaderPanelVisibility
        {
            get => subHeaderFlowLayout.Visible;
            set => subHeaderFlowLayout.Visible = value;
        }

        bool requiredLableVisible;
        /// <summary>
        /// Shows or hides both labels of the button bar together. InitializeComponent draws label1
        /// in red.
        /// </summary>
        public bool RequiredLabelVisibility
        {
            get => requiredLableVisible;
            set
            {
                requiredLableVisible = value;
                label1.Visible = requiredLableVisible;
                label2.Visible = requiredLableVisible;
            }
        }


        /// <summary>
        /// UpdateButtonStates, SetEnablePanelButtons and UpdatePanelDetails set Back and Next
        /// through these setters.
        /// </summary>
        public bool BackButtonEnable
        {
            get => _enableBackButton;
            set
            {
                _enableBackButton = value;
                curvedBtnBack.Enabled = _enableBackButton;
            }
        }

        public bool NextButtonEnable
        {
            get => _enableNextButton;
            set
            {
                _enableNextButton = value;
                curvedBtnNext.Enabled = _enableNextButton;
            }
        }

        public bool ExtraButtonEnable
        {
            get => _enableExtraButton;
            set
            {
                _enableExtraButton = value;
                curvedExtraBtn.Enabled = _enableExtraButton;
            }
        }

        public bool ResetButtonEnable
        {
            get => _enableResetButton;
            set
            {
                _enableResetButton = value;
                curvedBtnReset.Enabled = _enableResetButton;
            }
        }

        /// <summary>
        /// Filled by GetBitmapNPanelDetails. Picture file paths are built as this folder, the
        /// platform directory separator, then the image name.
        /// </summary>
        public string BitmapsFolderPath { get; set; }



        /// <summary>
        /// Runs its body only once. It applies colours, fetches the bitmaps folder and the header
        /// tree, docks the strips and loads the pages.
        /// </summary>
        public override void BuildLayout(string context)
        {
            if (_buildLayout)
                return;
            base.BuildLayout(context);
            SetBackColor();
            // When the presenter returns no header details, no strips are docked and no pages are
            // loaded, yet the panel is still marked as built.
            var PanelDetails = GetBitmapNPanelDetails();
            if (PanelDetails != null)
            {
                // The strips are configured before docking, and pages are resolved last, so
                // UpdatePanelDetails fills strips that are already in place.
                AddingFlowLayoutControls();
                AddingControlsToMainPanel();
                UpdatePanelDetails(PanelDetails);

            }
            _buildLayout = true;
        }


        protected void UpdatePanelDetails(WizardHeaders PanelDetails)
        {
            // Must be set before the pages are resolved, because AddWizardPanels hands this value
            // to each page's OnSetContext.
            panelContext = PanelDetails.Context;
            DefineHeadersAndAddToTotalPages(PanelDetails.HeaderLabels);
            // Nothing is active yet at this point, so GetActiveWizardIndex returns 0 and Back
            // always starts disabled.
            if (GetActiveWizardIndex().Equals(0)) //Disable Back button for 1st page
            {
                BackButtonEnable = false;
            }
            // The visited list is still empty here. This call therefore seeds it with the first
            // page of the first group and activates that page before drawing the strips.
            UpdateWizardLabelAppearance(ActiveWizardPanellist);
        }

        protected WizardHeaders GetBitmapNPanelDetails()
        {
            // Requires CreateHMIPresenter to have run. The as-cast yields null when the presenter
            // returns something other than a string.
            BitmapsFolderPath = _crHmipresenter.GetInfo("GetBitmapsInfoPath") as string;
            return _crHmipresenter.GetPanelHeaderDetails();
        }

        /// <summary>
        /// Added only if the corresponding variable is set to true
        /// </summary>
        protected void AddingControlsToMainPanel()
        {
            // All four strips are docked to the top. WinForms docks the last added control first,
            // so the header strip lands on the top edge, followed by the sub headers, the
            // separator and the menu. A false flag drops only that strip.
            if (MenuLayoutPanelIncluded)
                this.shadowPanel1.Controls.Add(menuLayoutPanel);
            if (SeparationIncluded)
                this.shadowPanel1.Controls.Add(cPanel);
            if (SubHeaderIncluded)
                this.shadowPanel1.Controls.Add(subHeaderFlowLayout);
            if (HeaderPanelIncluded)
                this.shadowPanel1.Controls.Add(headerFlowLayout);
        }

        protected void AddingFlowLayoutControls()
        {
            // With all four strips included, their heights add up to 34 + 34 + 3 + 150 = 221
            // pixels.
            headerFlowLayout.BackColor = HeaderPanelColor;
            headerFlowLayout.Dock = DockStyle.Top;
            headerFlowLayout.Height = 34;

            subHeaderFlowLayout.BackColor = SubHeaderPanelColor;
            subHeaderFlowLayout.Dock = DockStyle.Top;
            subHeaderFlowLayout.Height = 34;

            cPanel.Height = 3;
            cPanel.Dock = DockStyle.Top;

            // The 4-pixel top padding moves the picture labels down from the separator.
            menuLayoutPanel.Padding = new Padding(0, 4, 0, 0);
            menuLayoutPanel.BackColor = Color.White;
            menuLayoutPanel.Dock = DockStyle.Top;
            menuLayoutPanel.Height = 150;

        }
        /// <summary>
        /// Read through the Group Headers and Panel Headers
        /// Get the Avilable Panels and set it as a pre requisite for CR component panel.
        /// Also update the WizardHeaderList with the details
        /// </summary>
        private void DefineHeadersAndAddToTotalPages(IList<WizardMainHeader> WizardHeaderlist)
        {
            // Walks main headers, then their sub-header groups, then their menu entries. This
            // nesting becomes the order of TotalWizardInList.
            foreach (var headerList in WizardHeaderlist)
            {
                foreach (var pagelist in headerList.PageGroups)
                {
                    foreach (var header in pagelist.PanelMenusList)
                    {
                        // GetPanel from the base resolves the id. Entries that yield no
                        // IWizardHeaders page are skipped without notice.
                        var wizardHeaders = GetPanel(header.PanelId) as IWizardHeaders;
                        if (wizardHeaders != null)
                        {
                            // Each page gets a back-reference to this container and a copy of its
                            // tree metadata. The label builder, the lookups and the picture paths
                            // read these values later.
                            wizardHeaders.BasePanel = this;
                            wizardHeaders.PanelId = header.PanelId;
                            wizardHeaders.PanelHeaderName = header.PanelName;
                            wizardHeaders.ActiveImagePath = header.ActiveImagePath;
                            wizardHeaders.ConfiguredImagePath = header.ConfiguredImagePath;
                            wizardHeaders.NonConfiguredImagePath = header.NonConfiguredImagePath;
                            wizardHeaders.MainHeaderId = headerList.HeaderId;
                            wizardHeaders.MainHeaderName = headerList.HeaderName;
                            wizardHeaders.SubHeaderId = pagelist.SubHeaderId;
                            wizardHeaders.SubHeaderName = pagelist.SubHeaderName;
                            // Pages are grouped by MainHeaderId, so two main headers that share an
                            // id end up in one group.
                            if (TotalHeadersInDictionary.ContainsKey(wizardHeaders.MainHeaderId))
                            {
                                TotalHeadersInDictionary[wizardHeaders.MainHeaderId].Add(wizardHeaders);
                            }
                            else
                            {
                                TotalHeadersInDictionary.Add(wizardHeaders.MainHeaderId, new List<IWizardHeaders> { wizardHeaders });

                            }
                            // Appends the page to the traversal order and passes it the context.
                            AddWizardPanels(wizardHeaders);
                        }
                    }
                }
            }
        }
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
        }

        public override HMIPresenter CreateHMIPresenter(string id)
        {
            // Keeps the presenter that every later query uses. The framework must call this before
            // BuildLayout.
            return _crHmipresenter = new CRContainerPanelHMIPresenter(id, this);
        }

        public override void DestroyLayout()
        {
            // Removes the label handlers before the base teardown. When nothing has been visited,
            // no handlers were attached.
            if (ActiveWizardPanellist != null && ActiveWizardPanellist.Count > 0)
            {
                UnSubscribeClickedAction();
            }
            base.DestroyLayout();
        }

        /// <summary>
        /// Can be overrided to set the colours of the controls of the panel
        /// </summary>
        protected virtual void SetBackColor()
        {
            headerFlowLayout.BackColor = HeaderPanelColor;
            subHeaderFlowLayout.BackColor = SubHeaderPanelColor;
            curvedPanel1.BackColor = GroupButtonContainerColor;
            // The scrolling outer panel and the page area both get PanelContainerColor.
            shadowPanel1.BackColor = panelContainer.BackColor = PanelContainerColor;

        }

        /// <summary>
        /// The active page's OnBack can set Cancel to keep the user where they are. Otherwise
        /// SetWizardPanel(-1) picks the target page, and PostSetWizardPanel activates it by id.
        /// NewPanelLabel starts as this panel's own id and is replaced by the target page id.
        /// </summary>
        public virtual void SetPreviousWizardPanel()
        {

            //Previous Page => check For page Clients before proceeding.
            var pe = new PanelPageEventArgs { NewPanelLabel = this.panelId, Cancel = false };
            // With no active page there is nothing to veto, and navigation goes ahead.
            _activeWizard?.OnBack(pe);
            if (!pe.Cancel)
            {
                var panelName = SetWizardPanel(-1);
                pe.NewPanelLabel = panelName;
                PostSetWizardPanel(pe);
            }
        }

        public void PerformAction(string actionId, object arguments)
        {
            // Before CreateHMIPresenter has run, the action is dropped without notice.
            _crHmipresenter?.SendPerformActionRequest(actionId, arguments);
        }

        /// <summary>
        /// First drawing of the strips, called from UpdatePanelDetails. It clears the header and
        /// sub-header strips without disposing their old labels and leaves the menu strip alone.
        /// Later navigation uses UpdatePanelWizardLabelAppearance instead.
        /// </summary>
        private void UpdateWizardLabelAppearance(IList<IWizardHeaders> activeWizardList)
        {
            this.SuspendLayout();
            headerFlowLayout.Controls.Clear();
            subHeaderFlowLayout.Controls.Clear();

            foreach (var pair in TotalHeadersInDictionary)
            {
                // Fires only for the first group when the list is empty, because after that the
                // list holds one page.
                if (activeWizardList.Count <= 0)
                {
                    activeWizardList.Add(pair.Value[0]);
                    SetActiveWizard(pair.Value[0]);
                }
                // Read for each group because seeding may have just changed the active page. Both
                // getters throw if no page is active.
                var activeMainHeaderName = GetActiveMainHeaderName() ?? string.Empty;
                var activeSubHeaderName = GetActiveSubHeaderName() ?? string.Empty;
                UpdateWizardLabelOnGroups(activeWizardList, pair, activeMainHeaderName, activeSubHeaderName);
                // Runs once per group. The remove-then-add pairs inside keep repeated calls from
                // stacking handlers.
                SubscribeToOnClickedAction();
            }

            this.ResumeLayout();
        }

        /// <summary>
        /// Switches the visible page. The page being left first gets the data model, then the new
        /// page may refuse activation, in which case the previous page is restored.
        /// </summary>
        private void SetActiveWizard(IWizardHeaders wizardHeaders)
        {
            this.SuspendLayout();
            var prevActive = _activeWizard;
            var prevActive1 = prevActive as FunctionalPanel;
            if (prevActive1 != null)
            {
                // Hides the previous page first so that only one page shows in the page area.
                prevActive1.Visible = false;
            }
            var wizardHeader = wizardHeaders as FunctionalPanel;
            // A page joins panelContainer the first time it is activated and is reused after that.
            if (wizardHeader != null && !panelContainer.Controls.Contains(wizardHeader))
            {
                panelContainer.Controls.Add(wizardHeader);
            }
            if (wizardHeader != null)
            {
                wizardHeader.Visible = true;
                wizardHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            }

            // Runs while _activeWizard still holds the previous page, so OnLeavePage reaches the
            // page being left. It runs even if the new page later cancels.
            FireUpdateCADataModelRequiredEvent();

            this._activeWizard = wizardHeaders;
            var ce = new CancelEventArgs();
            // The new page vetoes by setting Cancel. The rollback restores visibility and the
            // previous active page, but the refused page stays in panelContainer, hidden.
            wizardHeaders.OnSetActive(ce);
            if (ce.Cancel)
            {
                var wizard = wizardHeaders as FunctionalPanel;
                if (wizard != null)
                {
                    wizard.Visible = false;
                }
                if (prevActive1 != null)
                {
                    prevActive1.Visible = true;
                }
                this._activeWizard = prevActive;
            }

            // Hides every other visited page that is a FunctionalPanel, comparing pages by
            // reference.
            var otherWizardPanels = ActiveWizardPanellist.Where(panel => panel != _activeWizard).OfType<FunctionalPanel>();
            foreach(var panel in otherWizardPanels)
            {
                panel.Visible = false;
            }
            this.ResumeLayout();
        }

        /// <summary>
        /// Empties a strip at once but disposes the old labels, and their picture images, later.
        /// </summary>
        private void ClearAndDisposeControls(Control.ControlCollection controls)
        {
            // Takes a snapshot because Clear empties the live collection.
            var oldControls = controls.Cast<Control>().ToList();
            controls.Clear();
            MethodInvoker release = () =>
            {
                foreach (var control in oldControls)
                {
                    // Reads the image before disposing the label so the image can still be freed
                    // after it.
                    var image = (control as CustomPicLabel)?.ImageToSet;
                    control.Dispose();
                    image?.Dispose();
                }
            };
            // With a handle, disposal is queued and runs after the current event. A label whose
            // Click handler started this rebuild is therefore not disposed while that handler is
            // still running. Without a handle, BeginInvoke cannot be used, so disposal runs at
            // once.
            if (IsHandleCreated)
                BeginInvoke(release);
            else
                release();
        }

        private void FireUpdateCADataModelRequiredEvent()
        {
            // Fetches a fresh data model on each call. Nothing is sent when there is no presenter
            // or no active page.
            if (_crHmipresenter != null)
            {
                var dataModel = _crHmipresenter.SendGetInfoRequest("GetCRDataModel");
                var dataModelEvent = new CAModelEventArgs();
                dataModelEvent.DataModel = dataModel;
                _activeWizard?.OnLeavePage(dataModelEvent);
            }
        }

        /// <summary>
        /// Rebuilds the strips after navigation. It disposes the old labels and images, also clears
        /// the menu strip, and runs without SuspendLayout.
        /// </summary>
        private void UpdatePanelWizardLabelAppearance(IList<IWizardHeaders> activeWizardPanelList)
        {
            ClearAndDisposeControls(headerFlowLayout.Controls);
            ClearAndDisposeControls(subHeaderFlowLayout.Controls);
            ClearAndDisposeControls(menuLayoutPanel.Controls);
            foreach (var pair in TotalHeadersInDictionary)
            {
                // After ResetCR empties the visited list, this branch reactivates the first page
                // of the first group.
                if (activeWizardPanelList.Count <= 0)
                {
                    activeWizardPanelList.Add(pair.Value[0]);
                    SetActiveWizard(pair.Value[0]);
                }
                var activeMainHeaderName = GetActiveMainHeaderName() ?? string.Empty;
                var activeSubHeaderName = GetActiveSubHeaderName() ?? string.Empty;
                UpdateWizardLabelOnGroups(activeWizardPanelList, pair, activeMainHeaderName, activeSubHeaderName);
                SubscribeToOnClickedAction();
            }
        }

        /// <summary>
        /// Draws the labels for one group, with three cases per page. A group other than the active
        /// one gets a single header label. The active group's other sub headers get sub-header
        /// labels. The active sub header gets a picture label plus underlined header and sub-header
        /// labels.
        /// </summary>
        private void UpdateWizardLabelOnGroups(IList<IWizardHeaders> activePanelsList, KeyValuePair<string, List<IWizardHeaders>> pairKeyValue, string activeMainHeaderName, string activeSubHeaderName)
        {
            foreach (IWizardHeaders wizardHeader in pairKeyValue.Value)
            {
                LabelControl headerLabel;
                // For an inactive group only the first page is considered. return ends the method
                // after adding its header label, and break ends it when that id is already in the
                // strip.
                if (!wizardHeader.MainHeaderName.Equals(activeMainHeaderName))
                {
                    // White when this page has been visited, grey (203,203,203) otherwise. An
                    // unvisited group also gets no click handler.
                    headerLabel = UpdateControl(wizardHeader.MainHeaderId, wizardHeader.MainHeaderName, activePanelsList.Contains(wizardHeader) ? Color.White : Color.FromArgb(203, 203, 203), System.Drawing.FontStyle.Bold);
                    if (headerFlowLayout.Controls.ContainsKey(headerLabel.LabelName))
                    {
                        break;
                    }
                    headerFlowLayout.Controls.Add(headerLabel);
                    return;
                }

                LabelControl subHeaderLabel;
                // Adds one label per sub-header id; ContainsKey keeps out duplicates from other
                // pages of the same sub header.
                if (!wizardHeader.SubHeaderName.Equals(activeSubHeaderName))
                {
                    // Green (50,173,60) when the page is configured, grey otherwise.
                    if (wizardHeader.IsConfigured)
                        subHeaderLabel = UpdateControl(wizardHeader.SubHeaderId, wizardHeader.SubHeaderName, Color.FromArgb(50, 173, 60), System.Drawing.FontStyle.Bold);
                    else
                        subHeaderLabel = UpdateControl(wizardHeader.SubHeaderId, wizardHeader.SubHeaderName, wizardHeader.SubHeaderName.Equals(activeSubHeaderName) ? Color.FromArgb(50, 173, 60) : Color.FromArgb(203, 203, 203), System.Drawing.FontStyle.Bold);
                    if (!subHeaderFlowLayout.Controls.ContainsKey(subHeaderLabel.LabelName))
                    {
                        subHeaderFlowLayout.Controls.Add(subHeaderLabel);
                    }
                }
                else
                {

                    CustomPicLabel picLabel;
                    Image picImage;
                    string ImageName;
                    // Chooses colour and image in priority order. The active page is blue
                    // (33,155,253) with its active image. A visited and configured page is green
                    // with its configured image. Any other page is grey with its non-configured
                    // image.
                    if (wizardHeader == GetActiveWizardPanel()) //highlighted blue
                    {
                        // An empty path falls back to "No_Image.png" in the same folder.
                        ImageName = string.IsNullOrEmpty(wizardHeader.ActiveImagePath) ? "No_Image.png" : wizardHeader.ActiveImagePath;
                        // Image.FromFile throws FileNotFoundException for a missing file and keeps
                        // the file locked until the image is disposed. ClearAndDisposeControls
                        // releases these images on the next rebuild.
                        picImage = Image.FromFile(BitmapsFolderPath + Path.DirectorySeparatorChar + ImageName);
                        picLabel = UpdateCustomControl(picImage, wizardHeader.PanelId, wizardHeader.PanelHeaderName, Color.FromArgb(33, 155, 253), System.Drawing.FontStyle.Bold);
                    }
                    else if (ActiveWizardPanellist.Contains(wizardHeader) && wizardHeader.IsConfigured) //highlighted green
                    {
                        ImageName = string.IsNullOrEmpty(wizardHeader.ConfiguredImagePath) ? "No_Image.png" : wizardHeader.ConfiguredImagePath;
                        picImage = Image.FromFile(BitmapsFolderPath + Path.DirectorySeparatorChar + ImageName);
                        picLabel = UpdateCustomControl(picImage, wizardHeader.PanelId, wizardHeader.PanelHeaderName, Color.FromArgb(50, 173, 60), System.Drawing.FontStyle.Bold);
                    }
                    else
                    {
                        //label is grey - default
                        ImageName = string.IsNullOrEmpty(wizardHeader.NonConfiguredImagePath) ? "No_Image.png" : wizardHeader.NonConfiguredImagePath;
                        picImage = Image.FromFile(BitmapsFolderPath + Path.DirectorySeparatorChar + ImageName);
                        picLabel = UpdateCustomControl(picImage, wizardHeader.PanelId, wizardHeader.PanelHeaderName, Color.FromArgb(203, 203, 203), System.Drawing.FontStyle.Bold);
                    }

                    // Underlining marks the main header and sub header that contain the active
                    // page.
                    headerLabel = UpdateControl(wizardHeader.MainHeaderId, wizardHeader.MainHeaderName, Color.White, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
                    subHeaderLabel = UpdateControl(wizardHeader.SubHeaderId, wizardHeader.SubHeaderName, Color.FromArgb(50, 173, 60), System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);

                    if (!headerFlowLayout.Controls.ContainsKey(headerLabel.LabelName))
                    {
                        headerFlowLayout.Controls.Add(headerLabel);
                    }
                    // Spacers are added before the first real label, so they sit leftmost in the
                    // flow. Their fixed names keep them to one per strip until the next clear. The
                    // menu spacer is 15 wide and 95 tall.
                    if (!subHeaderFlowLayout.Controls.ContainsKey("dummySubLabel")) //Add a dummyLabel
                    {
                        Label dummyLabel = new Label();
                        dummyLabel.Name = "dummySubLabel";
                        dummyLabel.Text = "";
                        dummyLabel.AutoSize = true;
                        subHeaderFlowLayout.Controls.Add(dummyLabel);
                    }
                    if (!subHeaderFlowLayout.Controls.ContainsKey(subHeaderLabel.LabelName))
                    {
                        subHeaderFlowLayout.Controls.Add(subHeaderLabel);
                    }
                    if (!menuLayoutPanel.Controls.ContainsKey("dummyLabel")) //Add a dummyLabel
                    {
                        Label dummyLabel = new Label();
                        dummyLabel.Name = "dummyLabel";
                        dummyLabel.Size = new Size(15, 95);
                        menuLayoutPanel.Controls.Add(dummyLabel);
                    }
                    // Adds one picture label per PanelId.
                    if (!menuLayoutPanel.Controls.ContainsKey(picLabel.LabelName))
                    {
                        menuLayoutPanel.Controls.Add(picLabel);
                    }
                }
            }
        }
        /// <summary>
        /// Unsubscribes Panels from being clickable
        /// </summary>
        public void UnSubscribeClickedAction()
        {
            // Only labels of visited pages were given handlers, so walking the visited list
            // reaches all of them.
            foreach (var wizardHeader in ActiveWizardPanellist)
            {
                if (headerFlowLayout.Controls.ContainsKey(wizardHeader.MainHeaderId))
                {

                    headerFlowLayout.Controls[wizardHeader.MainHeaderId].Click -= OnWizardMainHeaderClicked;
                    headerFlowLayout.Controls[wizardHeader.MainHeaderId].MouseHover -= OnLabelMouseHover;
                    headerFlowLayout.Controls[wizardHeader.MainHeaderId].MouseLeave -= OnLabelMouseLeave;


                }
                if (subHeaderFlowLayout.Controls.ContainsKey(wizardHeader.SubHeaderId))
                {
                    subHeaderFlowLayout.Controls[wizardHeader.SubHeaderId].Click -= OnWizardSubHeaderClicked;
                    subHeaderFlowLayout.Controls[wizardHeader.SubHeaderId].MouseHover -= OnLabelMouseHover;
                    subHeaderFlowLayout.Controls[wizardHeader.SubHeaderId].MouseLeave -= OnLabelMouseLeave;


                }
                if (menuLayoutPanel.Controls.ContainsKey(wizardHeader.PanelId))
                {
                    menuLayoutPanel.Controls[wizardHeader.PanelId].Click -= OnPanelLabelClicked;
                    menuLayoutPanel.Controls[wizardHeader.PanelId].MouseHover -= OnLabelMouseHover;
                    menuLayoutPanel.Controls[wizardHeader.PanelId].MouseLeave -= OnLabelMouseLeave;

                }
            }
        }
        /// <summary>
        /// Subscribes Panels to be clickable
        /// </summary>
        public void SubscribeToOnClickedAction()
        {
            foreach (var wizardHeader in ActiveWizardPanellist)
            {
                if (headerFlowLayout.Controls.ContainsKey(wizardHeader.MainHeaderId))
                {

                    // Removing before adding means repeated calls leave exactly one copy of each
                    // handler, so a click does not fire once per earlier call.
                    headerFlowLayout.Controls[wizardHeader.MainHeaderId].Click -= OnWizardMainHeaderClicked;
                    headerFlowLayout.Controls[wizardHeader.MainHeaderId].Click += OnWizardMainHeaderClicked;
                    headerFlowLayout.Controls[wizardHeader.MainHeaderId].MouseHover -= OnLabelMouseHover;
                    headerFlowLayout.Controls[wizardHeader.MainHeaderId].MouseHover += OnLabelMouseHover;
                    headerFlowLayout.Controls[wizardHeader.MainHeaderId].MouseLeave -= OnLabelMouseLeave;
                    headerFlowLayout.Controls[wizardHeader.MainHeaderId].MouseLeave += OnLabelMouseLeave;


                }
                if (subHeaderFlowLayout.Controls.ContainsKey(wizardHeader.SubHeaderId))
                {
                    subHeaderFlowLayout.Controls[wizardHeader.SubHeaderId].Click -= OnWizardSubHeaderClicked;
                    subHeaderFlowLayout.Controls[wizardHeader.SubHeaderId].Click += OnWizardSubHeaderClicked;
                    subHeaderFlowLayout.Controls[wizardHeader.SubHeaderId].MouseHover -= OnLabelMouseHover;
                    subHeaderFlowLayout.Controls[wizardHeader.SubHeaderId].MouseHover += OnLabelMouseHover;
                    subHeaderFlowLayout.Controls[wizardHeader.SubHeaderId].MouseLeave -= OnLabelMouseLeave;
                    subHeaderFlowLayout.Controls[wizardHeader.SubHeaderId].MouseLeave += OnLabelMouseLeave;


                }
                if (menuLayoutPanel.Controls.ContainsKey(wizardHeader.PanelId))
                {
                    menuLayoutPanel.Controls[wizardHeader.PanelId].Click -= OnPanelLabelClicked;
                    menuLayoutPanel.Controls[wizardHeader.PanelId].Click += OnPanelLabelClicked;
                    menuLayoutPanel.Controls[wizardHeader.PanelId].MouseHover -= OnLabelMouseHover;
                    menuLayoutPanel.Controls[wizardHeader.PanelId].MouseHover += OnLabelMouseHover;
                    menuLayoutPanel.Controls[wizardHeader.PanelId].MouseLeave -= OnLabelMouseLeave;
                    menuLayoutPanel.Controls[wizardHeader.PanelId].MouseLeave += OnLabelMouseLeave;

                }

            }
        }


        internal void ExecuteInfoDetails(string infoId, object value)
        {
            // Presenter info pushes may arrive on other threads. BeginInvoke replays the call on
            // the UI thread and returns at once without waiting for it. Unknown ids are ignored.
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(() => ExecuteInfoDetails(infoId, value)));
                return;
            }

            switch (infoId)
            {
                case "ResetCRDetails":
                    // All CR panles needs to be cleared, styling before CR selction time
                    ResetCR();
                    break;
                case "NotifyDataModelChange":
                    NotifyDataModelChange(value);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Used to notify the Active panel on the update of datamodel from the other panels.
        /// This method calls the Active pages OnDataModelChange Method.
        /// </summary>
        private void NotifyDataModelChange(object value)
        {
            if (_activeWizard != null)
            {
                // Only the active page hears about the change.
                _activeWizard?.OnDataModelChange(value);
            }
        }
        /// <summary>
        /// Reset the CR => Resetting Each Panel in the list. 
        /// Reset to Active Panel 1, to avoid the ghosting of other condition trigger
        /// The Active Panel will do the relevant initial panel update in its code
        /// </summary>
        private void ResetCR()
        {
            // Each visited page gets OnReset before the list is emptied. Pages never visited are
            // not reset.
            foreach (var CRPanel in ActiveWizardPanellist)
            {
                CRPanel.OnReset();
            }
            ActiveWizardPanellist.Clear();
            // First().Key is a MainHeaderId, while FindWizardPage compares PanelId against the
            // now-empty visited list, so the lookup finds nothing. The empty-list branch of
            // UpdatePanelWizardLabelAppearance then activates the first page of the first group.
            // First() throws InvalidOperationException when no pages were loaded.
            var headerName = TotalHeadersInDictionary.First().Key;
            FindAndSetActiveWizardPanel(headerName);
        }
        /// <summary>
        /// Get the WizardHeader from the TotalHeadersInDictionary, to get the main,sub header info and set the current active panel name
        /// </summary>
        private IWizardHeaders GetWizardHeaderFromAllHeader(string panelId)
        {
            // The key is the MainHeaderId carried as the clicked header label's name; an unknown
            // key throws KeyNotFoundException. Returns the active page if it belongs to this
            // group, else the group's first page, so clicking the current group keeps the current
            // page.
            IWizardHeaders wizardHeader = TotalHeadersInDictionary[panelId].First();
            foreach (IWizardHeaders panelAvailable in TotalHeadersInDictionary[panelId].Where(panelAvailable => panelAvailable == GetActiveWizardPanel()))
            {
                wizardHeader = panelAvailable;
            }
            return wizardHeader;
        }

        /// <summary>
        /// Creates a header label with the given text, colour and font style
        /// </summary>
        private LabelControl UpdateControl(string labelId, string labelToUpdate, Color color, System.Drawing.FontStyle fontStyle)
        {
            var lablel = new LabelControl
            {
                LabelName = labelId,
                LabelText = labelToUpdate,
                LabelForeColor = color,
                LabelFontStyle = fontStyle
            };

            lablel.UpdateLabelControl();
            return lablel;
        }

        /// <summary>
        /// Creates a picture label with the given image, text, colour and font style
        /// </summary>
        private CustomPicLabel UpdateCustomControl(Image ImageToSet, string labelId, string labelToUpdate, Color color, System.Drawing.FontStyle fontStyle)
        {
            var customPicLabel = new CustomPicLabel
            {
                ImageToSet = ImageToSet,
                LabelName = labelId,
                LabelText = labelToUpdate,
                LabelForeColor = color,
                LabelFontStyle = fontStyle
            };

            customPicLabel.UpdateLabelControl();
            return customPicLabel;
        }

        /// <summary>
        /// Get the wizard panel based on the label clicked
        /// </summary>
        private IWizardHeaders GetSelectedWizard(string selectedPanelId)
        {
            // Searches only visited pages. An unvisited id yields null, and the click does
            // nothing.
            return ActiveWizardPanellist.FirstOrDefault(panel => panel.PanelId.Equals(selectedPanelId));
        }

        internal void SetEnablePanelButtons(PanelButtons buttons)
        {
            // The argument alone decides each button. For example, Back|Next enables Back and Next
            // and disables Reset and Extra.
            _buttonEnableState |= buttons;
            BackButtonEnable = (buttons & PanelButtons.Back) == PanelButtons.Back;
            NextButtonEnable = (buttons & PanelButtons.Next) == PanelButtons.Next;
            ResetButtonEnable = (buttons & PanelButtons.Reset) == PanelButtons.Reset;
            ExtraButtonEnable = (buttons & PanelButtons.ExtraButton) == PanelButtons.ExtraButton;
        }

        /// <summary>
        /// Position of the active page in the visited list. It returns 0 both for the first
        /// position and when nothing matches, so 0 does not tell those cases apart.
        /// </summary>
        public int GetActiveWizardIndex()
        {
            var activePanel = GetActiveWizardPanel();
            if (activePanel != null)
            {

                for (int i = 0; i < ActiveWizardPanellist.Count; ++i)
                {
                    if (activePanel == ActiveWizardPanellist[i])
                    {
                        return i;
                    }
                }
            }
            return 0;
        }

        public IWizardHeaders GetActiveWizardPanel()
        {
            return _activeWizard;
        }

        public string GetActiveSubHeaderName()
        {
            return _activeWizard.SubHeaderName;
        }

        public string GetActiveMainHeaderName()
        {
            return _activeWizard.MainHeaderName;
        }

        public void FindAndSetActiveWizardPanel(string panelName)
        {
            var panel = FindWizardPage(panelName);
            if (panel != null)
            {
                SetActiveWizard(panel);
            }
            UpdateButtonStates();
            UpdatePanelWizardLabelAppearance(ActiveWizardPanellist);
        }

        public virtual void UpdateButtonStates()
        {
            // Compares the visited-list index with the last position in TotalWizardInList. With 5
            // pages, index 4 renames Next to Finish and disables it, and index 0 disables Back.
            // Index 2 with 3 visited pages enables both. With a single page, index 0 equals
            // Count-1, so the Finish branch wins. When no branch matches, the buttons keep their
            // state.
            if (GetActiveWizardIndex().Equals(TotalWizardInList.Count - 1))
            {
                NextButtonName = "Finish";
                BackButtonEnable = true;
                NextButtonEnable = false;
            }
            else if (GetActiveWizardIndex().Equals(0))
            {
                NextButtonName = "Next";
                BackButtonEnable = false;
                NextButtonEnable = true;
            }
            else if (ActiveWizardPanellist.Count > 1 && ActiveWizardPanellist.Count <= TotalWizardInList.Count)
            {
                NextButtonName = "Next";
                BackButtonEnable = true;
                NextButtonEnable = true;
            }
        }

        public IWizardHeaders FindWizardPage(string panelId)
        {
            // Matches by PanelId among visited pages only.
            return ActiveWizardPanellist.FirstOrDefault(panelName => panelName.PanelId == panelId);
        }

        public void AddWizardPanels(IWizardHeaders panelWizard)
        {
            // Receives the panelContext that UpdatePanelDetails set beforehand.
            panelWizard.OnSetContext(panelContext);
            TotalWizardInList.Add(panelWizard);
        }

        private string SetWizardPanel(int delta)
        {
            // The index comes from the visited list but is used as a position in
            // TotalWizardInList. When pages are visited in order, the two agree: visited A,B with
            // B active gives 1, and Next selects TotalWizardInList[2].
            var index = GetActiveWizardIndex();
            var newIndex = index + delta;
            // Out-of-range targets stay on the current page. With 5 pages, index 4 plus 1 gives 5,
            // which is not below 5, so the index stays 4; page 0 minus 1 stays 0.
            if (newIndex < 0 || newIndex >= TotalWizardInList.Count)
            {
                newIndex = index;
            }
            var selectedWizardPanel = TotalWizardInList[newIndex];
            if (selectedWizardPanel != null)
            {
                // Adds the target to the visited list once, so PostSetWizardPanel can then find it
                // by id.
                if (!ActiveWizardPanellist.Contains(selectedWizardPanel))
                {
                    ActiveWizardPanellist.Add(selectedWizardPanel);
                }
            }
            return selectedWizardPanel.PanelId;
        }

        private void OnWizardMainHeaderClicked(object sender, EventArgs e)
        {
            // Label events are replayed on the UI thread before any state changes.
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(() => OnWizardMainHeaderClicked(sender, e)));
                return;
            }

            var control = sender as LabelControl;
            if (control != null)
            {
                // The header label's name is the group's MainHeaderId.
                var wizardHeader = GetWizardHeaderFromAllHeader(control.LabelName);
                if (wizardHeader != null)
                {
                    SetActiveWizard(wizardHeader);
                    UpdateButtonStates();
                    UpdatePanelWizardLabelAppearance(ActiveWizardPanellist);
                }
            }
        }

        private void OnWizardSubHeaderClicked(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(() => OnWizardMainHeaderClicked(sender, e)));
                return;
            }

            var control = sender as LabelControl;
            if (control != null)
            {
                // Picks the first page with this SubHeaderId in any group, whether or not it has
                // been visited.
                var wizardHeader = GetWizardHeaderFromSubHeader(control.LabelName);
                if (wizardHeader != null)
                {
                    SetActiveWizard(wizardHeader);
                    UpdateButtonStates();
                    UpdatePanelWizardLabelAppearance(ActiveWizardPanellist);
                }
            }
        }
        private IWizardHeaders GetWizardHeaderFromSubHeader(string labelName)
        {
            // Scans groups in dictionary order and returns the first match, or null when none
            // matches.
            foreach (var panels in TotalHeadersInDictionary.Values)
            {
                foreach (var panel in panels)
                {
                    if (panel.SubHeaderId == labelName)
                    {
                        return panel;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Get the panel picture label, which will make the relevant panel active
        /// </summary>
        private void OnPanelLabelClicked(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(() => OnPanelLabelClicked(sender, e)));
                return;
            }

            var control = sender as CustomPicLabel;
            if (control != null)
            {
                var wizardHeader = GetSelectedWizard(control.LabelName);
                if (wizardHeader != null)
                {
                    SetActiveWizard(wizardHeader);
                    UpdateButtonStates();
                    UpdatePanelWizardLabelAppearance(ActiveWizardPanellist);
                }
            }
        }

        private void OnLabelMouseHover(object sender, EventArgs e)
        {
            // Shows a hand cursor over the whole panel while the pointer is on a clickable label.
            this.Cursor = Cursors.Hand;
        }

        private void OnLabelMouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        private void PostSetWizardPanel(PanelPageEventArgs pe)
        {
            // Null or cancelled arguments do nothing. Otherwise the page is activated by id, which
            // finds only visited pages.
            if (pe != null && !pe.Cancel)
            {
                FindAndSetActiveWizardPanel(pe.NewPanelLabel);
            }
        }


        #endregion

        private void curvedBtnNext_Click(object sender, EventArgs e)
        {
            SetNextWizardPanel();
        }
        /// <summary>
        /// virtual method, which can be overrides for special case like summary panel going to assitant panel
        /// </summary>
        public virtual void SetNextWizardPanel()
        {
            //Next Page => check For page Clients before proceeding.
            var pe = new PanelPageEventArgs { NewPanelLabel = this.panelId, Cancel = false };
            // The active page may veto with Cancel, for example while its inputs are incomplete.
            _activeWizard?.OnNext(pe);
            if (!pe.Cancel)
            {
                // Moves one step forward in traversal order. On the last page the index is
                // clamped, so the same page is activated again.
                var panelName = SetWizardPanel(+1);
                pe.NewPanelLabel = panelName;
                PostSetWizardPanel(pe);
            }
        }



        private void curvedBtnBack_Click(object sender, EventArgs e)
        {
            // Cleared before navigating, so code reading ResetFunction during the back step sees
            // false.
            ResetFunction = false;
            SetPreviousWizardPanel();
        }

        private void curvedExtraButton_Click(object sender, EventArgs e)
        {
            // Hands the extra button to the active page; does nothing when no page is active.
            _activeWizard?.OnAdditionaButtonClicked();
        }

        private void curvedBtnReset_Click(object sender, EventArgs e)
        {
            // Reads the active page without a null check and hands it the reset.
            var wizard = _activeWizard;
            wizard.OnReset();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up the outer panel, the page area, the button bar and its four buttons. Text,
        /// layout and sizes partly come from the resource file through ApplyResources. The buttons
        /// fill columns 1 to 4 of tableLayoutForButtons, leaving column 0 free, and each Click is
        /// wired to its handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CRContainerPanel));
            this.shadowPanel1 = new ShadowPanel();
            this.panelContainer = new Panel();
            this.curvedPanel1 = new CurvedPanel();
            this.label2 = new Label();
            this.label1 = new Label();
            this.tableLayoutForButtons = new TableLayoutPanel();
            this.curvedBtnReset = new CurvedButton();
            this.curvedExtraBtn = new CurvedButton();
            this.curvedBtnBack = new CurvedButton();
            this.curvedBtnNext = new CurvedButton();
            this.shadowPanel1.SuspendLayout();
            this.curvedPanel1.SuspendLayout();
            this.tableLayoutForButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // shadowPanel1
            // 
            this.shadowPanel1.AutoScroll = true;
            this.shadowPanel1.BorderStyle = BorderStyle.Fixed3D;
            this.shadowPanel1.Controls.Add(this.panelContainer);
            this.shadowPanel1.Controls.Add(this.curvedPanel1);
            this.shadowPanel1.Name = "shadowPanel1";
            this.shadowPanel1.Size = new Size(1086, 800);
            // 
            // panelContainer
            // 
            resources.ApplyResources(this.panelContainer, "panelContainer");
            this.panelContainer.Location = new Point(3, 169);
            this.panelContainer.Name = "panelContainer";
            this.panelContainer.Size = new Size(1077, 564);
            // 
            // curvedPanel1
            // 
            this.curvedPanel1.Controls.Add(this.label2);
            this.curvedPanel1.Controls.Add(this.label1);
            this.curvedPanel1.Controls.Add(this.tableLayoutForButtons);
            resources.ApplyResources(this.curvedPanel1, "curvedPanel1");
            this.curvedPanel1.Name = "curvedPanel1";
            this.curvedPanel1.Size = new Size(1082, 56);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = Color.FromArgb(220, 10, 10);
            this.label1.Name = "label1";
            // 
            // tableLayoutForButtons
            // 
            resources.ApplyResources(this.tableLayoutForButtons, "tableLayoutForButtons");
            this.tableLayoutForButtons.Controls.Add(this.curvedBtnReset, 1, 0);
            this.tableLayoutForButtons.Controls.Add(this.curvedExtraBtn, 2, 0);
            this.tableLayoutForButtons.Controls.Add(this.curvedBtnBack, 3, 0);
            this.tableLayoutForButtons.Controls.Add(this.curvedBtnNext, 4, 0);
            this.tableLayoutForButtons.Location = new Point(592, 9);
            this.tableLayoutForButtons.Name = "tableLayoutForButtons";
            // 
            // curvedBtnReset
            // 
            resources.ApplyResources(this.curvedBtnReset, "curvedBtnReset");
            this.curvedBtnReset.Name = "curvedBtnReset";
            this.curvedBtnReset.UseVisualStyleBackColor = true;
            this.curvedBtnReset.Click += new EventHandler(this.curvedBtnReset_Click);
            // 
            // curvedExtraBtn
            // 
            resources.ApplyResources(this.curvedExtraBtn, "curvedExtraBtn");
            this.curvedExtraBtn.Name = "curvedExtraBtn";
            this.curvedExtraBtn.UseVisualStyleBackColor = true;
            this.curvedExtraBtn.Click += new EventHandler(this.curvedExtraButton_Click);
            // 
            // curvedBtnBack
            // 
            resources.ApplyResources(this.curvedBtnBack, "curvedBtnBack");
            this.curvedBtnBack.Name = "curvedBtnBack";
            this.curvedBtnBack.UseVisualStyleBackColor = true;
            this.curvedBtnBack.Click += new EventHandler(this.curvedBtnBack_Click);
            // 
            // curvedBtnNext
            // 
            resources.ApplyResources(this.curvedBtnNext, "curvedBtnNext");
            this.curvedBtnNext.Name = "curvedBtnNext";
            this.curvedBtnNext.UseVisualStyleBackColor = true;
            this.curvedBtnNext.Click += new EventHandler(this.curvedBtnNext_Click);
            // 
            // CRContainerPanel
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.BackColor = Color.White;
            this.Controls.Add(this.shadowPanel1);
            this.Name = "CRContainerPanel";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.Size = new Size(1225, 894);
            this.shadowPanel1.ResumeLayout(false);
            this.curvedPanel1.ResumeLayout(false);
            this.curvedPanel1.PerformLayout();
            this.tableLayoutForButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
