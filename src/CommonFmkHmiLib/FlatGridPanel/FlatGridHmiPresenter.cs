/*
 * Relays a flat grid panel's traffic with the messaging layer. GetGridSettings asks for the
 * panel's grid settings with a synchronous request. SetMessagesFromExternal turns an incoming HMI
 * event into a call on the FlatGridPanel captured at construction, such as filtering, reloading,
 * or a row or column notification. The three event-argument classes add a row index, a menu item
 * name or an arbitrary payload to what their base types carry.
 */
using System.Data;
using GUILibraryInterfaces.BaseClassContainer;
using GUILibraryInterfaces.DataObjects.FlatGridModel;
using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;
using System;

namespace CommonFmkHmiLib.FlatGridPanel
{
    /// <summary>
    /// Pairs the selected rows, passed unchanged to the base class, with the index of the row the
    /// mouse went down on.
    /// </summary>
    public class CellMouseDownEventArgs : RowSelectedEventArgs
    {
        public CellMouseDownEventArgs(System.Windows.Forms.DataGridViewSelectedRowCollection selectionData, int index)
            : base(selectionData)
        {
            RowIndex = index;
        }
        public int RowIndex { get; set; }
    }

    /// <summary>
    /// Pairs the selected rows with the text of the clicked context-menu item, so one handler
    /// receives both.
    /// </summary>
    public class ContextMenuItemClickedEventArgs : RowSelectedEventArgs
    {
        public ContextMenuItemClickedEventArgs(System.Windows.Forms.DataGridViewSelectedRowCollection selectionData, string menuItem)
            : base(selectionData)
        {
            SelectedMenuItem = menuItem;
        }
        public string SelectedMenuItem { get; set; }

    }

    /// <summary>
    /// Wraps any payload in an EventArgs; the value is stored as given, including null.
    /// </summary>
    public class CustomDataEventArgs : EventArgs
    {
        public CustomDataEventArgs(object customData)
        {
            CustomData = customData;
        }
        public object CustomData { get; set; }
    }

    public class FlatGridHmiPresenter : HMIPresenter
    {
        private FlatGridPanel _hmiPanel;
        public FlatGridHmiPresenter(string panelId, PanelContainer panel)
            : base(panelId, panel)
        {
            // The as-cast leaves the field null when the container is not a FlatGridPanel, and
            // SetMessagesFromExternal dereferences it without a check, so the container passed in
            // must be a FlatGridPanel.
            _hmiPanel = panel as FlatGridPanel;
        }

        protected override void NotifyAsyncRequestFinish(UiResponseMessage[] responseMessages)
        {
        }

        public virtual FlatGridSetting GetGridSettings()
        {
            // Returned as is when the response array is null or empty, so in that case callers get
            // a default settings object rather than null.
            FlatGridSetting gridSetting = new FlatGridSetting();
            UiRequestMessage[] getFunctionMetaInfoRequest = { new GetFlatGridSettingsRequest(panelId) };
            UiResponseMessage[] responseMessages = SendRequestsSync(getFunctionMetaInfoRequest);
            if (responseMessages != null)
            {
                if (responseMessages.Length != 0)
                {
                    // Only the first response is read. It must be a GetFlatGridSettingsResponse or
                    // the cast throws, and settings of another type turn into null here.
                    gridSetting = ((GetFlatGridSettingsResponse)responseMessages[0]).FlatGridSettings as FlatGridSetting;
                }
            }
            return gridSetting;
        }

        public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
        {
            // Only the first event of the batch is dispatched. Event names are compared exactly,
            // so "valuechange" falls through, and unknown names are ignored.
            if (eventMessages != null && eventMessages.Length != 0)
            {
                HMIEventMessage receivedmessage = eventMessages[0] as HMIEventMessage;
                if (receivedmessage != null)
                {
                    if (receivedmessage.HmiEvent == "ValueChange")
                    {
                        if (receivedmessage.Value != null && receivedmessage.Value is RowFilter)
                        {
                            RowFilter rowFilter = receivedmessage.Value as RowFilter;
                            _hmiPanel.UpdateGridData(rowFilter);
                        }
                    }
                    else if (receivedmessage.HmiEvent == "Reload")
                    {
                        if (receivedmessage.Value != null && receivedmessage.Value is DataTable)
                        {
                            DataTable dataTable = receivedmessage.Value as DataTable;
                            _hmiPanel.ReloadGridData(dataTable);
                        }
                    }
                    else if (receivedmessage.HmiEvent == "RowAdded")
                    {
                        // Row and column notifications pass the payload on without any type or
                        // null check; the panel interprets it.
                        _hmiPanel.InvokeRowAdded(receivedmessage.Value);
                    }
                    else if (receivedmessage.HmiEvent == "RowDeleted")
                    {
                        _hmiPanel.InvokeRowDeleted(receivedmessage.Value);
                    }
                    else if (receivedmessage.HmiEvent == "ColumnDataChanged")
                    {
                        _hmiPanel.InvokeColumnDataChanged(receivedmessage.Value);
                    }
                }
            }

            // Runs after the dispatch for every batch, including null or empty ones and unhandled
            // event names.
            base.SetMessagesFromExternal(eventMessages);
        }
    }
}
