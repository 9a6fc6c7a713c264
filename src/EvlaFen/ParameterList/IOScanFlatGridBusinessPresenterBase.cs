/*
 * Base for flat grids of I/O scan entries, turning a parameter model into a FlatGridSetting and
 * turning grid key and menu actions into HMI events. LoadConfiguration reads the GridGeneral,
 * Columns and ContextMenu configurations of the model into gridSettings, asks the derived class
 * for the grid data through LoadGridData, then installs a filter on the LinkedParameter column.
 * Derived classes answer settings requests with GetListGridSettings, which hands out that same
 * gridSettings object. EnterKeyPressedHandler and MenuItemSelectedHandler send a ValueChange event
 * whose RowFilter names the row by its LinkedParameter and carries the new cell values keyed by
 * column name.
 */
namespace EvlaFen.ParameterList
{
    public abstract partial class IOScanFlatGridBusinessPresenterBase : CommonFmkBusinessLib.FlatGrid.FlatGridBusinessPresenter
    {
		/// <summary>
		/// Built by LoadConfiguration and null until then, in which case GetListGridSettings leaves
		/// FlatGridSettings unset.
		/// </summary>
		protected GUILibraryInterfaces.DataObjects.FlatGridModel.FlatGridSetting gridSettings;
        
		public abstract override KernelInterfaces.Techno.UiResponseMessage TreatCurrentRequest(KernelInterfaces.Techno.UiRequestMessage request);
        
		/// <summary>
		/// Called from LoadConfiguration after the column settings are in place, so an
		/// implementation can build its table from gridSettings.ColumnsSettings.
		/// </summary>
		public abstract System.Data.DataTable LoadGridData();

        /// <summary>
        /// FastInPutGridPanelBusinessPresenter implements this by clearing and rebuilding the table
        /// it returned from LoadGridData.
        /// </summary>
        public abstract void UpdateGridOnProfileChange(System.Collections.Generic.Dictionary<string, CommonDtmShared.Ethernet.RowData> tableRowData);

        /// <summary>
        /// Always returns a response addressed to this panel; only the settings themselves depend
        /// on LoadConfiguration having run.
        /// </summary>
        protected KernelInterfaces.Techno.UiResponseMessage GetListGridSettings()
        {
            UIMessagesLibrary.UISpecificMessages.GetFlatGridSettingsResponse response = new UIMessagesLibrary.UISpecificMessages.GetFlatGridSettingsResponse(panelId);
            if (gridSettings != null)
            {
                response.FlatGridSettings = gridSettings;
            }
            return response;
        }

        public override void LoadConfiguration(ParametersManager.Valorizations.Model.IModel model)
        {
            // Creates a fresh settings object on every call, replacing whatever an earlier load
            // produced.
            gridSettings = new GUILibraryInterfaces.DataObjects.FlatGridModel.FlatGridSetting();

            gridSettings.GeneralSetting = LoadGeneralSettings(model);
            // Columns must be loaded before LoadGridData runs, since derived classes build the
            // table's columns from ColumnsSettings.
            gridSettings.ColumnsSettings = LoadColumnSettings(model);
            gridSettings.ContextMenuSettings = LoadContextMenuSettings(model);

            // Grid data is only loaded when the model has a GridGeneral configuration; without it
            // GeneralSetting is null and GridData stays unset.
            if (gridSettings.GeneralSetting != null)
                gridSettings.GridData = LoadGridData();
            // The filter matches rows through the LinkedParameter column and targets Code,
            // Description and Logical address; it is set whether or not data was loaded.
            gridSettings.Filter = new GUILibraryInterfaces.DataObjects.FlatGridModel.RowFilter()
            {
                FilterColumn = "LinkedParameter",
                TargetColumns = new System.Collections.Generic.List<string>() { "Code", "Description", "Logical address" }
            };
        }

