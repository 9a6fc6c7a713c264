/*
 * Hosts a safety configuration screen: a list of selection buttons, one per safety sub-panel, and
 * a content area that shows the chosen sub-panel, above a status line and a row of action buttons.
 * Each selection button's ForeColor holds its state (greyed out, configured or active), and most
 * methods read and rewrite that colour to decide what the button may do. On the first BuildLayout
 * the panel asks its presenter for the panel list, creates the buttons, applies page status,
 * selects the first panel, then refreshes the status line and button states. The action buttons
 * pass password, report, export and transfer requests to the presenter as named requests, and
 * their results drive the status line. Methods that may be called off the UI thread post
 * themselves back onto it with BeginInvoke.
 */
namespace CommonSafetyPanel
{
    using CommonDtmPanels.Personalisation;
    using CommonDtmShared;
    using CommonDtmShared.SafetyModule;
    using CommonSafetyPanel.Properties;
    using GUILibraryInterfaces.BaseClassContainer;
    using GUILibraryInterfaces.UIPresenter;
    using HMIDeviceLibrary.SketchView;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// BaseSafetyPanel
    /// </summary>
    public partial class BaseSafetyPanel : SketchViewBase
    {
        /// <summary>
        /// nonAvilableOperation
        /// </summary>
        private List<string> nonAvilableOperation;

        /// <summary>
        /// isReadWriteMode
        /// </summary>
        private bool isReadWriteMode = false;

        /// <summary>
        /// changePassword
        /// </summary>
        private string changePassword;

        /// <summary>
        /// _layoutBuilt
        /// </summary>
        private bool _layoutBuilt = false;

        /// <summary>
        /// SafetyPanelsDictionaryLocal
        /// </summary>
        public Dictionary<string, IndividualPanelInfo> SafetyPanelsDictionaryLocal;

        /// <summary>
        /// panelContext
        /// </summary>
        private string panelContext = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseSafetyPanel"/> class.
        /// </summary>
        public BaseSafetyPanel()
        {
            // Creates the designer controls; pnlSelectionLayout and splitContainer1 exist only
            // after this call, so the next line depends on it.
            this.InitializeComponent();
            // Makes the selection list as wide as the left pane, whose size comes from the
            // designer resources.
            this.pnlSelectionLayout.Width = this.splitContainer1.Panel1.Width;
        }

        /// <summary>
        /// Gets or sets SelectedPanelColor.
        /// </summary>
        public Color SelectedPanelColor { get; set; } = Color.FromArgb(98, 100, 105);

        /// <summary>
        /// Gets or sets PanelHeaderColor.
        /// </summary>
        public Color PanelHeaderColor { get; set; } = Color.FromArgb(50, 173, 60);

        /// <summary>
        /// Gets or sets ActiveTextColor.
        /// </summary>
        public Color ActiveTextColor { get; set; } = Color.White;

        /// <summary>
        /// Gets or sets ConfiguredTextColor.
        /// </summary>
        public Color ConfiguredTextColor { get; set; } = Color.FromArgb(51, 51, 51);

        /// <summary>
        /// Gets or sets GreyedOutTextColor.
        /// </summary>
        public Color GreyedOutTextColor { get; set; } = Color.FromArgb(159, 160, 164);

        /// <summary>
        /// Gets or sets DefaultPanelColor.
        /// </summary>
        public Color DefaultPanelColor { get; set; } = Color.FromArgb(237, 237, 237);

        /// <summary>
        /// Gets or sets DefaultOrangeColor.
        /// </summary>
        public Color DefaultOrangeColor { get; set; } = Color.FromArgb(228, 127, 0);

