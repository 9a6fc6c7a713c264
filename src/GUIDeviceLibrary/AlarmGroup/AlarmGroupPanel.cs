/*
 * Shows an alarm parameter group in a grid, drawing alarm rows and warning-status column headers
 * in red bold when their boolean attribute is true and black regular otherwise. When
 * UpdatePropertyValue receives the data-source port and model id, it resolves the group named by
 * the grid's root data-source id. It records each parameter's ConditionTrigger attribute under its
 * row path and each WarningStatus attribute under its key. A change in any recorded attribute
 * forces a repaint, and Grid_QueryCellStyleInfo then looks up each painted cell's attribute.
 * Unload detaches the grid and attribute handlers and drops the stored state.
 */
using CommonFmkHmiLib.HierarchicalGridPanel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ParametersManager.Valorizations.Model;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Attributes;
using Syncfusion.Windows.Forms.Grid;

namespace GUIDeviceLibrary.AlarmGroup
{
    /// <summary>
    /// Alarm grid panel: changes the alarm color and font if the state is warning.
    /// </summary>
    public class AlarmGroupPanel : GridPanel
    {
        #region Members

        /// <summary>
        /// Name of the parameter property defining the editing mode: read, write or hidden.
        /// </summary>
        private const string _EDITING_MODE = "EDITING_MODE";

        /// <summary>
        /// Keyed by row path: for a group path "G" and parameter local id "P1" the key is
        /// "G|PRM#P1", matched against cell.RowId.
        /// </summary>
        private Dictionary<string, IExtendedAttribute> triggerAttributes = new Dictionary<string, IExtendedAttribute>();

        /// <summary>
        /// Keyed by the WarningStatus attribute key, matched against a column setting's Id.
        /// </summary>
        private Dictionary<string, IExtendedAttribute> warningStatusAttributes = new Dictionary<string, IExtendedAttribute>();

        /// <summary>
        /// Set after the first subscription so a later port or model change unsubscribes the old
        /// attributes before subscribing again.
        /// </summary>
        private bool initializationDone = false;

        private IModel devicePM;

        private string alarmGridPath;

        private const string CONDITION_TRIGGER_ATB_NAME = "ConditionTrigger";
        private const string WARNING_STATUS_PARAMETER = "WarningStatus";

        private System.ComponentModel.IContainer components;
        #endregion


        #region Methods
        /// <summary>
        /// Constructor of AlarmGroupPanel
        /// </summary>
        public AlarmGroupPanel()
        {
            InitializeComponent();

            // Hooks styling so every painted cell is checked against the stored attributes.
            Grid.QueryCellStyleInfo += new GridTableCellStyleInfoEventHandler(Grid_QueryCellStyleInfo);
        }


        /// <summary>
        /// Unsubscribes before clearing because UnsubscribeTriggers iterates the dictionaries to
        /// find the handlers to remove.
        /// </summary>
        public override void Unload()
        {
            Grid.QueryCellStyleInfo -= new GridTableCellStyleInfoEventHandler(Grid_QueryCellStyleInfo);

            UnsubscribeTriggers();

            initializationDone = false;
            triggerAttributes.Clear();
            warningStatusAttributes.Clear();
            triggerAttributes = null;
            warningStatusAttributes = null;
            devicePM = null;
            base.Unload();
        }

        public override void SetPropertyValue(string propertyName, object propertyValue)
        {
            base.SetPropertyValue(propertyName, propertyValue);            

            if (propertyName == _EDITING_MODE)
            {
                // The value must be a boolean; the cast throws for any other type.
                this.Enabled = (bool)propertyValue;
            }
        }     

        public override bool UpdatePropertyValue(string propertyName, object propertyValue)
        {            

            // Expects a port and model-id pair; when the port is null or the id empty, the value
            // only goes to the base class.
            if (propertyName == "DATA_SOURCE_PMPORT_MODELID")
            {
                KeyValuePair<ParametersManager.Architecture.IParametersManagerPort, string> dataSourcePMPortModelId = (KeyValuePair<ParametersManager.Architecture.IParametersManagerPort, string>)propertyValue;

                if ((dataSourcePMPortModelId.Key != null) && (!string.IsNullOrEmpty(dataSourcePMPortModelId.Value)))
                {
                    devicePM = dataSourcePMPortModelId.Key.GetModel(dataSourcePMPortModelId.Value);

                    if (initializationDone)
                    {
                        // Re-subscribing without this would leave duplicate handlers, and
                        // Dictionary.Add would throw on the repeated keys.
                        UnsubscribeTriggers();
                    }

                    SubscribeTriggers(devicePM);

                    initializationDone = true;
                }
            }

            // Runs after the subscriptions, so the base class receives the property with the
            // attributes already tracked.
            bool ret = base.UpdatePropertyValue(propertyName, propertyValue);
 
             if (propertyName == "DATA_SOURCE_DATASET")
            {
                // Hides the WarningStatus parameter row; its attributes are shown through the
                // header styling instead.
                Grid.HideRow(WARNING_STATUS_PARAMETER);
                this.Grid.TableOptions.AllowSortColumns = false; 
            }

            return ret;
        }