        /// <summary>
        /// Returns null when the model has no ContextMenu configuration and an empty list when that
        /// configuration has no parameters. Null parameters are skipped, so items keep the
        /// configuration's parameter order, one per remaining parameter.
        /// </summary>
        private System.Collections.Generic.IList<GUILibraryInterfaces.DataObjects.FlatGridModel.IMenuItem> LoadContextMenuSettings(ParametersManager.Valorizations.Model.IModel model)
        {
            System.Collections.Generic.IList<GUILibraryInterfaces.DataObjects.FlatGridModel.IMenuItem> contextMenuSettings = null;
            ParametersManager.Valorizations.Configurations.IConfiguration contextMenuConfiguration = model.GetConfiguration("ContextMenu");
            if (contextMenuConfiguration != null)
            {
                contextMenuSettings = new System.Collections.Generic.List<GUILibraryInterfaces.DataObjects.FlatGridModel.IMenuItem>();
                System.Collections.Generic.IList<ParametersManager.Valorizations.Parameters.IParameter> contextMenuParameters = contextMenuConfiguration.GetParameters();
                if (contextMenuParameters != null)
                {
                    foreach (ParametersManager.Valorizations.Parameters.IParameter contextMenuParameter in contextMenuParameters)
                    {
                        if (contextMenuParameter != null)
                        {
                            System.Collections.Generic.Dictionary<string, ParametersManager.Valorizations.Attributes.IExtendedAttribute> contextMenuAttributes = contextMenuParameter.GetAttributes();
                            GUILibraryInterfaces.DataObjects.FlatGridModel.ContextMenuItem contextMenuItemSetting = new GUILibraryInterfaces.DataObjects.FlatGridModel.ContextMenuItem();

                            // The item is filled from the parameter's attribute dictionary before
                            // it is added to the list.
                            SetContextMenuAttribute(contextMenuItemSetting, contextMenuAttributes);
                            contextMenuSettings.Add(contextMenuItemSetting);
                        }
                    }
                }
            }
            return contextMenuSettings;
        }

        /// <summary>
        /// Returns null without a GridGeneral configuration. When the configuration exists but has
        /// no Grid parameter or no attributes, a default GridGeneralSetting is still returned,
        /// which also lets LoadConfiguration load grid data. Attributes are matched by exact,
        /// case-sensitive key and unknown keys are ignored; each known key is handled
        /// independently, so their order does not matter.
        /// </summary>
        private GUILibraryInterfaces.DataObjects.FlatGridModel.GridGeneralSetting LoadGeneralSettings(ParametersManager.Valorizations.Model.IModel model)
        {
            GUILibraryInterfaces.DataObjects.FlatGridModel.GridGeneralSetting generalSettings = null;
            ParametersManager.Valorizations.Configurations.IConfiguration generalConfiguration = model.GetConfiguration("GridGeneral");
            if (generalConfiguration != null)
            {
                generalSettings = new GUILibraryInterfaces.DataObjects.FlatGridModel.GridGeneralSetting();
                ParametersManager.Valorizations.Parameters.IParameter generalParameter = generalConfiguration.GetParameter("Grid");

                if (generalParameter != null)
                {
                    System.Collections.Generic.Dictionary<string, ParametersManager.Valorizations.Attributes.IExtendedAttribute> generalAttributes = generalParameter.GetAttributes();
                    if (generalAttributes != null)
                    {
                        foreach (System.Collections.Generic.KeyValuePair<string, ParametersManager.Valorizations.Attributes.IExtendedAttribute> attribute in generalAttributes)
                        {
                            // Boolean, colour and font-family settings are only assigned when the
                            // attribute is non-null, so a null value keeps the setting's default.
                            if (attribute.Key == "MultiSelection")
                            {
                                if (attribute.Value != null)
                                {
                                    generalSettings.MultiSelection = attribute.Value.AsBoolean();
                                }
                            }
                            else if (attribute.Key == "SelectionMode")
                            {
                                // SelectionMode is always assigned: a null or non-enum attribute
                                // gives 0.
                                int value = 0;
                                value = GetParsedEnumValue(attribute.Value);
                                generalSettings.SelectionMode = value;
                            }
                            else if (attribute.Key == "RowHeadersVisible")
                            {
                                if (attribute.Value != null)
                                {
                                    generalSettings.RowHeadersVisible = attribute.Value.AsBoolean();
                                }
                            }
                            else if (attribute.Key == "DefaultBackColor")
                            {
                                if (attribute.Value != null)
                                {
                                    generalSettings.DefaultBackColor = attribute.Value.AsString();
                                }
                            }
                            else if (attribute.Key == "DefaultForeColor")
                            {
                                if (attribute.Value != null)
                                {
                                    generalSettings.DefaultForeColor = attribute.Value.AsString();
                                }
                            }
                            else if (attribute.Key == "DefaultSelectionBackColor")
                            {
                                if (attribute.Value != null)
                                {
                                    generalSettings.DefaultSelectionBackColor = attribute.Value.AsString();
                                }
                            }
                            else if (attribute.Key == "DefaultSelectionForeColor")
                            {
                                if (attribute.Value != null)
                                {
                                    generalSettings.DefaultSelectionForeColor = attribute.Value.AsString();
                                }
                            }
                            else if (attribute.Key == "DefaultFontFamily")
                            {
                                if (attribute.Value != null)
                                {
                                    generalSettings.DefaultFontFamily = attribute.Value.AsString();
                                }
                            }
                            else if (attribute.Key == "DefaultFontSize")
                            {
                                // Font sizes parse the attribute text as ushort and are always
                                // assigned; null, non-numeric, negative or over-65535 text gives
                                // 0. Example: "12" gives 12, "70000" gives 0.
                                ushort value = 0;
                                if (attribute.Value != null)
                                {
                                    ushort.TryParse(attribute.Value.AsString(), out value);
                                }
                                generalSettings.DefaultFontSize = value;
                            }
                            else if (attribute.Key == "ColHeaderBackColor")
                            {
                                if (attribute.Value != null)
                                {
                                    generalSettings.ColHeaderBackColor = attribute.Value.AsString();
                                }
                            }
                            else if (attribute.Key == "ColHeaderForeColor")
                            {
                                if (attribute.Value != null)
                                {
                                    generalSettings.ColHeaderForeColor = attribute.Value.AsString();
                                }
                            }
                            else if (attribute.Key == "ColHeaderFontFamily")
                            {
                                if (attribute.Value != null)
                                {
                                    generalSettings.ColHeaderFontFamily = attribute.Value.AsString();
                                }
                            }
                            else if (attribute.Key == "ColHeaderFontSize")
                            {
                                ushort value = 0;
                                if (attribute.Value != null)
                                {
                                    ushort.TryParse(attribute.Value.AsString(), out value);
                                }
                                generalSettings.ColHeaderFontSize = value;
                            }
                            else if (attribute.Key == "ColHeaderFontStyle")
                            {
                                ushort value = 0;
                                if (attribute.Value != null)
                                {
                                    ushort.TryParse(attribute.Value.AsString(), out value);
                                }
                                // The parsed number is cast to FontStyle as is, so text that fails
                                // to parse gives FontStyle value 0.
                                generalSettings.ColHeaderFontStyle = (GUILibraryInterfaces.DataObjects.FlatGridModel.FontStyle)value;
                            }
                            else if (attribute.Key == "AlternateBackColor")
                            {
                                if (attribute.Value != null)
                                {
                                    generalSettings.AlternateBackColor = attribute.Value.AsString();
                                }
                            }
                            else if (attribute.Key == "HandleContextMenu")
                            {
                                if (attribute.Value != null)
                                {
                                    generalSettings.HandleContextMenu = attribute.Value.AsBoolean();
                                }
                            }
                            else if (attribute.Key == "HandleDeleteKey")
                            {
                                if (attribute.Value != null)
                                {
                                    generalSettings.HandleDeleteKey = attribute.Value.AsBoolean();
                                }
                            }
                            else if (attribute.Key == "HandleEnterKey")
                            {
                                if (attribute.Value != null)
                                {
                                    generalSettings.HandleEnterKey = attribute.Value.AsBoolean();
                                }
                            }
                            else if (attribute.Key == "DeleteAction")
                            {
                                // Like SelectionMode, DeleteAction is always assigned; an
                                // attribute that cannot be resolved gives DeleteActions value 0.
                                int value = GetParsedEnumValue(attribute.Value);
                                generalSettings.DeleteAction = (GUILibraryInterfaces.DataObjects.FlatGridModel.DeleteActions)value;
                            }
                        }
                    }
                }
            }
            return generalSettings;
        }

