/*
 * Connects a hierarchical grid panel to the messaging layer in both directions.
 * SetMessagesFromExternal reads the first incoming HMI event and, by its name, hands a
 * type-checked payload to the GridPanel captured at construction, then lets the base class process
 * the batch. Most of the other methods serve the panel's own queries: each builds a
 * PerformActionRqst or GetInfoRqst carrying this presenter's panelId and an action or info name,
 * sends it with SendRequestsSync, and reads only the first response, falling back to a default
 * such as false, an empty string or null when nothing comes back. The order of the arguments in
 * each request must match what the receiving handler expects.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.Diagnostics;
using GUILibraryInterfaces.BaseClassContainer;
using GUILibraryInterfaces.DataObjects.Common;
using GUILibraryInterfaces.DataObjects.ExtPSGridGrouplingModel;
using KernelInterfaces.Techno;
using GUILibraryInterfaces.UIPresenter;
using UIMessagesLibrary.UISpecificMessages;

namespace CommonFmkHmiLib.HierarchicalGridPanel
{
    public class GridPanelHMIPresenter : HMIPresenter
    {
        private GridPanel _hmiPanel;

        public GridPanelHMIPresenter(string panelId, PanelContainer panelContainer)
            : base(panelId, panelContainer)
        {
            // The as-cast leaves the field null for any other container type, and the dispatch and
            // GetNodeInformation dereference it unchecked, so the container passed in must be a
            // GridPanel.
            _hmiPanel = panelContainer as GridPanel;
        }

        protected override void NotifyAsyncRequestFinish(UiResponseMessage[] responseMessages)
        {
        }

        public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
        {
            // Requires a non-empty batch whose first element is an HMIEventMessage; later messages
            // in the batch are not dispatched here.
            if ((eventMessages != null) && (eventMessages.Length != 0) && (eventMessages[0] is HMIEventMessage))
            {
                HMIEventMessage receivedMessage = (HMIEventMessage)eventMessages[0];
                // VALUE_CHANGED, READONLY_CHANGED and the three DISPLAYED_* events all expect a
                // CellValueChangedEventArgs payload; any other payload type is dropped without
                // notice.
                if (receivedMessage.HmiEvent == "VALUE_CHANGED")
                {
                    if (receivedMessage.Value != null)
                    {
                        CellValueChangedEventArgs cellValueChangedEventArgs = receivedMessage.Value as CellValueChangedEventArgs;
                        if (cellValueChangedEventArgs != null)
                        {
                            _hmiPanel.SetCellValue(cellValueChangedEventArgs);
                        }
                    }
                }
                else if (receivedMessage.HmiEvent == "READONLY_CHANGED")
                {
                    if (receivedMessage.Value != null)
                    {
                        CellValueChangedEventArgs cellValueChangedEventArgs = receivedMessage.Value as CellValueChangedEventArgs;
                        if (cellValueChangedEventArgs != null)
                        {
                            _hmiPanel.SetCellReadOnlyState(cellValueChangedEventArgs);
                        }
                    }
                }
                else if (receivedMessage.HmiEvent == "SetParameterReadOnly")
                {
                    if (receivedMessage.Value != null)
                    {
                        object[] values = receivedMessage.Value as object[];
                        // The payload must be a two-element array holding a List<string> and then
                        // a bool, e.g. { ["a","b"], true }, which is forwarded as the parameter
                        // list and the read-only flag.
                        if ((values != null) && (values.Length == 2) && (values[0] is List<string>) && (values[1] is bool))
                        {
                            _hmiPanel.SetParameterReadOnly(values[0] as List<string>, (bool)values[1]);
                        }
                    }
                }
                else if ((receivedMessage.HmiEvent == "DISPLAYED_MIN_VALUE_CHANGED") ||
                         (receivedMessage.HmiEvent == "DISPLAYED_MAX_VALUE_CHANGED") ||
                         (receivedMessage.HmiEvent == "DISPLAYED_FACTORY_VALUE_CHANGED"))
                {
                    if (receivedMessage.Value != null)
                    {
                        CellValueChangedEventArgs cellValueChangedEventArgs = receivedMessage.Value as CellValueChangedEventArgs;
                        if (cellValueChangedEventArgs != null)
                        {
                            _hmiPanel.SetDefaultAndRangeCells(cellValueChangedEventArgs);
                        }
                    }
                }
                else if (receivedMessage.HmiEvent == "EDITING_MODE_CHANGED")
                {
                    bool state = false;
                    // Value is converted with ToString without a null check, so this event needs a
                    // payload. TryParse accepts "True" or "false" in any letter case; anything
                    // else, such as "1", leaves state false, and false is passed to
                    // EnableDisableGrid.
                    bool.TryParse(receivedMessage.Value.ToString(), out state);
                    _hmiPanel.EnableDisableGrid(state);
                }
                else if (receivedMessage.HmiEvent == "OnGroupModified")
                {
                    // A payload that is not an object array is ignored without a trace, unlike the
                    // case of a missing dictionary below.
                    if ((receivedMessage.Value != null) && (receivedMessage.Value is object[]))
                    {
                        object[] objecteArray = receivedMessage.Value as object[];
                        // The array must hold at least two elements: the customized node
                        // dictionary first and the grid node dictionary second. If either is not a
                        // Dictionary<NodeInfo, RowsInfo>, the rebuild is skipped and only a trace
                        // line is written.
                        Dictionary<NodeInfo, RowsInfo> customizedNodeInfoDictionary = objecteArray[0] as Dictionary<NodeInfo, RowsInfo>;
                        Dictionary<NodeInfo, RowsInfo> dictGridNodeInfo = objecteArray[1] as Dictionary<NodeInfo, RowsInfo>;

                        if ((customizedNodeInfoDictionary != null) && (dictGridNodeInfo != null))
                        {
                            _hmiPanel.Rebuild(customizedNodeInfoDictionary, dictGridNodeInfo);
                        }
                        else
                        {
                            Trace.WriteLine("GridPanelHMiPresenter: Group Modified data is null");
                        }
                    }
                }
                else if (receivedMessage.HmiEvent == "SetPropertyValue")
                {
                    object[] values = receivedMessage.Value as object[];
                    if ((values != null) && (values.Length == 2))
                    {
                        // A name that is not a string becomes null and is still forwarded; the
                        // value is passed on with no type check.
                        string propertyName = values[0] as string;
                        object propertyValue = values[1];
                        _hmiPanel.SetPropertyValue(propertyName, propertyValue);
                    }
                }
                else if (receivedMessage.HmiEvent.Equals("OnGroupAdded"))
                {
                    if (receivedMessage.Value is object[])
                    {
                        // Only the first array element is used; if it is not the expected
                        // dictionary, null is passed on to the panel.
                        Dictionary<NodeInfo, RowsInfo> updatedRowsInfoDictionary = (receivedMessage.Value as object[])[0] as Dictionary<NodeInfo, RowsInfo>;
                        _hmiPanel.RebuildOnGroupUpdate(updatedRowsInfoDictionary);
                    }
                }
                else if (receivedMessage.HmiEvent.Equals("OnGroupRemoved"))
                {
                    if (receivedMessage.Value is object[])
                    {
                        // Same shape as OnGroupAdded: the first element goes to
                        // UpdateOnGroupRemoval, or null if it is not the expected dictionary.
                        Dictionary<NodeInfo, RowsInfo> existingRowGroupDictionary = (receivedMessage.Value as object[])[0] as Dictionary<NodeInfo, RowsInfo>;
                        _hmiPanel.UpdateOnGroupRemoval(existingRowGroupDictionary);
                    }
                }
            }

            base.SetMessagesFromExternal(eventMessages);
        }

        /// <summary>
        /// Sends the row id, the attribute name and the flag in that order, and returns the Result
        /// parsed as a bool. A missing response, or Result text other than "True" or "False", gives
        /// false.
        /// </summary>
        internal bool SetEditedState(string rowId, string editParamAttributeName,bool editedState)
        {
            bool editingAttribute = false;
            PerformActionRqst requestMessage = new PerformActionRqst(panelId)
            {
                ActionId = "SetEditedState",
                Arguments = new object[] {rowId, editParamAttributeName,editedState }
            };

            UiRequestMessage[] requestMessages = { requestMessage };
            UiResponseMessage[] messages = SendRequestsSync(requestMessages);
            if ((messages != null) && (messages.Length != 0))
            {
                // The first response must be a PerformActionRspExt with a non-null Result;
                // otherwise the cast or ToString throws.
                bool.TryParse(((PerformActionRspExt)messages[0]).Result.ToString(), out editingAttribute);
            }
            return editingAttribute;
        }
        internal StringCollection GetPossibleValuesOfEditionAttribute(string attributePath, string attributeName)
        {
            // The empty collection is returned only when no response arrives; a Result that is not
            // a StringCollection yields null instead.
            StringCollection Possiblevalues = new StringCollection();
            PerformActionRqst requestMessage = new PerformActionRqst(panelId)
            {
                ActionId = "GetPossibleValuesOfEditionAttribute",
                Arguments = new object[] { attributePath, attributeName }
            };
            UiRequestMessage[] requestMessages = { requestMessage };
            UiResponseMessage[] messages = SendRequestsSync(requestMessages);

            if ((messages != null) && (messages.Length != 0))
            {
                Possiblevalues = ((PerformActionRspExt)messages[0]).Result as StringCollection;
            }
            return Possiblevalues;
        }

        /// <summary>
        /// The edit-mode and both display-mode getters send their own action through
        /// GetAttributeValue.
        /// </summary>
        internal string GetEditModeValueOfEditionAttribute(string attributePath, string attributeName)
        {
            return GetAttributeValue(attributePath, attributeName);
        }

        private string GetAttributeValue(string attributePath, string attributeName)
        {
            // This overload fixes the action to the edit-mode value query, so it sends the same
            // request as GetEditModeValueOfEditionAttribute.
            return GetAttributeValue("GetEditModeValueOfEditionAttribute", attributePath, attributeName);
        }

        private string GetAttributeValue(string actionId, string attributePath, string attributeName)
        {
            // Returned when no response arrives; otherwise the value is the Result's ToString,
            // which throws if Result is null.
            string value = "";
            PerformActionRqst requestMessage = new PerformActionRqst(panelId)
            {
                ActionId = actionId,
                Arguments = new object[] { attributePath, attributeName }
            };
            UiRequestMessage[] requestMessages = { requestMessage };
            UiResponseMessage[] messages = SendRequestsSync(requestMessages);

            if ((messages != null) && (messages.Length != 0))
            {
                value = ((PerformActionRspExt)messages[0]).Result.ToString();
            }
            return value;
        }

        internal string GetDisplayModeValueOfEditionAttribute(string attributePath, string attributeName)
        {
            return GetAttributeValue("GetDisplayModeValueOfEditionAttribute", attributePath, attributeName);
        }

        internal string GetDisplayModeValueOfDisplayAttribute(string attributePath, string attributeName)
        {
            return GetAttributeValue("GetDisplayModeValueOfDisplayAttribute", attributePath, attributeName);
        }

        /// <summary>
        /// Sends the current value as a third argument for the receiver to step from; the new value
        /// comes back as text, or an empty string without a response.
        /// </summary>
        internal string GetEditModeIncrementedValueOfEditionAttribute(string attributePath, string attributeName, string oldValue)
        {
            string value = "";
            PerformActionRqst requestMessage = new PerformActionRqst(panelId)
            {
                ActionId = "GetEditModeIncrementedValueOfEditionAttribute",
                Arguments = new object[] { attributePath, attributeName, oldValue }
            };
            UiRequestMessage[] requestMessages = { requestMessage };
            UiResponseMessage[] messages = SendRequestsSync(requestMessages);

            if ((messages != null) && (messages.Length != 0))
            {
                value = ((PerformActionRspExt)messages[0]).Result.ToString();
            }
            return value;
        }

        /// <summary>
        /// Mirrors the increment request under its own action name, with the same arguments and the
        /// same empty-string fallback.
        /// </summary>
        internal string GetEditModeDecrementedValueOfEditionAttribute(string attributePath, string attributeName, string oldValue)
        {
            string value = "";
            PerformActionRqst requestMessage = new PerformActionRqst(panelId)
            {
                ActionId = "GetEditModeDecrementedValueOfEditionAttribute",
                Arguments = new object[] { attributePath, attributeName, oldValue }
            };
            UiRequestMessage[] requestMessages = { requestMessage };
            UiResponseMessage[] messages = SendRequestsSync(requestMessages);

            if ((messages != null) && (messages.Length != 0))
            {
                value = ((PerformActionRspExt)messages[0]).Result.ToString();
            }
            return value;
        }

        /// <summary>
        /// The range check is done by the receiver. The bool is parsed from the Result text, so no
        /// response or unparseable text counts as out of range.
        /// </summary>
        internal bool IsValueInRangeOfEditionAttribute(string attributePath, string attributeName, string value)
        {
            bool state = false;
            PerformActionRqst requestMessage = new PerformActionRqst(panelId)
            {
                ActionId = "IsValueInRangeOfEditionAttribute",
                Arguments = new object[] { attributePath, attributeName, value }
            };
            UiRequestMessage[] requestMessages = { requestMessage };
            UiResponseMessage[] messages = SendRequestsSync(requestMessages);

            if ((messages != null) && (messages.Length != 0))
            {
                bool.TryParse(((PerformActionRspExt)messages[0]).Result.ToString(), out state);
            }
            return state;
        }

        /// <summary>
        /// Returns the parsed outcome of the write; false covers both a refused write and a missing
        /// response, so callers cannot tell the two apart.
        /// </summary>
        internal bool WriteEditModeValueOfEditionAttribute(string attributePath, string attributeName, string newValue)
        {
            bool state = false;
            PerformActionRqst requestMessage = new PerformActionRqst(panelId)
            {
                ActionId = "WriteEditModeValueOfEditionAttribute",
                Arguments = new object[] { attributePath, attributeName, newValue }
            };
            UiRequestMessage[] requestMessages = { requestMessage };
            UiResponseMessage[] messages = SendRequestsSync(requestMessages);

            if ((messages != null) && (messages.Length != 0))
            {
                bool.TryParse(((PerformActionRspExt)messages[0]).Result.ToString(), out state);
            }
            return state;
        }

        /// <summary>
        /// Sends only the info name, with no arguments; returns null when no response arrives or
        /// the value is not a GridSettingInfo.
        /// </summary>
        internal GridSettingInfo GetGridSettings(string deviceId)
        {
            GridSettingInfo gridSettingInfo = null;
            GetInfoRqst requestMessage = new GetInfoRqst(panelId)
            {
                InfoId = "GetGridSettings",
            };
            UiRequestMessage[] requestMessages = { requestMessage };
            UiResponseMessage[] messages = SendRequestsSync(requestMessages);

            if ((messages != null) && (messages.Length != 0))
            {
                gridSettingInfo = ((GetInfoRsp)messages[0]).Value as GridSettingInfo;
            }
            return gridSettingInfo;
        }

        /// <summary>
        /// The receiver gets the rebuild flag, the panel's current AllowModification value and the
        /// selected data source id, in that order.
        /// </summary>
        internal Dictionary<NodeInfo, RowsInfo> GetNodeInformation(string deviceId,string selectedDataSourceId,bool rebuildDataSource)
        {
            Dictionary<NodeInfo,RowsInfo> dictGridNodeInfo = null;
            GetInfoRqst requestMessage = new GetInfoRqst(panelId)
            {
                InfoId = "GetNodeInfoDictionary",
                arguments = new Object[] { rebuildDataSource, _hmiPanel.AllowModification, selectedDataSourceId}
            };
            UiRequestMessage[] requestMessages = { requestMessage };
            UiResponseMessage[] messages = SendRequestsSync(requestMessages);

            if ((messages != null) && (messages.Length != 0))
            {
                dictGridNodeInfo = ((GetInfoRsp)messages[0]).Value as Dictionary<NodeInfo, RowsInfo>;
                
            }
            return dictGridNodeInfo;
        }

        internal Dictionary<NodeInfo, RowsInfo> GetUpdatedNodeInformation(string selectedDataSourceId)
        {
            // The filter below iterates the fetched dictionary directly, so a null result from the
            // unfiltered query throws there.
            Dictionary<NodeInfo, RowsInfo> dictGridNodeInfo = GetUpdatedNodeInformation();
            dictGridNodeInfo = GetNodeInformationBySelectedNode(selectedDataSourceId, dictGridNodeInfo);
            return dictGridNodeInfo;
        }
       

        /// <summary>
        /// Fetches the full updated node dictionary with no arguments; the result is null when
        /// nothing comes back or the value has another type.
        /// </summary>
        internal Dictionary<NodeInfo, RowsInfo> GetUpdatedNodeInformation()
        {
            Dictionary<NodeInfo, RowsInfo> dictGridNodeInfo = null;
            GetInfoRqst requestMessage = new GetInfoRqst(panelId)
            {
                InfoId = "GetUpdatedNodeInfoDictionary",
            };
            UiRequestMessage[] requestMessages = { requestMessage };
            UiResponseMessage[] messages = SendRequestsSync(requestMessages);

            if ((messages != null) && (messages.Length != 0))
            {
                dictGridNodeInfo = ((GetInfoRsp)messages[0]).Value as Dictionary<NodeInfo, RowsInfo>;
            }
            return dictGridNodeInfo;
        }

        /// <summary>
        /// Builds a new dictionary with the entry whose NodeId equals the selected id plus every
        /// entry whose NodeParentPath contains that id. For a selected id S, an entry with NodeId S
        /// and an entry whose parent path contains S are kept; all others are dropped, and the
        /// input dictionary is left unmodified.
        /// </summary>
        private Dictionary<NodeInfo, RowsInfo> GetNodeInformationBySelectedNode(string selectedDataSourceId, Dictionary<NodeInfo, RowsInfo> dictGridNodeInfo)
        {
            Dictionary<NodeInfo, RowsInfo> dictGridNodeInfoBySelectedDataSource = new Dictionary<NodeInfo, RowsInfo>();
            foreach (KeyValuePair<NodeInfo, RowsInfo> gridNodeInfo in dictGridNodeInfo)
            {
                if ((gridNodeInfo.Key.NodeId == selectedDataSourceId) || (gridNodeInfo.Key.NodeParentPath.Contains(selectedDataSourceId)))
                {
                    dictGridNodeInfoBySelectedDataSource.Add(gridNodeInfo.Key, gridNodeInfo.Value);
                }    
            }

            return dictGridNodeInfoBySelectedDataSource;
        }

        /// <summary>
        /// Same info-request pattern as GetGridSettings; returns null when no response arrives or
        /// the value is not a HierarchyLevelList.
        /// </summary>
        internal HierarchyLevelList GetHierarchyLevelList(string deviceId)
        {
            HierarchyLevelList hierarchyLevelList = null;
            GetInfoRqst requestMessage = new GetInfoRqst(panelId)
            {
                InfoId = "GetHierarchyLevelList",
            };
            UiRequestMessage[] requestMessages = { requestMessage };
            UiResponseMessage[] messages = SendRequestsSync(requestMessages);

            if ((messages != null) && (messages.Length != 0))
            {
                hierarchyLevelList = ((GetInfoRsp)messages[0]).Value as HierarchyLevelList;
            }
            return hierarchyLevelList;
        }
        /// <summary>
        /// Unlike the other actions here, this reads the Success flag of a plain PerformActionRsp
        /// instead of the Result of a PerformActionRspExt, so a response of another type makes the
        /// cast throw.
        /// </summary>
        public bool SetEditingAttribute(string attributePath, bool editState)
        {
            bool editingAttribute = false;
            PerformActionRqst requestMessage = new PerformActionRqst(panelId)
            {
                ActionId = "SetEditingAttribute",
                Arguments = new object[] {attributePath, editState }
            };

            UiRequestMessage[] requestMessages = { requestMessage };
            UiResponseMessage[] messages = SendRequestsSync(requestMessages);
            if ((messages != null) && (messages.Length != 0))
            {
                bool.TryParse(((PerformActionRsp)messages[0]).Success.ToString(), out editingAttribute);
            }
            return editingAttribute;
        }
        public bool SetPMPortModelId(string pmPortId, string modelId)
        {
            return true;
        }

        public void SetDataSourceId(string propertyValue)
        {
            
        }

        /// <summary>
        /// Asks the receiver for the outcome of the safety dialog tied to attributePath and parses
        /// it as a bool; the result is false when no response arrives or the text is not a boolean.
        /// </summary>
        public bool GetSafetyMessageResult(string attributePath)
        {
            bool editingAttribute = false;
            PerformActionRqst requestMessage = new PerformActionRqst(panelId)
            {
                ActionId = "GetSafetyDialogRes",
                Arguments = new object[] { attributePath }
            };

            UiRequestMessage[] requestMessages = { requestMessage };
            UiResponseMessage[] messages = SendRequestsSync(requestMessages);
            if ((messages != null) && (messages.Length != 0))
            {
                bool.TryParse(((PerformActionRspExt)messages[0]).Result.ToString(), out editingAttribute);
            }
            return editingAttribute;
        }
    }
}
