/*
 * Shows the trace channels as a vertical stack of ChannelRowControl rows in flpWorkspace and
 * passes row changes to HmiPresenter as set-info and perform-action requests. LoadData rebuilds
 * all rows from the presenter's current channel parameters. AddItem, EditItem and DeleteItem send
 * add, modify and delete requests and change rows only when the presenter returns true.
 * AddParameter wires each row's enable, select, color, Y-axis and scaling events, and these are
 * unwired before a row is removed. channelCount, the scope state, keepTraceActive and
 * AllowModification decide which buttons UpdateButtonStatus enables; ColorManager must be set
 * before LoadData, AddItem or any deletion, because they use colorManager without a null check.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DD.FM;
using ScopeCommon;
using ScopeGUI.Services;
using Syncfusion.Drawing;
using Syncfusion.Windows.Forms.Tools;
using DialogService = GUILibraryInterfaces.DialogBox.DialogService;
using Color = System.Drawing.Color;
using Pen = System.Drawing.Pen;
using ScopePanel.CommonControls;
using ScopePanel.Properties;
using ArchitectureLayer.Architecture;
using System.ComponentModel;
using System.Drawing;

namespace ScopePanel.Widgets.Channels
{
    [ToolboxItem(false)]
    public sealed class ChannelWidget : WidgetBase
    {
        #region Class Members
        /// <summary>
        /// Holds the header button tooltips; it is created in the constructor before SetLanguage
        /// fills it.
        /// </summary>
        private readonly ToolTip toopTip;
        /// <summary>
        /// AddParameter adds one, and ClearHMI and DeleteSelectedChannel each subtract one per
        /// removed row. UpdateButtonStatus compares it with MaxParametersAllowed, and AddParameter
        /// uses it to number new rows.
        /// </summary>
        private int channelCount;
        /// <summary>
        /// Records which trace colors are taken. A color given to a row is marked used, and it is
        /// marked unused again when the row is removed or given another color.
        /// </summary>
        private TraceColorManager colorManager;
        private bool durationChanged;

        /// <summary>
        /// Kept alongside flpWorkspace.Controls and used to build the "Channel - n" scale lists.
        /// LoadData clears it after ClearHMI, and DeleteSelectedChannel removes single entries.
        /// </summary>
        private readonly IList<ChannelRowControl> channelRowControls = new List<ChannelRowControl>();
        /// <summary>
        /// Starts true. LoadData sets it back to true, and CollapsePanel inverts it on every call.
        /// </summary>
        private bool isPanelMinimized = true;
        private bool loading;

        private bool presetLevelChanged;
        private bool rateChanged;
        private IList<Rdc> rdcList;
        private readonly IList<ComboBox> comboBoxControls = new List<ComboBox>();
        private ColorDialog colorDlg;
        private bool keepTraceActive;
        private ScopeStates scopesStatusManagement;
        private ScopeType activeScopeType = ScopeType.Invalid;
        /// <summary>
        /// The full widget size, recorded in LoadData just before the widget shrinks to its header.
        /// </summary>
        private Size OriginalPanelSize;
        /// <summary>
        /// The result of the recursive SerachAssignedChannelControl search. It is reset together
        /// with noOfChannel before each search and in ClearHMI.
        /// </summary>
        private ChannelRowControl searchedControl;
        /// <summary>
        /// The recursion depth of SerachAssignedChannelControl, used to stop a search that goes
        /// round in a circle.
        /// </summary>
        private int noOfChannel;
        private IContainer components;
        private Panel panelChannel;
        #endregion

        #region Constructor
        public ChannelWidget()
        {
            InitializeComponent();
            // Rows stack one per line with no wrapping. AddParameter and OnSizeChanged give each
            // row the panel's client width minus 6.
            flpWorkspace.FlowDirection = FlowDirection.TopDown;
            flpWorkspace.WrapContents = false;
            flpWorkspace.AutoScroll = false;
            flpWorkspace.Dock = DockStyle.Top;
            toopTip = new ToolTip();
            SetLanguage();
            // Sets the starting button states while channelCount is still 0, so Edit and Delete
            // start disabled.
            UpdateButtonStatus();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Returns the widget's own list, so callers see rows that are added or removed later.
        /// </summary>
        public IList<ChannelRowControl> ChannelRowControls
        {
            get { return channelRowControls; }
        }
        #endregion

        #region Protected Methods
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }
        #endregion

        #region Public Methods
        #region LoadData
        /// <summary>
        /// Applies the localized title and header tooltips from Resources. It can be called again
        /// to refresh them.
        /// </summary>
        internal void SetLanguage()
        {
            TitleText = Resources.Title_Channels;

            toopTip.SetToolTip(btnAdd, Resources.Tooltip_Command_Channel_Add);
            toopTip.SetToolTip(btnDelete, Resources.Tooltip_Command_Channel_Remove);
            toopTip.SetToolTip(btnEdit, Resources.Tooltip_Command_Channel_Edit);
            toopTip.SetToolTip(btnHelp, Resources.Tooltip_Command_Channel_Help);
            toopTip.SetToolTip(dtnCollapse, Resources.Tooltip_Command_Widget_Collapse);
        }
        #region LoadData        
        /// <summary>
        /// Throws away all existing rows and rebuilds them from the presenter's current channel
        /// parameters, then collapses the widget to its header.
        /// </summary>
        public void LoadData()
        {
            // When called from another thread, Invoke runs LoadData again on the UI thread and
            // waits for it, and this call returns.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate
                             {
                                 LoadData();
                             })
                      );
                return;
            }

            loading = true;
            // Removes the old rows and frees their colors before the new list is read, so the
            // colors of the previous rows are free again.
            ClearHMI();

            // Tells the presenter to reset channel groups before the channels are added to the
            // trace again below.
            HmiPresenter.SendPerformActionRequest("ResetChannelGroups");

            //Get the Sampling Information
            var sampling = HmiPresenter.SendGetInfoRequest(GetInformationRequest.SamplingData.ToString()) as SamplingInfo;

            pnlflpWorkspaceContainer.Dock = DockStyle.Top;
            pnlWidgetSpecificControls.AutoSize = true;

            IList<RateDuration> durations = sampling.SupportedDurations;

            rdcList = sampling.SupportedRdc;
            bool enableStatus = false;

            var channelList = HmiPresenter.SendGetInfoRequest(GetInformationRequest.CurrentChannelParameters.ToString()) as IList<ChannelParamControlInfo>;
            channelRowControls.Clear();
            // For each stored channel: note whether it is enabled, make sure it has a color, mark
            // that color used, send the color back with a ChannelColor request, create the row,
            // and add the channel to the trace.
            foreach (var p in channelList)
            {
                {
                    enableStatus |= p.Enabled;
                }

                // A channel with no stored color gets the next free color from colorManager. Any
                // other color is marked used as it is, so later picks skip it.
                if (p.Color.IsEmpty)
                {
                    p.Color = colorManager.GetUnUsedColor();
                }

                colorManager.SetColorAsUsed(p.Color);

                HmiPresenter.SendSetInfoRequest("ChannelColor", p);
                AddParameter(p);
                HmiPresenter.SendPerformActionRequest(PerformActionRequest.AddChannelInfoToTrace.ToString(), p);
            }

            // At least one channel must be enabled. If none were, only the first row is enabled.
            // For example, three stored channels that are all disabled leave row 1 enabled. With
            // no rows, the loop does nothing.
            if (!enableStatus)
            {
                foreach (ChannelRowControl item in flpWorkspace.Controls)
                {
                    item.ChannelEnabled = true;
                    break;
                }
            }



            var duration = (double)HmiPresenter.SendGetInfoRequest(GetInformationRequest.Duration.ToString());

            UpdateButtonStatus();

            // Records the full size, then shrinks to the header. The Up image and isPanelMinimized
            // = true match the state that CollapsePanel's first branch expects.
            OriginalPanelSize = Size;
            Height = pnlHeader.Height;
            Width = pnlHeader.Width;

            dtnCollapse.Image = Properties.Resources.Up;
            isPanelMinimized = true;

            loading = false;

        }
        #endregion

        #endregion
        /// <summary>
        /// Keeps each row at the panel's client width minus 6 after a resize, the same rule
        /// AddParameter applies to new rows.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            Invalidate();
            base.OnSizeChanged(e);

            foreach (Control item in flpWorkspace.Controls)
            {
                item.Width = flpWorkspace.ClientSize.Width - 6;
            }
        }
        /// <summary>
        /// Toggles between the expanded state (height 250, Down_Filled image) and the collapsed
        /// state (header height, Up image). IsExpanded follows the new state.
        /// </summary>
        public override void CollapsePanel()
        {
            if (isPanelMinimized)
            {
                Height = 250;
                dtnCollapse.Image = Resources.Down_Filled;
                IsExpanded = true;
            }
            else
            {
                Height = pnlHeader.Height;
                dtnCollapse.Image = Resources.Up;
                IsExpanded = false;
            }

            isPanelMinimized = !isPanelMinimized;
        }

        #region Methods used on LoadData, AddParameter, DeleteParameter
        /// <summary>
        /// Copies the Code, DeviceName and Path of each row in display order.
        /// CleanUpExistingParameters compares this copy against the list returned by the selection
        /// dialog.
        /// </summary>
        private List<ParamControlInfo> GetCurrentParameters()
        {
            var channelControlInfoList = new List<ParamControlInfo>(flpWorkspace.Controls.Count);
            foreach (ChannelRowControl rowControl in flpWorkspace.Controls)
            {
                if (rowControl != null)
                {
                    var channelControlInfo = new ChannelParamControlInfo
                                                 {
                                                     Code = rowControl.Code,
                                                     DeviceName = rowControl.DeviceName,
                                                     Path = rowControl.Path
                                                 };
                    channelControlInfoList.Add(channelControlInfo);
                }
            }
            return channelControlInfoList;
        }

        /// <summary>
        /// Creates a row for the channel with ChannelNumber set to the new channelCount, so the
        /// third row added gets number 3. It subscribes to the row's events, adds the row to the
        /// panel and to channelRowControls, then rebuilds every row's scale-channel list.
        /// </summary>
        private void AddParameter(ChannelParamControlInfo param)
        {
            channelCount++;
            var channelRow = new ChannelRowControl(this)
            {
                Code = param.Code,
                Path = param.Path,
                ChannelColor = param.Color,
                ChannelEnabled = param.Enabled,
                DeviceName = param.DeviceName,
                LongLabel = param.LongLabel,
                Tooltip = param.Tooltip,
                ChannelNumber = channelCount
            };
            channelRowControls.Add(channelRow);

            channelRow.ChannelEnableChanged += channelRow_ChannelEnableHandlerEvent;
            channelRow.ChannelSelectChanged += channelRow_ChannelSelectChanged;
            channelRow.ChangeChannelColor += channelRow_ChangeChannelColor;
            channelRow.InvertYAxisEvent += channelRow_InvertYAxisEvent;
            channelRow.ApplyScaling += channelRow_ApplyScaling;

            channelRow.Width = flpWorkspace.ClientSize.Width - 6;

            flpWorkspace.Controls.Add(channelRow);
            
            // The first row put into an empty panel is selected by default.
            if (flpWorkspace.Controls.Count == 1)
            {
                channelRow.IsSelected = true;
            }

            List<string> supportedChannels;
            // Gives every row the full list of "Channel - n" labels and resets each row's scale
            // source to itself. For example, with rows 1 and 2, both rows get ["Channel - 1",
            // "Channel - 2"] and row 2's SelectedScaleChannel becomes "Channel - 2". Any earlier
            // choice of another channel as scale source is lost.
            foreach (var channelRowControl in channelRowControls)
            {

                supportedChannels = new List<string>();
                foreach (ChannelRowControl controlRow in channelRowControls)
                {                    
                    supportedChannels.Add(String.Format("{0} - {1}", "Channel", controlRow.ChannelNumber));
                }
                channelRowControl.SetSupportedChannels = null;
                channelRowControl.SetSupportedChannels = supportedChannels;
                channelRowControl.SelectedScaleChannel = String.Format("{0} - {1}", "Channel", channelRowControl.ChannelNumber);

            }
            
            UpdateButtonStatus();

        }

        /// <summary>
        /// Sends the sender's scaling to the presenter. A row whose scale source is itself is sent
        /// as a parent with its own values. Otherwise the sender takes the values of the row at the
        /// end of its chain of scale sources, with ParentChannelId set to that row's Path, while
        /// ChannelParamControlInfo still describes the sender.
        /// </summary>
        private void channelRow_ApplyScaling(object sender, EventArgs e)
        {
            var channelControl = sender as ChannelRowControl;
            if (channelControl == null) return;
            var channelControlInfo = new ChannelParamControlInfo
                                         {
                                             Path = channelControl.Path,
                                             DeviceName = channelControl.DeviceName,
                                             Color = channelControl.ChannelColor,
                                             YAxisInverted = channelControl.InvertYAxis
                                         };

            // Matching depends on labels built with the same "Channel - n" format here, in
            // AddParameter and in DeleteSelectedChannel.
            var currentChannel = String.Format("{0} - {1}", "Channel", channelControl.ChannelNumber);
            if (currentChannel.Equals(channelControl.SelectedScaleChannel))
            {
                var channelScalingInfo = new ChannelScalingInfo
                {
                    ScalingType = channelControl.ScalingType,
                    ZeroPosition = channelControl.ZeroPosition,
                    SelectedChannel = channelControl.SelectedScaleChannel,
                    MinValue = channelControl.MinValue,
                    MaxValue = channelControl.MaxValue,
                    ChannelParamControlInfo = channelControlInfo,
                    IsParentChannel = true
                };
                HmiPresenter.SendSetInfoRequest(SetInformationRequest.ApplyScaling.ToString(), channelScalingInfo);

            }
            else
            {
                // The search keeps its state in fields, so that state is reset before each search.
                noOfChannel = 0;
                searchedControl = null;
                // Example: row 3 points to "Channel - 2", row 2 points to "Channel - 1", and row 1
                // points to itself. The search returns row 1, so row 3 takes row 1's ScalingType,
                // ZeroPosition, MinValue and MaxValue.
                var confControl = SerachAssignedChannelControl(channelControl);
                // A null result means the chain never reached a row that scales itself.
                // ShowCyclicError is requested and nothing is applied.
                if (confControl == null)
                {
                    HmiPresenter.SendSetInfoRequest(SetInformationRequest.ShowCyclicError.ToString(), null);
                    return;
                }
                var channelScalingInfo = new ChannelScalingInfo
                {
                    ScalingType = confControl.ScalingType,
                    ZeroPosition = confControl.ZeroPosition,
                    SelectedChannel = confControl.SelectedScaleChannel,
                    MinValue = confControl.MinValue,
                    MaxValue = confControl.MaxValue,
                    ChannelParamControlInfo = channelControlInfo,
                    IsParentChannel = false,
                    ParentChannelId = confControl.Path
                };
                HmiPresenter.SendSetInfoRequest(SetInformationRequest.ApplyScaling.ToString(), channelScalingInfo);
            }


        }

        /// <summary>
        /// Follows SelectedScaleChannel from row to row until it finds a row whose
        /// SelectedScaleChannel is its own label. That row is stored in searchedControl, and
        /// searchedControl is returned, so a result found deep in the recursion reaches the caller
        /// even though the recursive return value is ignored.
        /// </summary>
        private ChannelRowControl SerachAssignedChannelControl(ChannelRowControl rowControl)
        {
            foreach (ChannelRowControl controlRow in channelRowControls)
            {

                if (String.Format("{0} - {1}", "Channel", controlRow.ChannelNumber).Equals(rowControl.SelectedScaleChannel))
                {
                    var currentChannel = String.Format("{0} - {1}", "Channel", controlRow.ChannelNumber);
                    if (controlRow.SelectedScaleChannel.Equals(currentChannel))
                    {
                        searchedControl = controlRow;
                        break;
                    }

                    // Stops once the depth passes the row count. For example, if row 1 points to
                    // Channel 2 and row 2 points to Channel 1, the walk goes 1, 2, 1, 2 and then
                    // stops with searchedControl still null.
                    if (noOfChannel > channelRowControls.Count)
                    {
                        break;
                    }
                    noOfChannel++;
                    SerachAssignedChannelControl(controlRow);
                }
            }
            return searchedControl;
        }

        /// <summary>
        /// Sends the row's current InvertYAxis flag to the presenter, together with its Path,
        /// DeviceName and Color.
        /// </summary>
        private void channelRow_InvertYAxisEvent(object sender, EventArgs e)
        {

            var channelControl = sender as ChannelRowControl;
            if (channelControl == null) return;

            var channelControlInfo = new ChannelParamControlInfo
                                         {
                                             Path = channelControl.Path,
                                             DeviceName = channelControl.DeviceName,
                                             Color = channelControl.ChannelColor,
                                             YAxisInverted = channelControl.InvertYAxis
                                         };
            HmiPresenter.SendSetInfoRequest(SetInformationRequest.InvertYAxis.ToString(), channelControlInfo);
        }

        /// <summary>
        /// Opens one reused ColorDialog, preset to the row's color. Cancel ends the loop, and
        /// picking the same color returns. A free color is applied and sent. A color already used
        /// by another channel shows a warning; OK reopens the dialog and any other result ends the
        /// loop.
        /// </summary>
        private void channelRow_ChangeChannelColor(object sender, EventArgs e)
        {
            var channelControl = sender as ChannelRowControl;
            if (channelControl == null) return;

            if (colorDlg == null)
            {
                colorDlg = new ColorDialog { AnyColor = true, ShowHelp = true };
            }
            colorDlg.Color = channelControl.ChannelColor;
            do
            {
                if (colorDlg.ShowDialog() != DialogResult.OK)
                {
                    break;
                }

                var selectedColor = colorDlg.Color;

                if (selectedColor == channelControl.ChannelColor )
                {
                    return;             
                }

                if (!colorManager.IsColorUsed(selectedColor))
                {
                    // The old color is freed before the new one is marked used, so colorManager
                    // stays in step with the rows.
                    var oldColor = channelControl.ChannelColor;
                    colorManager.SetColorAsUnUsed(oldColor);
                    colorManager.SetColorAsUsed(selectedColor);
                    channelControl.ChannelColor = selectedColor;
                    var channelControlInfo = new ChannelParamControlInfo
                                                 {
                                                     Path = channelControl.Path,
                                                     DeviceName = channelControl.DeviceName,
                                                     Color = channelControl.ChannelColor
                                                 };
                    HmiPresenter.SendSetInfoRequest(SetInformationRequest.ChannelColor.ToString(), channelControlInfo);
                    break;
                }
                var lines = new List<string>();

                lines.Add(Resources.Message_ChooseAnotherColor);
                if (DialogService.DisplayMessageDialogBox(new MsgConf(MsgIco.Warn, MsgStyle.Single, MsgBt.Ok, Resources.Message_Title_Information), Kernel, lines) != MsgBt.Ok)
                {
                    break;
                }
            } while (true);

        }

        /// <summary>
        /// Passed to DialogService when the color-in-use warning is shown.
        /// </summary>
        public IKernel Kernel { get; set; }

        /// <summary>
        /// Every button needs the Idle state and AllowModification, and Edit, Delete and Add are
        /// also off while keepTraceActive is true. Edit and Delete need at least one channel, and
        /// Add needs channelCount below MaxParametersAllowed. For example, with the maximum reached
        /// in Idle, Add is off while Edit and Delete stay on.
        /// </summary>
        private void UpdateButtonStatus()
        {
            pnlBody.Enabled = scopesStatusManagement == ScopeStates.Idle && AllowModification;
            btnEdit.Enabled = scopesStatusManagement == ScopeStates.Idle && channelCount > 0 && !keepTraceActive && AllowModification;
            btnDelete.Enabled = scopesStatusManagement == ScopeStates.Idle && channelCount > 0 && !keepTraceActive && AllowModification;
            btnAdd.Enabled = scopesStatusManagement == ScopeStates.Idle && channelCount < MaxParametersAllowed && !keepTraceActive && AllowModification;
            lblTitleText.Text = String.Format(Resources.Channel_Heading, channelCount, MaxParametersAllowed);
        }

        /// <summary>
        /// Raises TraceSelectChanged with the trace id and age. Nothing happens when no handler is
        /// attached.
        /// </summary>
        private void SelectTrace(string path, string deviceName, string traceId, int traceAge)
        {
            if (TraceSelectChanged != null)
            {
                TraceSelectChanged(this, new TraceSelectChangedEvent(traceId, traceAge));
            }
        }

        /// <summary>
        /// A null controlInfo is ignored.
        /// </summary>
        public void SelectTrace(TraceControlInfo controlInfo)
        {
            if (controlInfo != null)
            {
                SelectTrace(controlInfo.Path, controlInfo.DeviceName, controlInfo.TraceId, controlInfo.Age);
            }
        }

        /// <summary>
        /// Every row is compared with empty strings, so any row with a non-empty Path or DeviceName
        /// ends up unselected.
        /// </summary>
        public void UnSelectChannels()
        {
            ChangeControlSelection(string.Empty, string.Empty);
        }
        /// <summary>
        /// Sets every row to auto scale with a centered zero. IsChannelSelectRequired is false
        /// while the two properties change and is set back to true afterwards.
        /// </summary>
        public void SetAllChannelsAutoScale()
        {
            foreach (ChannelRowControl channelControl in flpWorkspace.Controls)
            {
                if (channelControl != null)
                {
                    channelControl.IsChannelSelectRequired = false;
                    channelControl.ScalingType = ScalingType.AutoScale;
                    channelControl.ZeroPosition = ZeroPosition.Center;
                    channelControl.IsChannelSelectRequired = true;
                }
            }

        }
        #endregion 

        #region Events
        public event EventHandler<TraceSelectChangedEvent> TraceSelectChanged;

        #endregion

        #region Private Methods
        #region ChangeControlSelection
        /// <summary>
        /// Runs after the row at position index is removed. It renumbers the rows 1..n in display
        /// order and selects the row that moved into that position. If the last row was removed
        /// (index equals the new count), it selects the new last row. If no row is enabled, the
        /// first row is enabled. For example, removing position 3 of 4 selects Controls[2].
        /// </summary>
        private void ChangeControlSelection(int index)
        {
            var channelEnabled = false;
            var newIndex = 0;
            foreach (ChannelRowControl rowControl in flpWorkspace.Controls)
            {
                if (rowControl != null)
                {
                    if (rowControl.ChannelEnabled)
                    {
                        channelEnabled = rowControl.ChannelEnabled;
                    }
                    if (newIndex == index)
                    {
                        rowControl.IsSelected = true;
                    }
                    else
                        if (index == flpWorkspace.Controls.Count)
                        {
                            ((ChannelRowControl)flpWorkspace.Controls[index - 1]).IsSelected = true;
                        }
                    rowControl.ChannelNumber = ++newIndex;
                }
            }
            if (!channelEnabled)
            {
                foreach (ChannelRowControl rowControl in flpWorkspace.Controls)
                {
                    if (rowControl != null)
                    {
                        rowControl.ChannelEnabled = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Selects only rows whose Path and DeviceName both match, and deselects all others.
        /// </summary>
        private void ChangeControlSelection(string path, string deviceName)
        {
            foreach (ChannelRowControl item in flpWorkspace.Controls)
            {
                if (item != null)
                {
                    item.IsSelected = item.Path.Equals(path) && item.DeviceName.Equals(deviceName);
                }
            }
        }
        /// <summary>
        /// Highlights the clicked row in the panel first, then asks the presenter to select its
        /// trace.
        /// </summary>
        private void channelRow_ChannelSelectChanged(object sender, EventArgs e)
        {
            var channelControl = sender as ChannelRowControl;
            if (channelControl == null)
            {
                return;
            }
            ChangeControlSelection(channelControl);
            HmiPresenter.SendPerformActionRequest(PerformActionRequest.ChangeTraceSelection.ToString(),
                                                  new TraceControlInfo { Path = channelControl.Path, DeviceName = channelControl.DeviceName, Selected = true });
        }

        /// <summary>
        /// The matching row gets the highlight border color and every other row gets LightGray.
        /// Refresh repaints each row at once.
        /// </summary>
        private void ChangeControlSelection(ChannelRowControl channelControl)
        {
            foreach (ChannelRowControl item in flpWorkspace.Controls)
            {
                if (item != null)
                {
                    item.IsSelected = channelControl.Path.Equals(item.Path) && channelControl.DeviceName.Equals(item.DeviceName);
                    if (item.IsSelected)
                    {
                        item.ChannelBorderColor = Color.FromArgb(66, 180, 230);
                        item.Refresh();
                    }
                    else
                    {
                        item.ChannelBorderColor = Color.LightGray;
                        item.Refresh();
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Forwards an enable toggle only when the event carries a non-empty Path and DeviceName.
        /// </summary>
        private void channelRow_ChannelEnableHandlerEvent(object sender, ChannelEnableEventArgs e)
        {
            if (sender != null && e != null && !string.IsNullOrEmpty(e.Path) && !string.IsNullOrEmpty(e.DeviceName))
            {
                var channelControlInfo = new ChannelParamControlInfo { Path = e.Path, DeviceName = e.DeviceName, Enabled = e.Enabled };
                HmiPresenter.SendSetInfoRequest(SetInformationRequest.ChannelEnable.ToString(), channelControlInfo);
            }
        }

        /// <summary>
        /// Unwires, frees the color of, removes and disposes each row, and lowers channelCount for
        /// each one. channelRowControls is left as it is; LoadData clears it afterwards.
        /// </summary>
        private void ClearHMI()
        {
            // Walks backwards so that removing a row does not shift the rows not yet visited.
            for (var index = flpWorkspace.Controls.Count - 1; 0 <= index; index--)
			{
                var rowControl = flpWorkspace.Controls[index] as ChannelRowControl;
                if (rowControl != null)
                {
                    rowControl.ChannelEnableChanged -= channelRow_ChannelEnableHandlerEvent;
                    rowControl.ChannelSelectChanged -= channelRow_ChannelSelectChanged;
                    rowControl.ChangeChannelColor -= channelRow_ChangeChannelColor;
                    rowControl.InvertYAxisEvent -= channelRow_InvertYAxisEvent;
                    rowControl.ApplyScaling -= channelRow_ApplyScaling;
                    colorManager.SetColorAsUnUsed(rowControl.ChannelColor);
                    flpWorkspace.Controls.Remove(rowControl);
                    rowControl.Dispose();

                    channelCount--;
                }

			}
            noOfChannel = 0;
            searchedControl = null;
            UpdateButtonStatus();
        }

        /// <summary>
        /// Deletes every row whose Code does not appear in the dialog's list. Rows are matched by
        /// Code only. For example, rows A, B and C with a returned list of B and D leave only B. A
        /// row is selected first because DeleteSelectedChannel acts only on selected rows, and
        /// index counts only ChannelRowControl entries, giving the row's position in Controls.
        /// </summary>
        private void CleanUpExistingParameters(IList<ChannelParamControlInfo> dialogSelectedNodes)
        {
            var hmiParameters = GetCurrentParameters();
            foreach (var currentParam in hmiParameters)
            {
                var found = false;
                foreach (var selectedNode in dialogSelectedNodes)
                {
                    if (currentParam.Code == selectedNode.Code)
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    var index = 0;
                    foreach (var control in flpWorkspace.Controls)
                    {
                        var channelRow = control as ChannelRowControl;
                        if (channelRow != null)
                        {
                            if (channelRow.Code == currentParam.Code)
                            {
                                channelRow.IsSelected = true;
                                DeleteSelectedChannel(channelRow, index);
                                break;
                            }
                            index++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sends an AddComment request for each selected row. The result is that of the last
        /// selected row, or false when no row is selected.
        /// </summary>
        internal bool AddComment()
        {
            bool addComment = false;
            foreach (ChannelRowControl ctrl in flpWorkspace.Controls)
            {
                if (ctrl.IsSelected)
                {
                    TraceControlInfo selectedNode = new TraceControlInfo { Path = ctrl.Path, DeviceName = ctrl.DeviceName};
                    addComment = (bool)HmiPresenter.SendPerformActionRequest(PerformActionRequest.AddComment.ToString(), selectedNode);
                }
            }
            return addComment;
        }
        #endregion

        #region Interface Methods
        /// <summary>
        /// Sets the buttons directly, without the checks in UpdateButtonStatus. Delete is changed
        /// only when rows exist, and the next UpdateButtonStatus call overrides both values.
        /// </summary>
        public bool EnableButtons
        {
            set
            {
                btnAdd.Enabled = value;
                if (flpWorkspace.Controls.Count > 0)
                    btnDelete.Enabled = value;
            }
        }
        /// <summary>
        /// Setting the state recomputes the button states.
        /// </summary>
        public ScopeStates ScopesStatusManagement
        {
            set
            {
                scopesStatusManagement = value;
                UpdateButtonStatus();
            }

            get
            {
                return scopesStatusManagement;
            }
        }
        /// <summary>
        /// Setting the value recomputes the button states, because Add, Edit and Delete are off
        /// while it is true.
        /// </summary>
        public bool KeepTraceActive
        {
            get
            {
                return keepTraceActive;
            }
            set
            {
                keepTraceActive = value;
                UpdateButtonStatus();
            }
        }

        public TraceColorManager ColorManager
        {
            set { colorManager = value; }
        }

        /// <summary>
        /// The presenter's selection dialog, limited to MaxParametersAllowed, returns the complete
        /// list of wanted channels. Rows missing from that list are deleted. Each returned entry
        /// then gets a fresh unused color and is sent as AddChannelParameter. A true reply adds the
        /// row; a false reply frees the color again. A null list changes nothing.
        /// </summary>
        public override void AddItem()
        {
            var existingChannels = HmiPresenter.SendPerformActionRequest(PerformActionRequest.SelectChannelParameters.ToString(),
                                                       MaxParametersAllowed) as IList<ChannelParamControlInfo>;
            if (existingChannels != null)
            {
                CleanUpExistingParameters(existingChannels);
                foreach (var dialogSelectedNode in existingChannels)
                {
                    if (dialogSelectedNode != null)
                    {
                        dialogSelectedNode.Color = colorManager.GetUnUsedColor();
                        colorManager.SetColorAsUsed(dialogSelectedNode.Color);
                        if ((bool)HmiPresenter.SendPerformActionRequest(PerformActionRequest.AddChannelParameter.ToString(), dialogSelectedNode))
                        {
                            AddParameter(dialogSelectedNode);
                        }
                        else
                        {
                            colorManager.SetColorAsUnUsed(dialogSelectedNode.Color);
                        }
                    }
                }

                // Renumbers all rows 1..n in display order after the deletions and additions.
                var newIndex = 0;
                foreach (var ctrl in flpWorkspace.Controls)
                {
                    var channelRow = ctrl as ChannelRowControl;
                    if (channelRow != null)
                    {
                        channelRow.ChannelNumber = ++newIndex;
                    }
                }
            }
        }
        /// <summary>
        /// Edits the first selected row and does nothing when no row is selected. The presenter
        /// gets the row's current Code, Path and DeviceName and returns the modified info. The
        /// row's color and enabled state are kept, and the row is updated only when
        /// ModifyChannelParameter returns true.
        /// </summary>
        public override void EditItem()
        {
            ChannelRowControl channelSelected = null;
            foreach (ChannelRowControl channelRow in flpWorkspace.Controls)
            {
                if (channelRow != null && channelRow.IsSelected)
                {
                    channelSelected = channelRow;
                    break;
                }
            }
            if (channelSelected == null)
                return;

            var channelToModify = new ChannelParamControlInfo
                                      {
                                          Code = channelSelected.Code,
                                          Path = channelSelected.Path,
                                          DeviceName = channelSelected.DeviceName,
                                      };
            var mp = HmiPresenter.SendPerformActionRequest(PerformActionRequest.SelectChannelParametersForModify.ToString(), new object[] { channelToModify }) as ChannelParamControlInfo;
            if (mp != null && channelToModify != null)
            {
                mp.Color = channelSelected.ChannelColor;
                mp.Enabled = channelSelected.ChannelEnabled;
                if ((bool)HmiPresenter.SendPerformActionRequest(PerformActionRequest.ModifyChannelParameter.ToString(), new object[] { channelToModify, mp }))
                {
                    channelSelected.Code = mp.Code;
                    channelSelected.Path = mp.Path;
                    channelSelected.ChannelColor = mp.Color;
                    channelSelected.ChannelEnabled = mp.Enabled;
                    channelSelected.DeviceName = mp.DeviceName;
                    channelSelected.LongLabel = mp.LongLabel;
                    channelSelected.Tooltip = mp.Tooltip;
                    channelSelected.IsSelected = true;
                }
            }
        }

        /// <summary>
        /// Returns the Code of the first selected row, or an empty string when no row is selected.
        /// </summary>
        private string GetCodeFromSelectedControl()
        {
            var code = string.Empty;
            foreach (ChannelRowControl channelRow in flpWorkspace.Controls)
            {
                if (channelRow != null && channelRow.IsSelected)
                {
                    code = channelRow.Code;
                    break;
                }
            }
            return code;
        }

        /// <summary>
        /// Passes each row with its position to DeleteSelectedChannel, which acts only on selected
        /// rows. The button states are refreshed after each step.
        /// </summary>
        public override void DeleteItem()
        {
            var index = 0;
            foreach (ChannelRowControl channelRow in flpWorkspace.Controls)
            {
                DeleteSelectedChannel(channelRow, index);
                index++;
                UpdateButtonStatus();
            }
        }

        /// <summary>
        /// Removes ctrl only if it is selected and the presenter accepts DeleteChannelParameter.
        /// index must be ctrl's position in flpWorkspace.Controls, because the color is freed and
        /// the events are unwired on the control at that index.
        /// </summary>
        private void DeleteSelectedChannel(ChannelRowControl ctrl, int index)
        {
            if (ctrl != null && ctrl.IsSelected)
            {
                var channelSelected = new ChannelParamControlInfo
                {
                    Code = ctrl.Code,
                    DeviceName = ctrl.DeviceName,
                    Path = ctrl.Path
                };
                if ((bool)HmiPresenter.SendPerformActionRequest(PerformActionRequest.DeleteChannelParameter.ToString(), channelSelected))
                {
                    var selectedControl = flpWorkspace.Controls[index] as ChannelRowControl;
                    if (selectedControl != null)
                    {
                        colorManager.SetColorAsUnUsed(selectedControl.ChannelColor);
                        selectedControl.ChannelEnableChanged -= channelRow_ChannelEnableHandlerEvent;
                        selectedControl.ChannelSelectChanged -= channelRow_ChannelSelectChanged;
                        selectedControl.ChangeChannelColor -= channelRow_ChangeChannelColor;
                        selectedControl.InvertYAxisEvent -= channelRow_InvertYAxisEvent;
                        selectedControl.ApplyScaling -= channelRow_ApplyScaling;
                    }
                    flpWorkspace.Controls.Remove(ctrl);
                    // Runs after the removal, so the renumbering sees only the remaining rows and
                    // index now points at the row that moved up.
                    ChangeControlSelection(index);

                    channelRowControls.Remove(ctrl);

                    List<string> lstSupportedChannels;
                    // Scale lists are rebuilt after renumbering so the labels match the new
                    // numbers. For example, deleting row 2 of 3 leaves "Channel - 1" and "Channel
                    // - 2", and each row's scale source is reset to itself.
                    foreach (var channelRowControl in channelRowControls)
                    {

                        lstSupportedChannels = new List<string>();
                        foreach (ChannelRowControl controlRow in channelRowControls)
                        {
                            lstSupportedChannels.Add(String.Format("{0} - {1}", "Channel", controlRow.ChannelNumber));
                        }
                        channelRowControl.SetSupportedChannels = null;
                        channelRowControl.SetSupportedChannels = lstSupportedChannels;
                        channelRowControl.SelectedScaleChannel = String.Format("{0} - {1}", "Channel", channelRowControl.ChannelNumber);

                    }

                    // The row is disposed only after it is out of the panel and the list, and then
                    // the count drops by one.
                    ctrl.Dispose();
                    channelCount--; 
                }
            }
        }
        #endregion

        /// <summary>
        /// Recomputes the button states, because every button depends on AllowModification.
        /// </summary>
        public override void SetAllowModification(bool allowModification)
        {
            base.SetAllowModification(allowModification);
            UpdateButtonStatus();
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer components are disposed only on an explicit dispose, not during
            // finalization.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChannelWidget));
            this.panelChannel = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.pnlHeader)).BeginInit();
            this.pnlHeader.SuspendLayout();
            this.pnlParent.SuspendLayout();
            this.pnlBody.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButtonsContainer
            // 
            resources.ApplyResources(this.pnlButtonsContainer, "pnlButtonsContainer");
            // 
            // pnlWidgetSpecificControls
            // 
            resources.ApplyResources(this.pnlWidgetSpecificControls, "pnlWidgetSpecificControls");
            this.pnlWidgetSpecificControls.BackColor = System.Drawing.SystemColors.Control;
            // 
            // pnlHeader
            // 
            resources.ApplyResources(this.pnlHeader, "pnlHeader");
            // 
            // pnlParent
            // 
            resources.ApplyResources(this.pnlParent, "pnlParent");
            // 
            // btnHelp
            // 
            this.btnHelp.FlatAppearance.BorderSize = 0;
            this.btnHelp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnHelp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Tag = "HHID=DTMHelp::IDH_CHANNEL_WINDOW;";
            // 
            // btnAdd
            // 
            this.btnAdd.FlatAppearance.BorderSize = 0;
            this.btnAdd.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAdd.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnAdd, "btnAdd");
            // 
            // btnDelete
            // 
            this.btnDelete.FlatAppearance.BorderSize = 0;
            this.btnDelete.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnDelete.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnDelete, "btnDelete");
            // 
            // btnEdit
            // 
            this.btnEdit.FlatAppearance.BorderSize = 0;
            this.btnEdit.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnEdit.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnEdit, "btnEdit");
            // 
            // dtnCollapse
            // 
            this.dtnCollapse.FlatAppearance.BorderSize = 0;
            this.dtnCollapse.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.dtnCollapse.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.dtnCollapse, "dtnCollapse");
            // 
            // pnlBody
            // 
            resources.ApplyResources(this.pnlBody, "pnlBody");
            // 
            // btnblank
            // 
            this.btnblank.FlatAppearance.BorderSize = 0;
            this.btnblank.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnblank.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnblank, "btnblank");
            // 
            // panelChannel
            // 
            resources.ApplyResources(this.panelChannel, "panelChannel");
            this.panelChannel.Name = "panelChannel";
            // 
            // ChannelWidget
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelChannel);
            this.Name = "ChannelWidget";
            this.TitleText = "Channels";
            this.WidgetIcon = global::ScopePanel.Properties.Resources.channel;
            this.Controls.SetChildIndex(this.panelChannel, 0);
            this.Controls.SetChildIndex(this.pnlParent, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pnlHeader)).EndInit();
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.pnlParent.ResumeLayout(false);
            this.pnlParent.PerformLayout();
            this.pnlBody.ResumeLayout(false);
            this.pnlBody.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion Component Designer generated code

    }
}
