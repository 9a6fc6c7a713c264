/*
 * Keeps one grid row's value cells in step with the device parameter shown in that row. The
 * presenter creates one instance per row and calls Initialise. Initialise detaches the row's
 * "CurrentValue" cell edit subscription and attaches handlers to the parameter's AttributeChanged
 * event. When a displayed attribute changes, a handler finds the row in the presenter's
 * RowInformation by RowId, picks the cell for that attribute, and writes the new text into both
 * its displayed and edit values. It then builds an HMI event message, which waits in the
 * presenter's cellUpdateEventInfo list while UploadInProgress is true and is sent at once
 * otherwise. ReleaseEventHandlers undoes the subscriptions when the presenter drops the row or is
 * released.
 */
using System.Collections.Generic;
using CommonParameterTemplates;
using ValdaDor.HierarchicalGrid;
using GUILibraryInterfaces.DataObjects.ExtPSGridGrouplingModel;
using KernelInterfaces.Techno;
using ParametersManager.Valorizations.Parameters;
using CommonDtmPresenter;
using System;
using CommonFmkBusinessLib.ExtPSGridGrouping.Model;
using System.ComponentModel;
using UIMessagesLibrary.UISpecificMessages;
using GUILibraryInterfaces.DataObjects.Common;
using CommonDtmShared;

namespace ValdaDor.ExtPSGridGrouping.Model
{
    public class FortisParameterRowInfo
    {
        /// <summary>
        /// Key into the presenter's RowInformation dictionary and the only value used for equality;
        /// the presenter matches it against RowInfo.ParameterPath when it removes a row.
        /// </summary>
        public string RowId { get; private set; }
        /// <summary>
        /// Back-reference used for the row lookup, the panel id, the upload flag, the deferred
        /// message list and immediate notification.
        /// </summary>
        FortisGridPanelBusinessPresenter gridPanelBusinessPresenter;
        /// <summary>
        /// Remembered only so ReleaseEventHandlers can detach from the same object; it stays null
        /// unless Initialise received a DeviceParameter.
        /// </summary>
        DeviceParameter parameterRef;
        /// <summary>
        /// Same role as parameterRef for the BaseDeviceParameter subscription; it stays null unless
        /// Initialise received that type.
        /// </summary>
        BaseDeviceParameter parameterBaseRef;

        /// <summary>
        /// Constructor
        /// </summary>
        public FortisParameterRowInfo(string rowId, FortisGridPanelBusinessPresenter gridPanelBusinessPresenter)
        {
            RowId = rowId;
            this.gridPanelBusinessPresenter = gridPanelBusinessPresenter;
        }

        /// <summary>
        /// Method to initialize the event handlers, if any
        /// </summary>
        /// <param name="parameter">Decorated parameter</param>
        /// <param name="cellElements">Cell elements</param>
        public void Initialise(IParameter parameter, List<CellElement> cellElements)
        {
            // Only the first cell whose column id is "CurrentValue" loses its edit value-change
            // subscription; the loop stops there, and if no such cell exists nothing is removed.
            foreach (CellElement c in cellElements)
            {
                if (c.ColId == "CurrentValue")
                {
                    c.RemoveEditAttributeValueChnageSubscription();
                    break;
                }
            }

            if (parameter is DeviceParameter)
            {
                this.parameterRef = parameter as DeviceParameter;
                // Removing before adding means a repeated Initialise on the same parameter leaves
                // one handler attached, not two, since removing a handler that is not attached has
                // no effect on a standard event.
                this.parameterRef.AttributeChanged -= this.DeviceParameterAttributeChanged;
                this.parameterRef.AttributeChanged += this.DeviceParameterAttributeChanged;
            }

            // A separate check, not an else: an object that is both types gets both handlers, so a
            // DisplayedConf0Value change runs twice. Whichever runs second finds the cell already
            // equal to the new text and returns early.
            if (parameter is BaseDeviceParameter)
            {
                this.parameterBaseRef = parameter as BaseDeviceParameter;
                this.parameterBaseRef.AttributeChanged -= this.BaseDeviceParameterAttributeChanged;
                this.parameterBaseRef.AttributeChanged += this.BaseDeviceParameterAttributeChanged;
            }                    
        }