        /// <summary>
        /// Gets or sets CurrentTab.
        /// </summary>
        /// <value>The CurrentTab button control.</value>
        private Button CurrentTab { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether IsReadWriteMode.
        /// </summary>
        /// <value>A value indicating whether ReadWriteMode is the case or not.</value>
        public bool IsReadWriteMode
        {
            get
            {
                return this.isReadWriteMode;
            }

            set
            {
                // The field is stored before the change handler runs, because the handler reads
                // IsReadWriteMode to pick the button text and the sub-panel's Enabled state.
                this.isReadWriteMode = value;
                this.IsReadWriteModePropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether RetainSelection.
        /// </summary>
        /// <value>A value indicating whether RetainSelection is the case or not.</value>
        public bool RetainSelection { get; set; }

        /// <summary>
        /// IsReadWriteModePropertyChanged
        /// </summary>
        private void IsReadWriteModePropertyChanged()
        {
            // The password button shows "change password" in read-write mode and "unlock"
            // otherwise.
            this.ChangePassword = this.IsReadWriteMode ? Resources.ChangePassword : Resources.UnlockConfig;
            // The foreach casts every child to Button; the list holds only the buttons added by
            // CreateSelectionLayout.
            foreach (Button b in this.pnlSelectionLayout.Controls)
            {
                // Only the active button (ActiveTextColor) is shown again, so its sub-panel is
                // rebuilt and gets Enabled set from the new mode.
                if (b.ForeColor == this.ActiveTextColor)
                {
                    this.ShowPanelContents(b);
                }
            }
        }

        /// <summary>
        /// ChangePassword
        /// </summary>
        public string ChangePassword
        {
            get
            {
                return this.buttonModifyPassword.Text;
            }

            set
            {
                // Off the UI thread the text is set later through BeginInvoke, so reading
                // ChangePassword right after a set can still return the old text.
                if (this.InvokeRequired)
                {
                    // A null value is ignored on both paths and leaves the current text in place.
                    if (value != null)
                    {
                        this.BeginInvoke(new MethodInvoker(() =>
                        {
                            if (value != null)
                            {
                                this.buttonModifyPassword.Text = value;
                            }

                            return;
                        }));
                    }
                }
                else
                {
                    if (value != null)
                    {
                        this.buttonModifyPassword.Text = value;
                    }
                }
            }
        }

        /// <summary>
        /// SetConfStatus
        /// </summary>
        /// <param name="statusValue">status value</param>
        private void SetConfStatus(int statusValue)
        {
            // Posts the same call onto the UI thread and returns, so the switch below always runs
            // on the UI thread.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => this.SetConfStatus(statusValue)));
                return;
            }

            // statusValue is compared with the ConfStatus values cast to int; a value matching no
            // case leaves the icon and text as they were.
            switch (statusValue)
            {
                case (int)SafetyModuleUtilityClass.ConfStatus.Error:
                    this.picTransferInfo.Image = Resources.exclamation;
                    this.lblTransferWarning.Text = Resources.SafetyConfNotValidated;
                    break;

                case (int)SafetyModuleUtilityClass.ConfStatus.KeyInRequired:
                    // Asks the presenter for the value shown in the key-in message; if
                    // hmiPresenter is null the key stays null.
                    string validationKey = (string)this.hmiPresenter?.GetInfo("GetCRC1Value");
                    // Pads the key to four digits, so "42" becomes "0042" while "12345" is
                    // unchanged; a null key stays null and string.Format then inserts an empty
                    // string.
                    validationKey = validationKey?.PadLeft(4, '0');
                    this.picTransferInfo.Image = Resources.exclamation;
                    this.lblTransferWarning.Text = string.Format(Resources.CRC2KeyInValue, validationKey);
                    break;

                case (int)SafetyModuleUtilityClass.ConfStatus.Approved:
                    this.picTransferInfo.Image = Resources.Tick;
                    this.lblTransferWarning.Text = Resources.SafetyTransferApproved;
                    break;

                case (int)SafetyModuleUtilityClass.ConfStatus.PasswordProtected:
                    this.picTransferInfo.Image = Resources.exclamation;
                    this.lblTransferWarning.Text = Resources.SftyConfPswdNotConfigured;
                    break;

                case (int)SafetyModuleUtilityClass.ConfStatus.None:
                    this.picTransferInfo.Image = Resources.exclamation;
                    this.lblTransferWarning.Text = Resources.SafetyTransferNotConfigured;
                    break;
            }
        }

        /// <summary>
        /// CheckPageEnableStatus
        /// </summary>
        /// <returns>the page enabling status</returns>
        private IList<string> CheckPageEnableStatus()
        {
            // Collects the text of every button that is configured or active, that is every page
            // not greyed out; the report request uses this list.
            List<string> configuredPage = this.pnlSelectionLayout.Controls.OfType<Button>()
    .ToList().Where(btnSelectionControl => btnSelectionControl.ForeColor.Equals(this.ConfiguredTextColor)
    || btnSelectionControl.ForeColor.Equals(this.ActiveTextColor)).Select(btnSelectionControl => btnSelectionControl.Text).ToList();
            return configuredPage;
        }

        /// <summary>
        /// UpdatePageVisitedStatus
        /// </summary>
        /// <param name="sectionState">sectionState value</param>
        internal void UpdatePageVisitedStatus(SafetySectionStatusInfo sectionState)
        {
            // A page can be selected only when its section is both visible and editable.
            bool isPageAccessible = sectionState.SectionVisible && sectionState.Editable;
            // A mandatory section is flagged with the exclamation image on its button.
            bool isPageError = sectionState.SectionMandatory;
            if (isPageAccessible)
            {
                // The handler is removed before it is added so repeated status updates never
                // attach it twice; removing a handler that is not attached does nothing.
                this.pnlSelectionLayout.Controls[sectionState.AssociatedGroupName].Click -= this.SelectionLayout_Click;
                this.pnlSelectionLayout.Controls[sectionState.AssociatedGroupName].Click += this.SelectionLayout_Click;
                // An active button keeps its active colour; any other accessible button becomes
                // configured.
                this.pnlSelectionLayout.Controls[sectionState.AssociatedGroupName].ForeColor =
                    this.pnlSelectionLayout.Controls[sectionState.AssociatedGroupName].ForeColor == this.ActiveTextColor ?
                    this.ActiveTextColor : this.ConfiguredTextColor;
                ((Button)this.pnlSelectionLayout.Controls[sectionState.AssociatedGroupName]).Image = isPageError ? Resources.exclamation : null;
            }
            else
            {
                // Unhooking the click keeps a greyed-out button from being selected.
                this.pnlSelectionLayout.Controls[sectionState.AssociatedGroupName].Click -= this.SelectionLayout_Click;
                this.pnlSelectionLayout.Controls[sectionState.AssociatedGroupName].ForeColor = this.GreyedOutTextColor;
                ((Button)this.pnlSelectionLayout.Controls[sectionState.AssociatedGroupName]).Image = null;
            }
        }

        /// <summary>
        /// Gets or sets BackOrResetUpdate.
        /// </summary>
        public string BackOrResetUpdate
        {
            get
            {
                // OnResetButtonClicked compares this text with Resources.BackButton to choose
                // between going back at once and asking to reset changes.
                return this.buttonCancel.Text;
            }

            set
            {
                // Same pattern as ChangePassword: null is ignored and off-thread sets are posted
                // asynchronously.
                if (this.InvokeRequired)
                {
                    if (value != null)
                    {
                        this.BeginInvoke(new MethodInvoker(() => { this.buttonCancel.Text = value; }));
                    }
                }
                else
                {
                    if (value != null)
                    {
                        this.buttonCancel.Text = value;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets ConfApprovalStatus.
        /// </summary>
        public SafetyModuleUtilityClass.ConfStatus ConfApprovalStatus { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Hmis Status.
        /// </summary>
        public bool HmisStatus { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether IsOnline.
        /// </summary>
        public bool IsOnline { private get; set; }

        /// <summary>
        /// UpdateButtonStates
        /// </summary>
        public void UpdateButtonStates()
        {
            // Marshals only when a window handle exists; without a handle the body runs on the
            // calling thread.
            if (this.InvokeRequired && this.IsHandleCreated)
            {
                this.BeginInvoke(new MethodInvoker(this.UpdateButtonStates));
                return;
            }

            // With action states from the presenter each button follows its own flag; without them
            // all three buttons are disabled below.
            if (((BaseSafetyPanelHmiPresenter)this.hmiPresenter).UserActionStates != null)
            {
                this.buttonExport.Enabled = ((BaseSafetyPanelHmiPresenter)this.hmiPresenter).UserActionStates.IsExportAllowed;
                this.btnSafetyReport.Enabled = ((BaseSafetyPanelHmiPresenter)this.hmiPresenter).UserActionStates.IsReportGenerationAllowed;
                this.buttonTransfer.Enabled = ((BaseSafetyPanelHmiPresenter)this.hmiPresenter).UserActionStates.IsTransferAllowed;
                return;
            }

            // No action states are known yet, so report, transfer and export stay off.
            this.btnSafetyReport.Enabled = false;
            this.buttonTransfer.Enabled = false;
            this.buttonExport.Enabled = false;
        }

        /// <summary>
        /// UpdateStatusNotification
        /// </summary>
        /// <param name="statusType">statusType value</param>
        /// <param name="statusObj">statusObj value</param>
        public void UpdateStatusNotification(Enum statusType, object statusObj)
        {
            // Posts itself to the UI thread once the handle exists, like UpdateButtonStates.
            if (this.InvokeRequired && this.IsHandleCreated)
            {
                this.BeginInvoke(new MethodInvoker(() => this.UpdateStatusNotification(statusType, statusObj)));
                return;
            }

            // The type pattern passes only StatusNotificationTypes values; an enum of any other
            // type is ignored.
            switch (statusType)
            {
                case StatusNotificationTypes type:
                    switch (type)
                    {
                        // Clears both the icon and the message.
                        case StatusNotificationTypes.ResetStatus:
                            this.picTransferInfo.Image = null;
                            this.lblTransferWarning.Text = string.Empty;
                            break;

                        case StatusNotificationTypes.TransferError:
                            // Only a boxed true shows the transfer error; false, null or any
                            // non-bool clears the line.
                            if (statusObj is bool && (bool)statusObj)
                            {
                                this.picTransferInfo.Image = Resources.exclamation;
                                this.lblTransferWarning.Text = Resources.SafetyTransferError;
                            }
                            else
                            {
                                this.picTransferInfo.Image = null;
                                this.lblTransferWarning.Text = string.Empty;
                            }

                            break;

                        case StatusNotificationTypes.ConfirmationStatus:
                            // The payload must be a boxed int; a boxed enum value fails the is int
                            // test, so OnTransferButtonClicked casts ConfStatus values to int
                            // before passing them.
                            if (statusObj is int)
                            {
                                int confirmationStatus = (int)statusObj;
                                this.SetConfStatus(confirmationStatus);
                            }

                            break;
                        case StatusNotificationTypes.TransferProgress:
                            // Only a boxed true shows the in-progress text; anything else leaves
                            // the line unchanged.
                            if (statusObj is bool && (bool)statusObj)
                            {
                                this.picTransferInfo.Image = null;
                                this.lblTransferWarning.Text = Resources.TransferInprogress;
                            }

                            break;
                    }

                    break;
            }
        }

        /// <summary>
        /// UpdatePageBasedOnSafetyIoMode
        /// </summary>
        /// <param name="value">value value</param>
        private void UpdatePageBasedOnSafetyIoMode(object value)
        {
            // Raises CancelEvent for any subscribers; with no subscriber nothing happens.
            this.CancelEvent?.Invoke(this, new CancelEventArgs());
        }

        /// <summary>
        /// Gets or sets UpdatePageBasedOnSafetyMode.
        /// </summary>
        /// <value>The UpdatePageBasedOnSafetyMode value.</value>
        public object UpdatePageBasedOnSafetyMode
        {
            set
            {
                // Write-only property: every assignment raises CancelEvent through
                // UpdatePageBasedOnSafetyIoMode.
                this.UpdatePageBasedOnSafetyIoMode(value);
            }
        }

        /// <summary>
        /// CancelEvent
        /// </summary>
        public event EventHandler CancelEvent;

        /// <summary>
        /// UpdateEachSectionConfiguration
        /// </summary>
        /// <param name="pageStatus">pageStatus value</param>
        private void UpdateEachSectionConfiguration(object pageStatus)
        {
            // Only an IDictionary<string, List<bool>> is applied; a payload of any other type
            // changes nothing.
            if (pageStatus is IDictionary<string, List<bool>> dictionary)
            {
                foreach (KeyValuePair<string, List<bool>> key in dictionary)
                {
                    // Keys are matched against button Names, which CreateSelectionLayout sets to
                    // the panel title; unmatched keys are skipped.
                    if (this.pnlSelectionLayout.Controls.ContainsKey(key.Key))
                    {
                        // The first flag marks the page accessible and the second marks an error,
                        // so an accessible entry needs at least two flags and a non-accessible one
                        // at least one.
                        if (key.Value[0])
                        {
                            this.pnlSelectionLayout.Controls[key.Key].Click -= this.SelectionLayout_Click;
                            this.pnlSelectionLayout.Controls[key.Key].Click += this.SelectionLayout_Click;
                            // An accessible page is set to configured even if it was active.
                            this.pnlSelectionLayout.Controls[key.Key].ForeColor = this.ConfiguredTextColor;
                            // When the error flag is false the button's current image is kept
                            // rather than cleared.
                            if (key.Value[1])
                            {
                                ((Button)this.pnlSelectionLayout.Controls[key.Key]).Image = Resources.exclamation;
                            }
                        }
                        else
                        {
                            // A non-accessible page loses its click handler, its colour and its
                            // image, so it cannot be selected.
                            this.pnlSelectionLayout.Controls[key.Key].Click -= this.SelectionLayout_Click;
                            this.pnlSelectionLayout.Controls[key.Key].ForeColor = this.GreyedOutTextColor;
                            ((Button)this.pnlSelectionLayout.Controls[key.Key]).Image = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// UpdatePageMandatoryStatus
        /// </summary>
        /// <param name="value">value value</param>
        internal void UpdatePageMandatoryStatus(object value)
        {
        }

        /// <summary>
        /// UpdatePageVisitedStatus
        /// </summary>
        /// <param name="selectedControlName">selected Control Name</param>
        /// <param name="value">value value</param>
        internal void UpdatePageVisitedStatus(string selectedControlName, bool value)
        {
            // true shows the exclamation image and false removes it; selectedControlName must
            // match a button Name.
            if (value)
            {
                ((Button)this.pnlSelectionLayout.Controls[selectedControlName]).Image = Resources.exclamation;
            }
            else
            {
                ((Button)this.pnlSelectionLayout.Controls[selectedControlName]).Image = null;
            }
        }

        /// <summary>
        /// BuildLayout
        /// </summary>
        /// <param name="context">Context argument</param>
        public override void BuildLayout(string context)
        {
            // The first call builds everything; later calls only reset the selection until
            // DestroyLayout clears the flag.
            if (!this._layoutBuilt)
            {
                // The base layout is built first, then the buttons, and only then is the context
                // passed to the presenter as the logic mode.
                base.BuildLayout(context);
                this.InitializePanel();
                this.hmiPresenter.SetInfo("SetLogicMode", context);
                // Set after building so a second BuildLayout skips the build.
                this._layoutBuilt = true;
            }
            else
            {
                // With RetainSelection set, the button chosen before stays selected.
                if (!this.RetainSelection)
                {
                    // First() needs a filled SafetyPanelsDictionaryLocal, which only
                    // InitializePanel sets, and it throws on an empty dictionary.
                    this.SelectFirstPanel(this.SafetyPanelsDictionaryLocal.First());
                }
            }
        }

        /// <summary>
        /// DestroyLayout
        /// </summary>
        public override void DestroyLayout()
        {
            // Clearing the flag and both control lists lets the next BuildLayout create the
            // buttons again without doubling them.
            if (this._layoutBuilt)
            {
                this._layoutBuilt = false;
                this.pnlSelectionLayout.Controls.Clear();
                this.pnlContents.Controls.Clear();
                base.DestroyLayout();
            }
        }

        /// <summary>
        /// InitializePanel
        /// </summary>
        private void InitializePanel()
        {
            // Nothing is built when the presenter is null or GetPanels does not return a
            // SafetyPanelInfo.
            if (this.hmiPresenter?.GetInfo("GetPanels") is SafetyPanelInfo safetyPanelInfo)
            {
                this.labelHeader.Text = safetyPanelInfo.PanelHeaderString;
                // Kept so each sub-panel is built with this context in ShowPanelContents.
                this.panelContext = safetyPanelInfo.Context;
                // One greyed-out button is created per entry, in the dictionary's enumeration
                // order.
                foreach (var eachSafetyPanel in safetyPanelInfo.SafetyPanelsDictionary)
                {
                    this.CreateSelectionLayout(eachSafetyPanel.Key, eachSafetyPanel.Value);
                }

                this.SafetyPanelsDictionaryLocal = safetyPanelInfo.SafetyPanelsDictionary;

                // Page status is fetched after the buttons exist, because
                // UpdateEachSectionConfiguration looks them up by name.
                var pageStatus = ((BaseSafetyPanelHmiPresenter)this.hmiPresenter).SendGetInfoRequest("GetPageStatus");
                if (pageStatus != null)
                {
                    this.UpdateEachSectionConfiguration(pageStatus);
                }

                // Selects the first entry of the dictionary; an empty dictionary makes First()
                // throw.
                this.SelectFirstPanel(this.SafetyPanelsDictionaryLocal.First());

                ((BaseSafetyPanelHmiPresenter)this.hmiPresenter).GetInitialUserActionStates();

                // Runs after GetInitialUserActionStates, so the status line and buttons use the
                // states it loaded.
                this.UpdateStatusNotificationByConnectionState();
                this.UpdateButtonStates();
            }
        }

        /// <summary>
        /// Update status message by connection state.
        /// </summary>
        public void UpdateStatusNotificationByConnectionState()
        {
            // Order of priority: a pending user action shows the transfer error, otherwise an
            // online device shows its confirmation status, otherwise the line is cleared.
            // UserActionStates must be non-null here.
            if (((BaseSafetyPanelHmiPresenter)this.hmiPresenter).UserActionStates.IsUserActionPending)
            {
                // IsUserActionPending is true on this path, so the error icon and text are shown.
                this.UpdateStatusNotification(StatusNotificationTypes.TransferError,
                    ((BaseSafetyPanelHmiPresenter)this.hmiPresenter).UserActionStates.IsUserActionPending);
            }
            else if (((BaseSafetyPanelHmiPresenter)this.hmiPresenter).UserActionStates.IsOnline)
            {
                this.UpdateStatusNotification(StatusNotificationTypes.ConfirmationStatus,
                                           ((BaseSafetyPanelHmiPresenter)this.hmiPresenter).UserActionStates.ConfStatus);
            }
            else
            {
                this.UpdateStatusNotification(StatusNotificationTypes.ResetStatus, null);
            }
        }

        /// <summary>
        /// SelectFirstPanel
        /// </summary>
        /// <param name="first">first value</param>
        private void SelectFirstPanel(KeyValuePair<string, IndividualPanelInfo> first)
        {
            // Buttons are matched by Tag, the panel id, not by Name; the match is enabled and
            // shown.
            foreach (var btn in this.pnlSelectionLayout.Controls)
            {
                if ((btn as Button)?.Tag as string == first.Key)
                {
                    ((Button)btn).Enabled = true;
                    this.ShowPanelContents((Button)btn);
                }
            }
        }

        /// <summary>
        /// CreateSelectionLayout
        /// </summary>
        /// <param name="PanelId">PanelId value</param>
        /// <param name="info">info value</param>
        private void CreateSelectionLayout(string PanelId, IndividualPanelInfo info)
        {
            // Name holds the panel title, which the name-based lookups use, while Tag holds the
            // panel id, which GetPanel and SelectFirstPanel use. Each new button starts greyed out
            // with no click handler; a click is attached only when page status marks it
            // accessible. Height is fixed at 30 and the width follows the list pane.
            Button btn = new Button
            {
                FlatStyle = FlatStyle.Flat,
                BackColor = this.pnlSelectionLayout.BackColor,
                Font = new System.Drawing.Font("Arial", 9F),
                Name = info.PanelTitle,
                UseVisualStyleBackColor = false,
                ImageAlign = ContentAlignment.MiddleRight,
                TextImageRelation = TextImageRelation.TextBeforeImage,
                Text = info.PanelTitle,
                TextAlign = ContentAlignment.MiddleLeft,
                Width = this.splitContainer3.Panel2.Width,
                Height = 30,
                Margin = new Padding(0, 0, 0, 0),
                ForeColor = this.GreyedOutTextColor,
                Tag = PanelId,
            };
            // The border takes the list's background colour and zero width, so only the text,
            // colour and image mark the button.
            btn.FlatAppearance.BorderColor = this.pnlSelectionLayout.BackColor;
            btn.FlatAppearance.BorderSize = 0;

            this.pnlSelectionLayout.Controls.Add(btn);
        }

        /// <summary>
        /// SelectionLayout_Click
        /// </summary>
        /// <param name="sender">sender value</param>
        /// <param name="e">e value</param>
        private void SelectionLayout_Click(object sender, EventArgs e)
        {
            // The sender is always the clicked selection button, since only those get this
            // handler.
            var btn = (Button)sender;
            if (btn != null)
            {
                this.ShowPanelContents(btn);
            }
        }

        /// <summary>
        /// ShowPanelContents
        /// </summary>
        /// <param name="selectedBtn">selectedBtn value</param>
        private void ShowPanelContents(Button selectedBtn)
        {
            // Posts the call onto the UI thread once a handle exists.
            if (this.InvokeRequired && this.IsHandleCreated)
            {
                this.BeginInvoke(new MethodInvoker(() => this.ShowPanelContents(selectedBtn)));
                return;
            }

            // The previous sub-panel is removed first, so only one sub-panel is ever in the
            // content area.
            this.pnlContents.Controls.Clear();
            selectedBtn.BackColor = this.SelectedPanelColor;
            // Records the selected button in CurrentTab.
            this.CurrentTab = selectedBtn;

            // The sub-panel is looked up by the button's Tag; if it is not an IPanelContainer the
            // area stays empty, but the button is still marked active below.
            if (this.GetPanel(selectedBtn.Tag as string) is IPanelContainer panel)
            {
                // Each sub-panel is built with the context saved by InitializePanel, and its
                // Enabled follows IsReadWriteMode, so read-only mode blocks input.
                panel.BuildLayout(this.panelContext);
                ((Control)panel).Enabled = this.IsReadWriteMode;

                if (this.pnlContents != null)
                {
                    this.pnlContents.Controls.Add((Control)panel);
                    int index = this.pnlContents.Controls.IndexOf(panel as Control);
                    // The added panel is found again by index to set its position and a 25-pixel
                    // left and 5-pixel top margin.
                    this.pnlContents.Controls[index].Location = new Point(0, 0);
                    this.pnlContents.Controls[index].Margin = new Padding(25, 5, 3, 3);
                }
            }

            // The arrow image and active colour are set before UpdateNonSelectedButtons, which
            // uses ForeColor to find the button that was active before.
            selectedBtn.Image = Resources.ArrowPoint;
            selectedBtn.ForeColor = this.ActiveTextColor;
            this.UpdateNonSelectedButtons(selectedBtn);
        }

        /// <summary>
        /// UpdateNonSelectedButtons
        /// </summary>
        /// <param name="selectedBtn">selectedBtn value</param>
        private void UpdateNonSelectedButtons(Button selectedBtn)
        {
            // Every button but the selected one is restyled from its current ForeColor.
            foreach (Button b in this.pnlSelectionLayout.Controls)
            {
                if (b != null)
                {
                    if (!b.Equals(selectedBtn))
                    {
                        // Configured buttons keep their colour and return to the default
                        // background.
                        if (b.ForeColor.Equals(this.ConfiguredTextColor))
                        {
                            b.BackColor = this.DefaultPanelColor;
                        }
                        else if (b.ForeColor.Equals(this.ActiveTextColor))
                        {
                            // A button that is still active was the previous selection; the
                            // presenter is asked, by page title, whether that page needs the
                            // exclamation image.
                            if (this.hmiPresenter != null)
                            {
                                // The reply is unboxed to bool, so the presenter must return a
                                // bool for this request.
                                bool isPageVisited = (bool)((BaseSafetyPanelHmiPresenter)this.hmiPresenter).
                                    SendPerformActionRequest("GetPageEnablingStatus", new object[] { b.Text });
                                this.UpdatePageVisitedStatus(b.Text, isPageVisited);
                            }

                            // The previous selection becomes configured with the list's
                            // background.
                            b.ForeColor = this.ConfiguredTextColor;
                            b.BackColor = this.pnlSelectionLayout.BackColor;
                        }
                        else if (!b.ForeColor.Equals(this.GreyedOutTextColor) || (b.Image == null))
                        {
                            // Reached by any other colour, and by greyed buttons without an image;
                            // these are set to greyed out with no image.
                            b.ForeColor = this.GreyedOutTextColor;
                            b.BackColor = this.pnlSelectionLayout.BackColor;
                            b.Image = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// CreateHMIPresenter
        /// </summary>
        /// <param name="id">id value</param>
        /// <returns>HMIPresenter value</returns>
        public override HMIPresenter CreateHMIPresenter(string id)
        {
            // Creates the presenter on first use, passing this view; later calls return the same
            // instance.
            return this.hmiPresenter ?? (this.hmiPresenter = new BaseSafetyPanelHmiPresenter(id, this));
        }

        /// <summary>
        /// GetHMIPresenter
        /// </summary>
        /// <param name="id">id value</param>
        /// <returns>HMIPresenter value</returns>
        public override HMIPresenter GetHMIPresenter(string id)
        {
            // Returns the stored presenter, which is null until CreateHMIPresenter has run.
            return this.hmiPresenter;
        }

        /// <summary>
        /// Handles the Click event of the buttonModifyPassword control.
        /// </summary>
        /// <param name="sender">sender value</param>
        /// <param name="e">e value</param>
        private void buttonModifyPassword_Click(object sender, EventArgs e)
        {
            object result = null;
            // In read-write mode the button changes the password; otherwise it asks for the
            // password to unlock editing.
            if (this.IsReadWriteMode)
            {
                string requestCmd = "SafetyChangePassword";
                result = ((BaseSafetyPanelHmiPresenter)this.hmiPresenter).SendPerformActionRequest("ShowDialog", requestCmd) as object[];
                // A warning dialog follows only when the first element of the dialog result equals
                // ModalResult.OK.
                if (result != null && ((object[])result).Length != 0 && ((object[])result)[0].Equals(CommonEnums.ModalResult.OK))
                {
                    ((BaseSafetyPanelHmiPresenter)this.hmiPresenter)?.SendPerformActionRequest("ShowDialog", "SafetyPasswordChangeWarningDialog");
                }
            }
            else
            {
                // The current mode is sent along with the dialog name.
                object[] requestCmd = new object[] { "SafetyEnterPassword", this.IsReadWriteMode };
                result = ((BaseSafetyPanelHmiPresenter)this.hmiPresenter).SendPerformActionRequest("ShowDialog", requestCmd) as object[];
                // The second element of the dialog result gives the new mode; a null result, or a
                // null second element, sets read-only mode.
                bool? isReadWriteMode = !(result == null) ? (bool?)((object[])result)[1] : false;
                // Going through the property updates the button text and rebuilds the active
                // sub-panel.
                this.IsReadWriteMode = isReadWriteMode ?? false;
            }
        }

        /// <summary>
        /// OnResetButtonClicked
        /// </summary>
        /// <param name="sender">control over which event fired.</param>
        /// <param name="e">Event argument</param>
        private void OnResetButtonClicked(object sender, EventArgs e)
        {
            // The button acts only when an "Input_OutputPanel" sub-panel exists; otherwise the
            // click does nothing.
            var safetyIoPanel = (Settings.Input_OutputPanel)this.GetPanel("Input_OutputPanel");
            if (safetyIoPanel != null)
            {
                // The flag is true while CancelEvent runs, which happens synchronously, so that
                // panel can tell the change comes from a reset.
                safetyIoPanel.fromResetMode = true;

                // If BackButton.
                if (this.buttonCancel.Text.Equals(Resources.BackButton))
                {
                    // With the back text the page is cancelled at once, with no confirmation.
                    this.CancelEvent?.Invoke(this, new CancelEventArgs());
                }
                else
                {
                    var result = (object[])((BaseSafetyPanelHmiPresenter)this.hmiPresenter)?.SendPerformActionRequest("ShowDialog", "SafetyResetParameterChangesDialog");
                    // Cancels only when the dialog's first result element equals 1.
                    if (result?.Length > 0 && result[0].Equals(1))
                    {
                        this.CancelEvent?.Invoke(this, new CancelEventArgs());
                    }
                }

                // After any outcome the flag is cleared and radioControlSelected is set to the
                // "fromResetMode" marker.
                safetyIoPanel.fromResetMode = false;
                safetyIoPanel.radioControlSelected = "fromResetMode";
            }
        }

        /// <summary>
        /// btnSafetyReport_Click
        /// </summary>
        /// <param name="sender">sender value</param>
        /// <param name="e">e value</param>
        private void btnSafetyReport_Click(object sender, EventArgs e)
        {
            // A report is produced only when the presenter reports no unsaved changes; its reply
            // is unboxed to bool.
            if (!(bool)this.hmiPresenter.GetInfo("GetIsDirtyStatus"))
            {
                string deviceReference = this.hmiPresenter.GetInfo("GetDeviceReference").ToString();
                var presenter = this.hmiPresenter as BaseSafetyPanelHmiPresenter;
                // The QR text is a resource prefix followed by the device reference.
                string qrText = Resources.qrCodeUrl + deviceReference;
                Bitmap bmQrImage = this.RenderQRCode(qrText);
                if (presenter != null)
                {
                    // The default file name comes from a resource format filled with the current
                    // time, written with underscores.
                    var saveFileDialog = new SaveFileDialog
                    {
                        Title = Resources.SafetyReport_SaveFileDialogHeader,
                        Filter = Resources.SafetyReport_Extension,
                        FileName = string.Format(
                        Resources.SafetyReport_FileName.ToString(CultureInfo.InvariantCulture),
                        DateTime.Now.ToString("dd_MM_yyyy hh_mm"))
                    };
                    // Nothing is sent unless the user confirms the save dialog with OK.
                    var result = saveFileDialog.ShowDialog();
                    if (result.Equals(DialogResult.OK))
                    {
                        // The request carries, in this order, the chosen file name, the QR bitmap
                        // and the titles of all pages not greyed out.
                        List<object> requestData = new List<object>
                        {
                            saveFileDialog.FileName,
                            bmQrImage,
                            this.CheckPageEnableStatus(),
                        };
                        presenter.SendPerformActionRequest("GenerateSafetyReport", requestData);
                    }
                }
            }
        }

        /// <summary>
        /// RenderQRCode
        /// </summary>
        /// <param name="text">text value</param>
        /// <returns>Bitmap value</returns>
        private Bitmap RenderQRCode(string text)
        {
            // Null or empty text yields no image.
            if (!string.IsNullOrEmpty(text))
            {
                QRCodeGenerator qrCode = new QRCodeGenerator();
                // Uses error-correction level Q, a standard QR level that can recover roughly a
                // quarter of damaged codewords.
                QRCodeGenerator.QRCode qrCodeImg = qrCode.CreateQrCode(text, QRCodeGenerator.ECCLevel.Q);
                var qrImage = qrCodeImg.GetGraphic(20);
                return qrImage;
            }

            return null;
        }

        /// <summary>
        /// buttonExport_Click
        /// </summary>
        /// <param name="sender">sender value</param>
        /// <param name="e">e value</param>
        private void buttonExport_Click(object sender, EventArgs e)
        {
            // The presenter is cast directly, and nothing happens while it is null.
            var presenter = (BaseSafetyPanelHmiPresenter)this.hmiPresenter;
            if (presenter != null)
            {
                var saveFileDialog = new SaveFileDialog
                {
                    Title = Resources.ExportFile_SaveFileDialogHeader,
                    Filter = Resources.ImportExportFile_Extension,
                    FileName = string.Format(
                    Resources.ExportFile_DefaultName.ToString(CultureInfo.InvariantCulture),
                    DateTime.Now.ToString("dd_MM_yyyy hh_mm"))
                };
                var result = saveFileDialog.ShowDialog();

                // The export request is sent only when the dialog returns OK, with the chosen
                // path.
                if (result.Equals(DialogResult.OK))
                {
                    presenter.SendPerformActionRequest("ExportSafetyFunction", saveFileDialog.FileName);
                }
            }
        }

        /// <summary>
        /// OnTransferButtonClicked
        /// </summary>
        /// <param name="sender">control over which event fired.</param>
        /// <param name="e">Event argument</param>
        private void OnTransferButtonClicked(object sender, EventArgs e)
        {
            var presenter = this.hmiPresenter as BaseSafetyPanelHmiPresenter;
            object[] result = null;

            if (presenter != null)
            {
                // The in-progress text is shown before the synchronous download request.
                this.picTransferInfo.Image = null;
                this.lblTransferWarning.Text = Resources.TransferInprogress;
                // The reply holds a request-succeeded flag at 0, a transfer-succeeded flag at 1, a
                // key at 2 and a ConfStatus at 3, given as a name or number that Enum.Parse
                // accepts.
                result = presenter.
                    SendPerformActionRequest("Download_SafetyConfiguration", new object[] { "SafetyConfig" }) as object[];
                if (result?.Length > 0)
                {
                    if ((bool)result[0])
                    {
                        if ((bool)result[1])
                        {
                            // Each status branch updates the status line and shows a result
                            // dialog; a status matching no branch leaves the in-progress text and
                            // shows no dialog.
                            if (Enum.Parse(typeof(SafetyModuleUtilityClass.ConfStatus), result[3].ToString()).Equals(SafetyModuleUtilityClass.ConfStatus.Approved))
                            {
                                // The status is cast to int so it passes the is int test in
                                // UpdateStatusNotification.
                                this.UpdateStatusNotification(StatusNotificationTypes.ConfirmationStatus, (int)SafetyModuleUtilityClass.ConfStatus.Approved);
                                ((BaseSafetyPanelHmiPresenter)this.hmiPresenter)?.SendPerformActionRequest("ShowDialog", new object[] { "SafetyTransferFailureDialog", Resources.TransferSuccessful, Resources.Transfer_Success_Approved, Resources.TransferSuccesIcon });
                            }
                            else if (Enum.Parse(typeof(SafetyModuleUtilityClass.ConfStatus), result[3].ToString()).Equals(SafetyModuleUtilityClass.ConfStatus.KeyInRequired))
                            {
                                string key = result[2].ToString().PadLeft(4, '0');
                                // SetConfStatus then reads the key from the presenter for the
                                // key-in message.
                                this.UpdateStatusNotification(StatusNotificationTypes.ConfirmationStatus, (int)SafetyModuleUtilityClass.ConfStatus.KeyInRequired);
                                ((BaseSafetyPanelHmiPresenter)this.hmiPresenter)?.SendPerformActionRequest("ShowDialog", new object[] { "SafetyTransferFailureDialog", Resources.TransferSuccessful, Resources.Transfer_Success_Validated, Resources.TransferSuccesIcon });
                            }
                            else if (Enum.Parse(typeof(SafetyModuleUtilityClass.ConfStatus), result[3].ToString()).Equals(SafetyModuleUtilityClass.ConfStatus.None))
                            {
                                // No configuration status after transfer is reported as a failure.
                                this.UpdateStatusNotification(StatusNotificationTypes.ConfirmationStatus, (int)SafetyModuleUtilityClass.ConfStatus.None);
                                ((BaseSafetyPanelHmiPresenter)this.hmiPresenter)?.SendPerformActionRequest("ShowDialog", new object[] { "SafetyTransferFailureDialog", Resources.TransferFailed, Resources.TransferFailedMessage, Resources.TransferErrorIcon });
                            }
                            else if (Enum.Parse(typeof(SafetyModuleUtilityClass.ConfStatus), result[3].ToString()).Equals(SafetyModuleUtilityClass.ConfStatus.Error))
                            {
                                // The error text is set directly here instead of through
                                // SetConfStatus.
                                this.picTransferInfo.Image = Resources.exclamation;
                                this.lblTransferWarning.Text = Resources.TransferFailedMessage;
                                ((BaseSafetyPanelHmiPresenter)this.hmiPresenter)?.SendPerformActionRequest("ShowDialog", new object[] { "SafetyTransferFailureDialog", Resources.TransferFailed, Resources.TransferFailedMessage, Resources.TransferErrorIcon });
                            }
                            else if (Enum.Parse(typeof(SafetyModuleUtilityClass.ConfStatus), result[3].ToString()).Equals(SafetyModuleUtilityClass.ConfStatus.PasswordProtected))
                            {
                                // A password-protected result disables the report button and
                                // leaves transfer enabled so it can be run again.
                                this.btnSafetyReport.Enabled = false;
                                this.buttonTransfer.Enabled = true;
                                this.UpdateStatusNotification(StatusNotificationTypes.ConfirmationStatus, (int)SafetyModuleUtilityClass.ConfStatus.PasswordProtected);
                                ((BaseSafetyPanelHmiPresenter)this.hmiPresenter)?.SendPerformActionRequest("ShowDialog", new object[] { "SafetyTransferFailureDialog", Resources.TransferFailed, Resources.TransferFailedMessage, Resources.TransferErrorIcon });
                            }
                        }
                        else
                        {
                            // The request succeeded but the transfer did not, so the line is
                            // cleared and the failure dialog is shown.
                            this.UpdateStatusNotification(StatusNotificationTypes.ResetStatus, null);
                            ((BaseSafetyPanelHmiPresenter)this.hmiPresenter)?.SendPerformActionRequest("ShowDialog", new object[] { "SafetyTransferFailureDialog", Resources.TransferFailed, Resources.TransferFailedMessage, Resources.TransferErrorIcon });
                        }
                    }
                    else
                    {
                        // A failed request clears the line without showing a dialog.
                        this.UpdateStatusNotification(StatusNotificationTypes.ResetStatus, null);
                    }
                }
                else
                {
                    ((BaseSafetyPanelHmiPresenter)this.hmiPresenter)?.SendPerformActionRequest("ShowDialog", new object[] { "SafetyTransferFailureDialog", Resources.TransferFailed, Resources.TransferFailedMessage, Resources.TransferErrorIcon });
                    // A null or empty reply shows the failure dialog and then clears the line.
                    this.UpdateStatusNotification(StatusNotificationTypes.ResetStatus, null);
                }
            }
        }
    }
}