        protected virtual void SubscribeTriggers(IModel devicePM)
        {
            // Uses the grid's root data-source id as the group id, and the group path prefixes
            // every trigger key.
            IGroup alarmGroup = devicePM.GetGroup(Grid.GridSetting.OptimizedRootDataSourceId);
            alarmGridPath = alarmGroup.Path;

            foreach (KeyValuePair<string, IParameter> entry in alarmGroup.GetParametersByLocalId())
            {
                // The as-cast skips parameters whose ConditionTrigger is missing or is not a
                // BooleanAttribute.
                BooleanAttribute conditionTrigger = entry.Value.GetAttribute(CONDITION_TRIGGER_ATB_NAME) as BooleanAttribute;
                if (conditionTrigger != null)
                {
                    StringBuilder keyBuilder = new StringBuilder();
                    keyBuilder.Append(alarmGroup.Path);
                    keyBuilder.Append("|");
                    keyBuilder.Append("PRM");
                    keyBuilder.Append("#");
                    keyBuilder.Append(entry.Key);

                    conditionTrigger.ValueChanged += new IAttributeValueChangedHandler(OnTrigger_ValueChanged);
                    triggerAttributes.Add(keyBuilder.ToString(), conditionTrigger);
                }
            }

            //WarningStatus parameter
            Dictionary<string, IExtendedAttribute> extendedAttributes = alarmGroup.GetParameter(WARNING_STATUS_PARAMETER).GetAttributes();
            // Every attribute of WarningStatus is tracked, and any change triggers the same
            // repaint as a row trigger.
            if (extendedAttributes != null)
            {
                foreach (KeyValuePair<string, IExtendedAttribute> entry in extendedAttributes)
                {
                    warningStatusAttributes.Add(entry.Key, entry.Value);
                    entry.Value.ValueChanged += new IAttributeValueChangedHandler(OnTrigger_ValueChanged);
                }
            }

        }

        protected virtual void UnsubscribeTriggers()
        {
            foreach (KeyValuePair<string, IExtendedAttribute> entry in triggerAttributes)
            {
                entry.Value.ValueChanged -= new IAttributeValueChangedHandler(OnTrigger_ValueChanged);
            }
            triggerAttributes.Clear();

            foreach (KeyValuePair<string, IExtendedAttribute> entry in warningStatusAttributes)
            {
                entry.Value.ValueChanged -= new IAttributeValueChangedHandler(OnTrigger_ValueChanged);
            }
            warningStatusAttributes.Clear();
        }

        protected virtual void Grid_QueryCellStyleInfo(object sender, Syncfusion.Windows.Forms.Grid.Grouping.GridTableCellStyleInfoEventArgs e)
        {
            try
            {
                var cell = Grid.GetCell(e.TableCellIdentity);

                if ((cell != null) && triggerAttributes.ContainsKey(cell.RowId))
                {
                    UpdateStyle(triggerAttributes[cell.RowId].AsBoolean(), e.Style);
                }
                else if ((cell == null) && IsWarningStatusColumnHeader(e.TableCellIdentity))
                {
                    // Grid column indexes are one above settings indexes, so ColIndex 5 maps to
                    // ColumnSettings[4]; the bounds check skips out-of-range columns.
                    int index = e.TableCellIdentity.ColIndex - 1;
                    if ((index >= 0) && (index < Grid.GridSetting.ColumnSettings.Count))
                    {
                      if (warningStatusAttributes.ContainsKey(Grid.GridSetting.ColumnSettings[index].Id))
                      {
                        UpdateStyle(warningStatusAttributes[Grid.GridSetting.ColumnSettings[index].Id].AsBoolean(), e.Style);
                      }
                    }
                }
            }
            catch (Exception)
            {
                //Just ignore issue if DataSets are not yet linked
            }
        }

        /// <summary>
        /// Row 1 is treated as the header row; with 10 column settings and 3 warning attributes,
        /// ColIndex 7 through 10 pass, and the caller ignores any column whose Id is not tracked.
        /// </summary>
        protected virtual bool IsWarningStatusColumnHeader(Syncfusion.Windows.Forms.Grid.Grouping.GridTableCellStyleInfoIdentity cell)
        {
            bool ret = false;
            //ColHeader
            if ((cell.RowIndex == 1) && (cell.ColIndex >= Grid.GridSetting.ColumnSettings.Count - warningStatusAttributes.Count) && (cell.ColIndex <= Grid.GridSetting.ColumnSettings.Count))
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Changes the style object in place, so the grid draws the cell with these settings.
        /// </summary>
        protected virtual void UpdateStyle(bool state, GridTableCellStyleInfo style)
        {
            if (state)
            {
                style.TextColor = Color.Red;
                style.Font.FontStyle = FontStyle.Bold;
            }
            else
            {
                style.TextColor = Color.Black;
                style.Font.FontStyle = FontStyle.Regular;
            }
        }

        /// <summary>
        /// Hiding, refreshing and re-showing the grid forces a full repaint, so QueryCellStyleInfo
        /// re-reads every attribute value.
        /// </summary>
        protected virtual void OnTrigger_ValueChanged(object sender, IAttribute attribute)
        {
            Grid.Visible = false;
            Grid.Refresh();
            Grid.Visible = true;
        }

        #endregion

        /// <summary>
        /// Disposes designer components only on an explicit dispose, then lets the base release the
        /// grid.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup of sizes and empty property bindings for the embedded grid and the panel
        /// itself.
        /// </summary>
        private void InitializeComponent()
        {
            ((ISupportInitialize)(this.psGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // psGrid1
            // 

            this.psGrid1.PSText.AttributeName = "";
            this.psGrid1.PSText.AttributeType = "";
            this.psGrid1.PSText.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.psGrid1.Size = new System.Drawing.Size(1329, 593);
            // 
            // AlarmGroupPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "AlarmGroupPanel";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.Size = new System.Drawing.Size(1329, 593);
            ((ISupportInitialize)(this.psGrid1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