        /// <summary>
        /// Resolves an attribute holding an enum code to an integer: its data type must be
        /// EnumType&lt;ushort&gt;, its string value is looked up with GetValueByCode, and the text
        /// of that entry is parsed as an int. Returns 0 for a null attribute, any other data type,
        /// or text that is not an integer.
        /// </summary>
        private int GetParsedEnumValue(ParametersManager.Valorizations.Attributes.IExtendedAttribute value)
        {
            int parsedValue = 0;
            if (value != null)
            {
                ParametersManager.Descriptors.DataTypes.Enums.EnumType<ushort> enumType = value.DataType as ParametersManager.Descriptors.DataTypes.Enums.EnumType<ushort>;
                if (enumType != null)
                {
                    int.TryParse(enumType.GetValueByCode(value.AsString()).AsString(), out parsedValue);
                }
            }
            return parsedValue;
        }

        /// <summary>
        /// Same shape as LoadContextMenuSettings: null without a Columns configuration, otherwise
        /// one ColumnSetting per non-null parameter in configuration order, each filled by
        /// SetColumnAttribute.
        /// </summary>
        private System.Collections.Generic.IList<GUILibraryInterfaces.DataObjects.FlatGridModel.ColumnSetting> LoadColumnSettings(ParametersManager.Valorizations.Model.IModel model)
        {
            System.Collections.Generic.IList<GUILibraryInterfaces.DataObjects.FlatGridModel.ColumnSetting> columnsSettings = null;
            ParametersManager.Valorizations.Configurations.IConfiguration columnConfiguration = model.GetConfiguration("Columns");
            if (columnConfiguration != null)
            {
                // Created as a List, which is what FastInPutGridPanelBusinessPresenter's cast of
                // ColumnsSettings needs to build its table.
                columnsSettings = new System.Collections.Generic.List<GUILibraryInterfaces.DataObjects.FlatGridModel.ColumnSetting>();
                System.Collections.Generic.IList<ParametersManager.Valorizations.Parameters.IParameter> columnParameters = columnConfiguration.GetParameters();
                if (columnParameters != null)
                {
                    foreach (ParametersManager.Valorizations.Parameters.IParameter columnParameter in columnParameters)
                    {
                        if (columnParameter != null)
                        {
                            System.Collections.Generic.Dictionary<string, ParametersManager.Valorizations.Attributes.IExtendedAttribute> columnAttributes = columnParameter.GetAttributes();
                            GUILibraryInterfaces.DataObjects.FlatGridModel.ColumnSetting columnSetting = new GUILibraryInterfaces.DataObjects.FlatGridModel.ColumnSetting();

                            SetColumnAttribute(columnSetting, columnAttributes);
                            columnsSettings.Add(columnSetting);
                        }
                    }
                }
            }
            return columnsSettings;
        }