        /// <summary>
        /// Virtual method Equals
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Equality rests on RowId alone, so two instances built for row "P1" compare equal; a
            // null or a different type gives false. The presenter relies on this when it tests its
            // list with Contains.
            FortisParameterRowInfo rowInfo = obj as FortisParameterRowInfo;
            return (rowInfo != null && rowInfo.RowId.Equals(this.RowId));
        }

        /// <summary>
        /// This method updates the content of UI cells when a parameter is changed
        /// </summary>
        /// <param name="sender">The parameter which launch the event</param>
        /// <param name="e">The type of event</param>
        private void BaseDeviceParameterAttributeChanged(object sender, AttributeChangedEventArgs e)
        {
            // Reacts only to DisplayedConf0Value. Once the row has left RowInformation, the lookup
            // fails and the event is ignored.
            BaseDeviceParameter baseDeviceParameter = sender as BaseDeviceParameter;
            RowInfo rowInfo;
            
            if (baseDeviceParameter != null
                && gridPanelBusinessPresenter.RowInformation.TryGetValue(this.RowId, out rowInfo)
                && e.AttributeName == "DisplayedConf0Value")
            {
                string newValue = baseDeviceParameter.DisplayedConf0Value;

                // Find returns the first cell with column id "PresetValue", or null when the row
                // has no such column, in which case nothing is updated or sent.
                CellElementInfo cellInfo = rowInfo.CellElements.Find(x => x.ColumnId == "PresetValue");

                if (cellInfo != null)
                {
                    // Skips the update only when both values already equal the new text. For
                    // example, displayed "5", edit "5" and new value "5" returns, but displayed
                    // "5", edit "4" updates both and sends. A null DisplayedValue always falls
                    // through to the update.
                    if (cellInfo.DisplayedValue != null && cellInfo.DisplayedValue.Equals(newValue) &&
                           cellInfo.EditModeValue.Equals(newValue))
                    {
                        return;
                    }
                    cellInfo.DisplayedValue = newValue;
                    cellInfo.EditModeValue = newValue;

                    // The message names the row, the column and the new value, which is passed as
                    // both arguments.
                    CellValueChangedEventArgs eventArguments = new CellValueChangedEventArgs(this.RowId, "PresetValue", newValue, newValue, true);
                    HMIEventMessage cellRefreshEventInfo = new HMIEventMessage(gridPanelBusinessPresenter.PanelId, "VALUE_CHANGED", eventArguments);

                    // During an upload the message is queued on the presenter instead of sent, and
                    // the presenter sends the whole queue in order when the upload flag turns
                    // false. The cell values are already updated either way.
                    if (gridPanelBusinessPresenter.UploadInProgress)
                    {
                        gridPanelBusinessPresenter.cellUpdateEventInfo.Add(cellRefreshEventInfo);
                        return;
                    }

                    gridPanelBusinessPresenter.NotifyHMIEventOccured(new UiEventMessage[] { cellRefreshEventInfo }, false);
                }
            }
        }

