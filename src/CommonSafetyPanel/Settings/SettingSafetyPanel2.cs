/*
 * Hosts the safety configuration screens: a selection area offers Create and Open buttons, and a
 * contents area holds a child panel fetched by the id "SafetyBasePanelDirectLogic". A lazily
 * created SafetyHomePanelHmiPresenter is shared by every method to read the stored password and
 * the navigation code and to send dialog and import requests, so CreateHMIPresenter must run
 * before BuildLayout or the button handlers. ShowSafetyConfiguration swaps in a freshly built
 * child panel, and the child's CancelEvent swaps back to the selection area.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Windows.Forms;

using CommonSafetyPanel.Common;

using GUILibraryInterfaces.BaseClassContainer;
using GUILibraryInterfaces.UIPresenter;
using CommonSafetyPanel.src.Settings.Common;
using CommonDtmShared;
using System.Drawing;

#endregion Using Directives

namespace CommonSafetyPanel.Settings
{
    /// <summary>
    /// User control serves as the parent panel for all SSP 2 panels
    /// </summary>
    public partial class SettingSafetyPanel2 : CommonBaseSafetyPanel
    {
        #region PRIVATE VARIABLES

        private IPanelContainer _oldPanel;

        private bool locateDeviceButtonState;

        /// <summary>
        /// Created only by CreateHMIPresenter and also stored as the base hmiPresenter; BuildLayout
        /// and CanContinueOpeningSafetyConfiguration dereference it without a null check.
        /// </summary>
        private SafetyHomePanelHmiPresenter _safetyHomePanelHmiPresenter;

        #endregion PRIVATE VARIABLES

        #region CONSTUCTOR

        /// <summary>
        /// Parametersless constructor initializes the InitializeComponents()
        /// </summary>
        public SettingSafetyPanel2()
        {
            this.InitializeComponent();
        }

        #endregion CONSTUCTOR

        #region PUBLIC METHODS

        /// <summary>
        /// The BuildLayout to initialise the HMI presenter and subscribe the events
        /// </summary>
        /// <param name="context"></param>
        public override void BuildLayout(string context)
        {
            base.BuildLayout(context);

            // A non-null, non-empty password means a configuration already exists, so it opens
            // with IsReadWriteMode forced to false; otherwise the visibility of the two areas is
            // left unchanged.
            object safetyPassword = this._safetyHomePanelHmiPresenter.GetInfo("SafetyPassword");
            if (safetyPassword != null && !String.IsNullOrEmpty(safetyPassword.ToString()))
            {
                this.ShowSafetyConfiguration(false, true);
            }
        }

        /// <summary>
        /// event to manage the panels visibility based on button clicks.
        /// </summary>
        public void ManagePanelVisibility()
        {
            if (this._safetyHomePanelHmiPresenter != null)
            {
                // Navigation codes are compared as strings, so a numeric value or any code other
                // than 2, 3, 4, 6 or 7 does nothing.
                if (this._safetyHomePanelHmiPresenter.SafetyScreenNavigation == "3")
                {
                    object safetyPassword = this._safetyHomePanelHmiPresenter.GetInfo("SafetyPassword");
                    if (safetyPassword != null)
                    {
                        // ResetSafetyMode is cleared only when a password value exists; a null
                        // password skips both the reset and any panel change.
                        this._safetyHomePanelHmiPresenter.SetInfo("ResetSafetyMode", "");

                        if (!String.IsNullOrEmpty(safetyPassword.ToString()))
                        {
                            this.ShowSafetyConfiguration(false, true);
                        }
                        else
                        {
                            // An empty password means no configuration remains, so the selection
                            // buttons are shown again.
                            this.ResetDTMWindow();
                        }
                    }
                }
                else if (this._safetyHomePanelHmiPresenter.SafetyScreenNavigation == "2")
                {
                    // Default arguments leave applyLock false, so the child keeps whatever
                    // IsReadWriteMode it builds with.
                    this.ShowSafetyConfiguration();
                }
                else if (this._safetyHomePanelHmiPresenter.SafetyScreenNavigation == "4")
                {
                    this.ShowSafetyConfiguration(false, true);
                }
                else if (this._safetyHomePanelHmiPresenter.SafetyScreenNavigation == "7") //ModifyResetPassword_OK :7
                {
                    this.ShowSafetyConfiguration(false, true);
                }
                else if (this._safetyHomePanelHmiPresenter.SafetyScreenNavigation == "6")
                {
                    // The child is rebuilt with RetainSelection true and no lock applied.
                    this.ShowSafetyConfiguration(true, false, true);
                }
            }
        }


        /// <summary>
        /// Only toggles visibility; the old child stays in panelContents until the next
        /// ShowSafetyConfiguration clears it.
        /// </summary>
        private void ResetDTMWindow()
        {
            this.panelContents.Visible = false;
            this.panelSelection.Visible = true;
        }
        /// <summary>
        /// event to subscribe the CancelEvent from the child panel.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ctrll_CancelEvent(object sender, EventArgs e)
        {
            // Raised by the hosted child panel, subscribed in ShowSafetyConfiguration.
            ResetDTMWindow();
        }

        public event EventHandler CancelEvent;
        /// <summary>
        /// The HMIPresenter is created and return as an object.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public override HMIPresenter CreateHMIPresenter(string id)
        {
            // Later calls return the first instance and ignore their id argument.
            if (this._safetyHomePanelHmiPresenter == null)
            {
                this._safetyHomePanelHmiPresenter = new SafetyHomePanelHmiPresenter(id, this);
                this.hmiPresenter = _safetyHomePanelHmiPresenter;
            }
            return this._safetyHomePanelHmiPresenter;
        }
        /// <summary>
        /// Used destroy buildlayouts and to connect child layouts for the paranets. In this case connect SettingSafetyPanel2 to the SafetyBasePanelDirectLogic panel.
        /// </summary>
        /// <param name="isReadWrite"></param>
        /// <param name="applyLock"></param>
        /// <param name="retainSelection"></param>
        private void ShowSafetyConfiguration(bool isReadWrite = true, bool applyLock = false, bool retainSelection = false)
        {
            //Remove and destory the existing layout
            this.panelContents.Controls.Clear();

            if (this._oldPanel != null)
            {
                BaseSafetyPanel oldSafetyPanel = this._oldPanel as BaseSafetyPanel;
                if (oldSafetyPanel != null)
                {
                    // Unsubscribing before DestroyLayout stops a torn-down panel from switching
                    // this control back to the selection area.
                    oldSafetyPanel.CancelEvent -= this.ctrll_CancelEvent;
                    oldSafetyPanel.DestroyLayout();
                }
                this.panelContents.Controls.Clear();
            }

            string id = "SafetyBasePanelDirectLogic";
            IPanelContainer panelContainer = base.GetPanel(id);//create new 
            if (panelContainer != null)
            {
                Control ctrl = panelContainer as Control;
                BaseSafetyPanel safetyPanel = panelContainer as BaseSafetyPanel;
                // RetainSelection is set before BuildLayout so the child builds with that setting
                // in place.
                bool isReadWriteMode = isReadWrite;

                if (safetyPanel != null)
                {
                    safetyPanel.RetainSelection = retainSelection;
                }
                panelContainer.BuildLayout(id);
                if (safetyPanel != null)
                {
                    // Subscribed after the build so cancels only arrive from a fully built panel.
                    safetyPanel.CancelEvent += this.ctrll_CancelEvent;
                    safetyPanel.Dock = DockStyle.Fill;
                    // IsReadWriteMode is written only when applyLock is true; for example (false,
                    // true) gives a read-only child, while (true, true) after Create gives an
                    // editable one.
                    if(applyLock)
                    safetyPanel.IsReadWriteMode = isReadWriteMode;
                }
                if (ctrl != null)
                {
                    this.panelContents.Controls.Add(ctrl);
                }
            
                // If GetPanel returns null, contents stay cleared and the visibility of the two
                // areas does not change.
                this.panelContents.Visible = true;
                this.panelSelection.Visible = false;
            }
        }
        /// <summary>
        /// Commands Create new BUttton event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCreate_Click(object sender, EventArgs e)
        {
            // The presenter shows the password creation dialog and returns an array whose first
            // element is the modal result; a null or empty array, or any result other than OK,
            // leaves the selection area shown.
            object[] Resut = this._safetyHomePanelHmiPresenter.SendPerformActionRequest("ShowDialog", "SafetyCreatePassword") as object[];
            if (Resut != null && Resut.Length > 0)
            {
                if (Resut[0].Equals(CommonEnums.ModalResult.OK))
                {
                    this.ShowSafetyConfiguration(true,true);
                }
            }
        }
        /// <summary>
        /// Commands Open Button Event. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            // Opening stops before the file dialog when an existing password is present and
            // overwriting is refused.
            if (this._safetyHomePanelHmiPresenter != null && this.CanContinueOpeningSafetyConfiguration())
            {
                using (OpenFileDialog openFileDlg = new OpenFileDialog())
                {
                    openFileDlg.Title = Properties.Resources.ImportFile_OpenFileDialogHeader;
                    openFileDlg.Filter = Properties.Resources.ImportExportFile_Extension;

                    if (openFileDlg.ShowDialog().Equals(DialogResult.OK))
                    {
                        Input_OutputPanel inputOutputPanel = (Input_OutputPanel)this.GetPanel("Input_OutputPanel");

                        bool updateGraphicsPagesAndGoToEdit = false;
                        bool isRead = true;//ModifyResetPassword_OK
                        // The Input_OutputPanel is flagged only for the duration of the import
                        // request, then unflagged and told which radio choice to show; a null
                        // panel just skips both steps.
                        if (null != inputOutputPanel)
                            inputOutputPanel.fromResetMode = true;
                        // Arguments are the chosen file name, an empty string and the read flag
                        // true.
                        object[] result = (object[])this._safetyHomePanelHmiPresenter.SendPerformActionRequest("ImportSafetyFunction",
                            new object[] { openFileDlg.FileName, "", isRead });
                        if (null != inputOutputPanel)
                        {
                            inputOutputPanel.fromResetMode = false;
                            inputOutputPanel.radioControlSelected = "fromResetMode";//ModifyResetPassword_OK
                        }
                        if (result != null && result.Length > 0)//ModifyResetPassword_OK
                        {
                            // The first element reports whether the import was saved, the second
                            // whether to go to editing; both must be true to show the
                            // configuration.
                            bool isSavedAfterImport = (bool)result[0];

                            updateGraphicsPagesAndGoToEdit = (bool)result[1];
                            if (isSavedAfterImport && updateGraphicsPagesAndGoToEdit)
                            {
                                // With isRead true this passes false, so the imported
                                // configuration opens read-only with the lock applied.
                                this.ShowSafetyConfiguration(!isRead, true);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// checks whether an existing safety configuration may be overwritten.
        /// </summary>
        /// <returns></returns>
        private bool CanContinueOpeningSafetyConfiguration()
        {
            // Defaults to true, so with no stored password there is nothing to overwrite and
            // opening proceeds.
            bool canContinue = true;

            object safetyPassword = this._safetyHomePanelHmiPresenter.GetInfo("SafetyPassword");
            bool IsPresentSafetyPassword = safetyPassword != null && !String.IsNullOrEmpty(safetyPassword.ToString());
            if (IsPresentSafetyPassword)
            {
                object CanOverwrite = this._safetyHomePanelHmiPresenter.GetInfo("OverwriteExistingConfiguration");
                // Only a boolean answer can block; a null or non-bool value keeps canContinue
                // true, for example a string "false" still allows opening.
                if (CanOverwrite is bool)
                {
                    canContinue = (bool)CanOverwrite;
                }
            }

            return canContinue;
        }

        /// <summary>
        /// disposing panel components
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit dispose, before the base class
            // releases its own resources.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion PUBLIC METHODS

        #region DESIGNER GENERATED CODE

        /// <summary>
        /// This method initialises the component required for the safety panel and events needed
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingSafetyPanel2));
            this.panelSelection = new System.Windows.Forms.Panel();
            this.btnCreate = new System.Windows.Forms.Button();
            this.btnOpen = new System.Windows.Forms.Button();
            this.panelContents = new System.Windows.Forms.Panel();
            this.panelSelection.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelSelection
            // 
            this.panelSelection.Controls.Add(this.btnCreate);
            this.panelSelection.Controls.Add(this.btnOpen);
            resources.ApplyResources(this.panelSelection, "panelSelection");
            this.panelSelection.Name = "panelSelection";
            // 
            // btnCreate
            // 
            this.btnCreate.BackgroundImage = global::CommonSafetyPanel.Properties.Resources.CreateNew;
            resources.ApplyResources(this.btnCreate, "btnCreate");
            this.btnCreate.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.UseVisualStyleBackColor = true;
            this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
            // 
            // btnOpen
            // 
            this.btnOpen.BackgroundImage = global::CommonSafetyPanel.Properties.Resources.OpenImport;
            resources.ApplyResources(this.btnOpen, "btnOpen");
            this.btnOpen.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOpen.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // panelContents
            // 
            resources.ApplyResources(this.panelContents, "panelContents");
            this.panelContents.Name = "panelContents";
            // 
            // SettingSafetyPanel2
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelSelection);
            this.Controls.Add(this.panelContents);
            this.Name = "SettingSafetyPanel2";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.panelSelection.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion DESIGNER GENERATED CODE
    }
}