        /// <summary>
        /// Builds a one-row change from the edited parameter: channel and linked parameter come
        /// from the current row, code, label and value from keyEventInfo.Parameter. In the rows
        /// FastInPutGridPanelBusinessPresenter writes, index 0 is the running number and index 4
        /// the dictionary key.
        /// </summary>
        public void EnterKeyPressedHandler(CommonDtmShared.Ethernet.KeyEventInfo keyEventInfo)
        {
            string Channel = keyEventInfo.RowData[0];
            string Code = keyEventInfo.Parameter.Code;
            string Description = keyEventInfo.Parameter.Label;
            string LogicalAddress = keyEventInfo.Parameter.Value;
            string LinkedParameter = keyEventInfo.RowData[4];
            // The value keys repeat the TargetColumns names below, one entry per target column.
            System.Collections.Generic.Dictionary<string, string> values = new System.Collections.Generic.Dictionary<string, string>() { { "Channel", Channel }, { "Code", Code }, { "Description", Description }, { "Logical address", LogicalAddress }, { "LinkedParameter", LinkedParameter } };
            // This event has no Length entry, so the length column is not among the targets and
            // keeps its content.
            NotifyHMIEventOccured(new KernelInterfaces.Techno.UiEventMessage[] { new UIMessagesLibrary.UISpecificMessages.HMIEventMessage(panelId, "ValueChange", new GUILibraryInterfaces.DataObjects.FlatGridModel.RowFilter() { Key = LinkedParameter, FilterColumn = "LinkedParameter", TargetColumns = new System.Collections.Generic.List<string>() { "Channel", "Code", "Description", "Logical address", "LinkedParameter" }, Value = values }) });
        }

        /// <summary>
        /// Only the Modify menu item copies code, description, logical address and data length from
        /// the chosen parameter; for any other item those four values are sent empty, keeping just
        /// channel and linked parameter. Otherwise the event matches the Enter-key one, with Length
        /// added to both the values and the target columns.
        /// </summary>
        public void MenuItemSelectedHandler(CommonDtmShared.Ethernet.ContextMenuInfo contextMenuInfo)
        {
            string Channel = contextMenuInfo.RowData[0];
            string Code = string.Empty;
            string Description = string.Empty;
            string LogicalAddress = string.Empty;
            string LinkedParameter = contextMenuInfo.RowData[4];
            string Length = string.Empty;

            if (contextMenuInfo.MenuItem.Equals("Modify"))
            {
                Code = contextMenuInfo.Parameter.Code;
                Description = contextMenuInfo.Parameter.Label;
                LogicalAddress = contextMenuInfo.Parameter.Value;
                Length = contextMenuInfo.Parameter.DataLength;
            }
            System.Collections.Generic.Dictionary<string, string> values = new System.Collections.Generic.Dictionary<string, string>() { { "Channel", Channel }, { "Code", Code }, { "Description", Description }, { "Logical address", LogicalAddress }, { "LinkedParameter", LinkedParameter }, { "Length", Length } };
            NotifyHMIEventOccured(new KernelInterfaces.Techno.UiEventMessage[] { new UIMessagesLibrary.UISpecificMessages.HMIEventMessage(panelId, "ValueChange", new GUILibraryInterfaces.DataObjects.FlatGridModel.RowFilter() { Key = LinkedParameter, FilterColumn = "LinkedParameter", TargetColumns = new System.Collections.Generic.List<string>() { "Channel", "Code", "Description", "Logical address", "LinkedParameter", "Length" }, Value = values }) });
        }
    }
}