        /// <summary>
        /// This method updates the content of UI cells when a parameter is changed
        /// </summary>
        /// <param name="sender">The parameter which launch the event</param>
        /// <param name="e">The type of event</param>
        private void DeviceParameterAttributeChanged(object sender, AttributeChangedEventArgs e)
        {
            // Maps the changed attribute to one column: DisplayedValue→CurrentValue,
            // DisplayedConf0Value→PresetValue, DisplayedFactoryValue→DefaultValue,
            // DisplayedMinValue→MaxValue's sibling MinValue, and DisplayedMaxValue→MaxValue. Any
            // other attribute name is ignored. Every branch uses the same compare, update, then
            // queue-or-send steps.
            DeviceParameter deviceParameter = sender as DeviceParameter;
            RowInfo rowInfo;
            if (deviceParameter != null &&
                gridPanelBusinessPresenter.RowInformation.TryGetValue(this.RowId, out rowInfo))
            {
                if (e.AttributeName == "DisplayedValue")
                {
                    // The new text is read once from the sender, so the compare, the cell update
                    // and the message all use the same value.
                    string newValue = deviceParameter.DisplayedValue;

                    CellElementInfo cellInfo = rowInfo.CellElements.Find(x => x.ColumnId == "CurrentValue");

                    if (cellInfo != null)
                    {
                        if (cellInfo.DisplayedValue != null && cellInfo.DisplayedValue.Equals(newValue) &&
                            cellInfo.EditModeValue.Equals(newValue))
                        {
                            return;
                        }

                        cellInfo.DisplayedValue = newValue;
                        cellInfo.EditModeValue = newValue;

                        CellValueChangedEventArgs eventArguments = new CellValueChangedEventArgs(this.RowId, "CurrentValue", newValue, newValue, true);
                        HMIEventMessage cellRefreshEventInfo = new HMIEventMessage(gridPanelBusinessPresenter.PanelId, "VALUE_CHANGED", eventArguments);

                        if (gridPanelBusinessPresenter.UploadInProgress)
                        {
                            gridPanelBusinessPresenter.cellUpdateEventInfo.Add(cellRefreshEventInfo);
                            return;
                        }

                        gridPanelBusinessPresenter.NotifyHMIEventOccured(new UiEventMessage[] { cellRefreshEventInfo }, false);
                    }
                }
                else if (e.AttributeName == "DisplayedConf0Value")
                {
                    // Same handling as the DisplayedConf0Value case in
                    // BaseDeviceParameterAttributeChanged, so both parameter types refresh the
                    // PresetValue cell the same way.
                    string newValue = deviceParameter.DisplayedConf0Value;

                    CellElementInfo cellInfo = rowInfo.CellElements.Find(x => x.ColumnId == "PresetValue");

                    if (cellInfo != null)
                    {
                        if (cellInfo.DisplayedValue != null && cellInfo.DisplayedValue.Equals(newValue) &&
                             cellInfo.EditModeValue.Equals(newValue))
                        {
                            return;
                        }
                        cellInfo.DisplayedValue = newValue;
                        cellInfo.EditModeValue = newValue;

                        CellValueChangedEventArgs eventArguments = new CellValueChangedEventArgs(this.RowId, "PresetValue", newValue, newValue, true);
                        HMIEventMessage cellRefreshEventInfo = new HMIEventMessage(gridPanelBusinessPresenter.PanelId, "VALUE_CHANGED", eventArguments);

                        if (gridPanelBusinessPresenter.UploadInProgress)
                        {
                            gridPanelBusinessPresenter.cellUpdateEventInfo.Add(cellRefreshEventInfo);
                            return;
                        }

                        gridPanelBusinessPresenter.NotifyHMIEventOccured(new UiEventMessage[] { cellRefreshEventInfo }, false);
                    }
                }
                else if (e.AttributeName == "DisplayedFactoryValue")
                {
                    // This branch and the min and max branches send their own message kinds
                    // instead of "VALUE_CHANGED". The cell update and the deferral during upload
                    // are unchanged.
                    CellElementInfo cellInfo = rowInfo.CellElements.Find(x => x.ColumnId == "DefaultValue");

                    if (cellInfo != null)
                    {
                        if (cellInfo.DisplayedValue != null && cellInfo.DisplayedValue.Equals(deviceParameter.DisplayedFactoryValue) &&
                             cellInfo.EditModeValue.Equals(deviceParameter.DisplayedFactoryValue))
                        {
                            return;
                        }

                        cellInfo.DisplayedValue = deviceParameter.DisplayedFactoryValue;
                        cellInfo.EditModeValue = deviceParameter.DisplayedFactoryValue;

                        CellValueChangedEventArgs eventArguments = new CellValueChangedEventArgs(this.RowId, "DefaultValue", deviceParameter.DisplayedFactoryValue, deviceParameter.DisplayedFactoryValue, true);
                        HMIEventMessage cellRefreshEventInfo = new HMIEventMessage(gridPanelBusinessPresenter.PanelId, "DISPLAYED_FACTORY_VALUE_CHANGED", eventArguments);

                        if (gridPanelBusinessPresenter.UploadInProgress)
                        {
                            gridPanelBusinessPresenter.cellUpdateEventInfo.Add(cellRefreshEventInfo);
                            return;
                        }

                        gridPanelBusinessPresenter.NotifyHMIEventOccured(new UiEventMessage[] { cellRefreshEventInfo }, false);
                    }
                }
                else if (e.AttributeName == "DisplayedMinValue")
                {
                    // Targets the MinValue column; if the row has no such cell, the change is
                    // dropped.
                    CellElementInfo cellInfo = rowInfo.CellElements.Find(x => x.ColumnId == "MinValue");

                    if (cellInfo != null)
                    {
                        if (cellInfo.DisplayedValue != null && cellInfo.DisplayedValue.Equals(deviceParameter.DisplayedMinValue) &&
                             cellInfo.EditModeValue.Equals(deviceParameter.DisplayedMinValue))
                        {
                            return;
                        }

                        cellInfo.DisplayedValue = deviceParameter.DisplayedMinValue;
                        cellInfo.EditModeValue = deviceParameter.DisplayedMinValue;

                        CellValueChangedEventArgs eventArguments = new CellValueChangedEventArgs(this.RowId, "MinValue", deviceParameter.DisplayedMinValue, deviceParameter.DisplayedMinValue, true);
                        HMIEventMessage cellRefreshEventInfo = new HMIEventMessage(gridPanelBusinessPresenter.PanelId, "DISPLAYED_MIN_VALUE_CHANGED", eventArguments);

                        if (gridPanelBusinessPresenter.UploadInProgress)
                        {
                            gridPanelBusinessPresenter.cellUpdateEventInfo.Add(cellRefreshEventInfo);
                            return;
                        }

                        gridPanelBusinessPresenter.NotifyHMIEventOccured(new UiEventMessage[] { cellRefreshEventInfo }, false);
                    }
                }
                else if (e.AttributeName == "DisplayedMaxValue")
                {

                    // Targets the MaxValue column with the same compare, update and deferral rules
                    // as the branches above.
                    CellElementInfo cellInfo = rowInfo.CellElements.Find(x => x.ColumnId == "MaxValue");

                    if (cellInfo != null)
                    {
                        if (cellInfo.DisplayedValue != null && cellInfo.DisplayedValue.Equals(deviceParameter.DisplayedMaxValue) &&
                             cellInfo.EditModeValue.Equals(deviceParameter.DisplayedMaxValue))
                        {
                            return;
                        }

                        cellInfo.DisplayedValue = deviceParameter.DisplayedMaxValue;
                        cellInfo.EditModeValue = deviceParameter.DisplayedMaxValue;

                        CellValueChangedEventArgs eventArguments = new CellValueChangedEventArgs(this.RowId, "MaxValue", deviceParameter.DisplayedMaxValue, deviceParameter.DisplayedMaxValue, true);
                        HMIEventMessage cellRefreshEventInfo = new HMIEventMessage(gridPanelBusinessPresenter.PanelId, "DISPLAYED_MAX_VALUE_CHANGED", eventArguments);
                        
                        if (gridPanelBusinessPresenter.UploadInProgress)
                        {
                            gridPanelBusinessPresenter.cellUpdateEventInfo.Add(cellRefreshEventInfo);
                            return;
                        }

                        gridPanelBusinessPresenter.NotifyHMIEventOccured(new UiEventMessage[] { cellRefreshEventInfo }, false);
                    }
                }
            }
        }

        /// <summary>
        /// Method to release the class attribute values
        /// </summary> 
        internal void ReleaseEventHandlers()
        {
            // The null checks cover a parameter type that Initialise never saw. The fields are not
            // cleared, so a second call repeats the removals, which has no effect on a standard
            // event.
            if (this.parameterRef != null)
            {
                this.parameterRef.AttributeChanged -= this.DeviceParameterAttributeChanged;
            }

            if (this.parameterBaseRef != null)
            {
                this.parameterBaseRef.AttributeChanged -= this.BaseDeviceParameterAttributeChanged;
            }
        }
    }
}
