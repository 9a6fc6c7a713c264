/*
 * Builds the settings for a grid of alarm parameters, caches them, and writes grid edits back to
 * the device parameter model. InitializePresenter resolves the parameters-manager brick, the two
 * device bricks and the synchronization attribute from the kernel. LoadConfiguration then reads
 * the general and column settings from the panel model and fills a DataTable from the
 * configuration named by OptimizedRootDataSourceId. TreatCurrentRequest returns the cached
 * settings, UpdateGridData edits cells of the shared table, and UpdateParamModel copies the group
 * columns back into parameter attributes. When online, UpdateParamModel also asks a kernel service
 * to write a fixed list of RAM parameters, so the call order is initialize, load, edit, then
 * update.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ArchitectureLayer.Services;
using CommonFmkBusinessLib.FlatGrid;
using RENLAVO.SysDev.Architecture;
using FortisDriveCommon;
using GUILibraryInterfaces.DataObjects.FlatGridModel;
using KernelInterfaces.Techno;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using UIMessagesLibrary.UISpecificMessages;

namespace ValdaDor.Diagnostics
{
    /// <summary>
    /// The settings built by LoadConfiguration and the DataTable built by LoadGridData are held in
    /// fields, so later requests and updates work on the same instances.
    /// </summary>
    public class AlarmGrpSettingsGridBusinessPresenter : FlatGridBusinessPresenter
    {
        public bool IsOnline
        {
            get
            {
                // True only when the synchronized attribute was found and its current string is
                // exactly "YES". The match is case-sensitive, so "yes" counts as offline. When the
                // system device was not resolved, the attribute stays null and the result is
                // false.
                return _isSynchroMode != null && _isSynchroMode.AsString() == "YES";
            }
        }
        /// <summary>
        /// Only GetFlatGridSettingsRequest is handled. A null request or any other request type
        /// yields a null response.
        /// </summary>
        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            UiResponseMessage response = null;

            if (request != null)
            {
                if (request is GetFlatGridSettingsRequest)
                {
                    response = GetCurrentAlarmListGridSettings();
                }

            }
            return response;
        }

        /// <summary>
        /// Name of the model that LoadGridData and UpdateParamModel take from the
        /// parameters-manager brick; it holds both the row source configuration and the "RAM"
        /// configuration.
        /// </summary>
        private const string ModelId = "DeviceParameters";
        private const string DeviceModuleElementId = "#DEV#Drive#DeviceModule.CD.ParameterModel";
        private const string SystemDeviceBrickPath = "#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice";
        private const string DeviceBrickPath = "DEV#Drive#DeviceModule.DD.Device";
        /// <summary>
        /// Set only when the system device brick resolves. IsOnline re-reads its string value on
        /// each call.
        /// </summary>
        private IAttribute _isSynchroMode;
        /// <summary>
        /// Built by LoadGridData, edited in place by UpdateGridData and read row by row by
        /// UpdateParamModel. Column 0 is used as the parameter id, and columns 2 to 6 as the five
        /// group flags.
        /// </summary>
        private DataTable _gridDataTable;
        private ParametersManager.Architecture.ParametersManagerBrick _devicePm;
        private FlatGridSetting _alarmGridSettings;
        /// <summary>
        /// The 45 parameter ids that UpdateParamModel looks up in the "RAM" configuration. They are
        /// sent to the write service in this order when online, and ids that are not found are
        /// skipped.
        /// </summary>
        private readonly IList<string> _alarmSettingParamList = new List<string>
        {
            "AG11","AG12","AG13","AG14","AG15","AG16","AG17","AG18","AG19",
                "AG21","AG22","AG23","AG24","AG25","AG26","AG27","AG28","AG29",
                "AG31","AG32","AG33","AG34","AG35","AG36","AG37","AG38","AG39",
                "AG41","AG42","AG43","AG44","AG45","AG46","AG47","AG48","AG49",
                "AG51","AG52","AG53","AG54","AG55","AG56","AG57","AG58","AG59"
        };
        private IList<AlarmGroup> _alarms;
        private IList<IParameter> _alarmParameters;
        private IDeviceBrick _systemDevice;
        private IDeviceBrick _deviceBrick;

        /// <summary>
        /// A null panelid keeps the panelId already set. The result is false when the
        /// parameters-manager brick cannot be resolved.
        /// </summary>
        public override bool InitializePresenter(string panelid)
        {
            var isSuccess = true;

            if (panelid != null)
            {
                panelId = panelid;
            }

            var domainId = kernel.DomainId;

            var devPm = kernel.ElementsProvider.GetElement<ParametersManager.Architecture.ParametersManagerBrick>(kernel.DomainId + DeviceModuleElementId);

            // This brick is the target passed to the WriteSynchronizedParameters service in
            // UpdateParamModel.
            _deviceBrick = kernel.ElementsProvider.GetElement<RENLAVO.SysDev.Architecture.DeviceBrick>(domainId + "#DEV#Drive#DeviceModule.DD.Device");

            _systemDevice = kernel.ElementsProvider.GetElement<RENLAVO.SysDev.Architecture.DeviceBrick>(domainId + SystemDeviceBrickPath);
            if (_systemDevice != null)
            {
                // The attribute object is kept rather than its value, so IsOnline reflects the
                // state at the time UpdateParamModel runs.
                _isSynchroMode = _systemDevice.ExtraDataParametersManager.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value");
            }

            if (devPm != null)
            {
                _devicePm = devPm;
            }
            else
            {
                isSuccess = false;
            }

            // The non-short-circuit & still runs base.InitializePresenter when the brick lookup
            // has already failed, so base initialization is never skipped.
            return isSuccess & base.InitializePresenter(panelid);
        }

        /// <summary>
        /// Returns null when no panel id is set. When LoadConfiguration has not built settings yet,
        /// the response goes out without FlatGridSettings.
        /// </summary>
        private UiResponseMessage GetCurrentAlarmListGridSettings()
        {
            if (panelId != null)
            {
                var response = new GetFlatGridSettingsResponse(panelId);
                if (_alarmGridSettings != null)
                {
                    response.FlatGridSettings = _alarmGridSettings;
                }
                return response;
            }

            return null;
        }
        /// <summary>
        /// A null model leaves the previous settings untouched. Otherwise a fresh FlatGridSetting
        /// replaces the cached one on each call.
        /// </summary>
        public override void LoadConfiguration(IModel model)
        {
            if (model != null)
            {
                _alarmGridSettings = new FlatGridSetting();

                _alarmGridSettings.GeneralSetting = LoadGeneralSettings(model);
                // Column settings must be loaded before LoadGridData, because the table's columns
                // are created from them.
                _alarmGridSettings.ColumnsSettings = LoadColumnSettings(model);

                if (_alarmGridSettings.GeneralSetting != null)
                {
                    string rootSourceConfigId = _alarmGridSettings.GeneralSetting.OptimizedRootDataSourceId;

                    // Grid data is loaded only when general settings exist and name a root data
                    // source. In any other case GridData stays unset on the new settings.
                    if (!string.IsNullOrEmpty(rootSourceConfigId))
                    {
                        _alarmGridSettings.GridData = LoadGridData(rootSourceConfigId);
                    }
                }
             }
        }
        /// <summary>
        /// _alarms is reset before any early return, so a failed load leaves it empty. The method
        /// returns null for an empty id or a missing model. When the named configuration is not
        /// found, it returns whatever _gridDataTable already holds.
        /// </summary>
        private DataTable LoadGridData(string dataSourceId)
        {
            _alarms = new List<AlarmGroup>();
            if (string.IsNullOrEmpty(dataSourceId))
            {
                return null;
            }

            if (_devicePm != null)
            {
                var faultsModel = _devicePm.GetModel(ModelId);

                if (faultsModel == null)
                { 
                    return null;
                }

                var faultsConfiguration = faultsModel.GetConfiguration(dataSourceId);

                if (faultsConfiguration != null)
                {
                    // LoadColumnSettings builds a List<ColumnSetting>, so the cast succeeds. When
                    // no column settings were loaded, the table is null, but alarms are still
                    // collected into _alarms.
                    _gridDataTable = CreateGridDataStructure(_alarmGridSettings.ColumnsSettings as List<ColumnSetting>);

                    _alarmParameters = faultsConfiguration.GetParameters();

                    var count =0;
                    if (_alarmParameters != null && _alarmParameters.Count > 0)
                    {
                        foreach (var parameter in _alarmParameters)
                        {
                            count++;
                            if (parameter != null)
                            {
                                // ReadAlarmFromParameter never returns null, so each non-null
                                // parameter adds exactly one alarm and, when the table exists, one
                                // row, both in configuration order.
                                var alarm = ReadAlarmFromParameter(parameter);

                                if (alarm != null)
                                {
                                    _alarms.Add(alarm);
                                    if (_gridDataTable != null)
                                    {
                                        _gridDataTable.Rows.Add(alarm.CreateAlarmRow());
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return _gridDataTable;
        }
        /// <summary>
        /// Changes the in-memory table only; UpdateParamModel must be called to push the change to
        /// the model. Every row whose column 0 text equals RowFilter gets ValofCell in column
        /// Columnno, so duplicate keys are all updated. When no row matches, nothing changes.
        /// </summary>
        public void UpdateGridData(AlarmGrpSetting val)
        {
            if (_gridDataTable != null && _gridDataTable.Rows != null && val != null)
            {
                foreach (DataRow rw in _gridDataTable.Rows)
                {
                    if (rw[0].ToString() == val.RowFilter)
                    {
                        rw[val.Columnno] = val.ValofCell;
                    }
                }
            }
        }
        /// <summary>
        /// Relies on LoadConfiguration having set _alarmGridSettings and its general setting. For
        /// each table row, the parameter whose id is in column 0 gets AlarmOccuredInGroup1 to 5
        /// from columns 2 to 6, so a row like [id, label, true, false, false, true, false] sets
        /// groups 1 and 4 and clears the rest. Column 1 is never written back, and attributes that
        /// are missing are skipped.
        /// </summary>
        public void UpdateParamModel()
        {
            if (_devicePm != null)
            {
                var model = _devicePm.GetModel(ModelId);
                if (model != null)
                {
                    string rootSourceConfigId = _alarmGridSettings.GeneralSetting.OptimizedRootDataSourceId;

                    if (!string.IsNullOrEmpty(rootSourceConfigId))
                    {
                        var configuration = model.GetConfiguration(rootSourceConfigId);

                        if (configuration != null && _gridDataTable != null)
                        {

                            foreach (DataRow dr in _gridDataTable.Rows)
                            {
                                // The cast requires column 0 to hold a string. Rows whose id has
                                // no matching parameter in the configuration are skipped.
                                var alrmpm = configuration.GetParameter((string)dr[0]);
                                if (alrmpm != null)
                                {

                                    var alrmAttrGp1 = alrmpm.GetAttribute("AlarmOccuredInGroup1");
                                    var alrmAttrGp2 = alrmpm.GetAttribute("AlarmOccuredInGroup2");
                                    var alrmAttrGp3 = alrmpm.GetAttribute("AlarmOccuredInGroup3");
                                    var alrmAttrGp4 = alrmpm.GetAttribute("AlarmOccuredInGroup4");
                                    var alrmAttrGp5 = alrmpm.GetAttribute("AlarmOccuredInGroup5");
                                    if (alrmAttrGp1 != null)
                                    {
                                        // ChangeFrom passes this presenter as the source of the
                                        // change along with the cell value.
                                        alrmAttrGp1.ChangeFrom(this, dr[2]);
                                    }
                                    if (alrmAttrGp2 != null)
                                    {
                                        alrmAttrGp2.ChangeFrom(this, dr[3]);
                                    }
                                    if (alrmAttrGp3 != null)
                                    {
                                        alrmAttrGp3.ChangeFrom(this, dr[4]);
                                    }
                                    if (alrmAttrGp4 != null)
                                    {
                                        alrmAttrGp4.ChangeFrom(this, dr[5]);
                                    }
                                    if (alrmAttrGp5 != null)
                                    {
                                        alrmAttrGp5.ChangeFrom(this, dr[6]);
                                    }
                                }
                            }
                            // After the model attributes are changed, the RAM parameters are
                            // gathered only when online. Offline, the only effect is the attribute
                            // changes above.
                            var cfgRam = _devicePm.GetModel(ModelId).GetConfiguration("RAM");
                            IList<IParameter> syncparallist = new List<IParameter>();
                            if (IsOnline && cfgRam != null)
                            {
                                foreach (string s in _alarmSettingParamList)
                                {
                                    var param = cfgRam.GetParameter(s);

                                    if (param != null)
                                    {
                                        syncparallist.Add(param);
                                    }
                                }
                            }
                            if (IsOnline && syncparallist.Count > 0)
                            {
                                // The device brick and the collected RAM parameters are handed to
                                // the kernel's internal WriteSynchronizedParameters service. The
                                // call is made only when at least one listed parameter was found.
                                var result = kernel.ServicesManager.ExecuteInternalService("WriteSynchronizedParameters", _deviceBrick, syncparallist);
                                if (result != null)
                                {
                                   var success = (bool)result[0];
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Missing attributes give an empty string for Code and LongLabel and false for a group
        /// flag. RowPathIdentifier is set only when the Group1 attribute exists, because its path
        /// supplies the key.
        /// </summary>
        private AlarmGroup ReadAlarmFromParameter(IParameter alarmParameter)
        {
            AlarmGroup alarm = new AlarmGroup();
            if (alarmParameter != null)
            {
                var alrmAttrGp1 = alarmParameter.GetAttribute("AlarmOccuredInGroup1");
                var alrmAttrGp2 = alarmParameter.GetAttribute("AlarmOccuredInGroup2");
                var alrmAttrGp3 = alarmParameter.GetAttribute("AlarmOccuredInGroup3");
                var alrmAttrGp4 = alarmParameter.GetAttribute("AlarmOccuredInGroup4");
                var alrmAttrGp5 = alarmParameter.GetAttribute("AlarmOccuredInGroup5");
                alarm.Code = GetAttributeValueString(alarmParameter.GetAttribute("Code"));
                alarm.LongLabel = GetAttributeValueString(alarmParameter.GetAttribute("LongLabel"));
                alarm.Group1Value = GetAttributeValueBool(alrmAttrGp1);
                alarm.Group2Value = GetAttributeValueBool(alrmAttrGp2);
                alarm.Group3Value = GetAttributeValueBool(alrmAttrGp3);
                alarm.Group4Value = GetAttributeValueBool(alrmAttrGp4);
                alarm.Group5Value = GetAttributeValueBool(alrmAttrGp5);
                if (alrmAttrGp1 != null)
                {
                    alarm.RowPathIdentifier = BuildFilterKey(alrmAttrGp1.Path);
                }

            }

            return alarm;
        }

        /// <summary>
        /// A null attribute yields an empty string instead of a null reference.
        /// </summary>
        private string GetAttributeValueString(IExtendedAttribute attrib)
        {
            if (attrib != null)
            {
                return attrib.AsString();
            }
            return "";
        }

        /// <summary>
        /// A null attribute counts as false, so a missing group attribute shows as unchecked.
        /// </summary>
        private bool GetAttributeValueBool(IExtendedAttribute attrib)
        {
            if (attrib != null)
            {
                return attrib.AsBoolean();
            }

            return false;
        }

        /// <summary>
        /// Returns the parameter id segment of an attribute path. For
        /// "A|CFG#B|PRM#P7|ATB#AlarmOccuredInGroup1", splitting on "|PRM#" gives ["A|CFG#B",
        /// "P7|ATB#AlarmOccuredInGroup1"], and splitting the second piece on "|ATB#" gives ["P7",
        /// "AlarmOccuredInGroup1"], so the key is "P7". A missing "|PRM#" or "|ATB#", or an "|ATB#"
        /// split that yields other than two parts, gives "".
        /// </summary>
        private string BuildFilterKey(string path)
        {
            var filter = "";
            if (!string.IsNullOrEmpty(path))
            {
                // Trim the attribute id from the path
                string[] separators = { "|PRM#" };
                var strTmp = path.Split(separators, StringSplitOptions.RemoveEmptyEntries);
                if (strTmp != null && strTmp.Length > 1)
                {
                    var param = strTmp[1];
                    if (param.Contains("|ATB#"))
                    {
                        separators = new[] { "|ATB#" };
                        var strParmTmp = param.Split(separators, StringSplitOptions.RemoveEmptyEntries);
                        if (strParmTmp != null && strParmTmp.Length == 2)
                        {
                            filter = string.Format("{0}", strParmTmp[0]);
                        }
                    }
                }
            }
            return filter;
        }

        /// <summary>
        /// Creates one column per Text setting (string) or CheckBox setting (Boolean), in settings
        /// order, named by its label. Any other display type gets no column and shifts the indices
        /// of later columns. DataTable rejects duplicate column names with a
        /// DuplicateNameException.
        /// </summary>
        private DataTable CreateGridDataStructure(List<ColumnSetting> columnsSettings)
        {
            DataTable grid = null;
            if (columnsSettings != null)
            {
                grid = new DataTable("AlrmSettingsPnlPM");
                columnsSettings.ForEach(cs =>
                {
                    if (cs.ColumnDisplayType == ColumnDisplayType.Text)
                    {
                        grid.Columns.Add(new DataColumn(cs.Label, typeof(string)));
                    }
                    else if (cs.ColumnDisplayType == ColumnDisplayType.CheckBox)
                    {
                        grid.Columns.Add(new DataColumn(cs.Label, typeof(Boolean)));
                    }
                });
            }
            return grid;
        }

        /// <summary>
        /// Each parameter of the Columns configuration becomes one ColumnSetting, in configuration
        /// order. The result is null when that configuration is missing, and an empty list when it
        /// has no parameters.
        /// </summary>
        private IList<ColumnSetting> LoadColumnSettings(IModel model)
        {
            IList<ColumnSetting> columnSettings = null;
            if (model != null)
            {
                var configuration = model.GetConfiguration(GridElementIdentifiers.ColumnsConfigId);
                if (configuration != null)
                {
                    columnSettings = new List<ColumnSetting>();

                    var parameters = configuration.GetParameters();
                    if (parameters != null)
                    {
                        foreach (var parameter in parameters)
                        {
                            var attributes = parameter.GetAttributes();

                            var gridcolSetting = new ColumnSetting();
                            SetColumnAttribute(gridcolSetting, attributes);

                            columnSettings.Add(gridcolSetting);
                        }
                    }
                }
            }

            return columnSettings;
        }

        /// <summary>
        /// The result is null without a GridGeneral configuration. When the Grid parameter is
        /// missing, an all-default object is returned. Each attribute whose key matches an
        /// identifier sets one property, and unknown keys are ignored.
        /// </summary>
        private GridGeneralSetting LoadGeneralSettings(IModel model)
        {
            GridGeneralSetting generalSetting = null;

            if (model == null) return null;

            var configuration = model.GetConfiguration(GridElementIdentifiers.GridGeneralConfigId);
            if (configuration != null)
            {
                generalSetting = new GridGeneralSetting();
                var parameter = configuration.GetParameter(GridElementIdentifiers.GridParameterId);
                if (parameter != null)
                {
                    var attributes = parameter.GetAttributes();
                    if (attributes != null)
                    {
                        foreach (var attrib in attributes)
                        {
                            if (attrib.Key == GridElementIdentifiers.MultiSelectionAttributeId)
                            {
                                if (attrib.Value != null)
                                {
                                    generalSetting.MultiSelection = attrib.Value.AsBoolean();
                                }
                            }
                            else if (attrib.Key == GridElementIdentifiers.SelectionModeAttributeId)
                            {
                                // Set even when the attribute value is null; in that case
                                // GetParsedEnumValue yields 0.
                                var parsed = GetParsedEnumValue(attrib.Value);
                                generalSetting.SelectionMode = parsed;
                            }
                            else if (attrib.Key == GridElementIdentifiers.RowHeadersVisibleAttributeId)
                            {
                                if (attrib.Value != null)
                                {
                                    generalSetting.RowHeadersVisible = attrib.Value.AsBoolean();
                                }
                            }
                            else if (attrib.Key == GridElementIdentifiers.DefaultBackColorAttributeId)
                            {
                                if (attrib.Value != null)
                                {
                                    generalSetting.DefaultBackColor = attrib.Value.AsString();
                                }
                            }
                            else if (attrib.Key == GridElementIdentifiers.DefaultForeColorAttributeId)
                            {
                                if (attrib.Value != null)
                                {
                                    generalSetting.DefaultForeColor = attrib.Value.AsString();
                                }
                            }
                            else if (attrib.Key == GridElementIdentifiers.DefaultSelectionBackColorAttributeId)
                            {
                                if (attrib.Value != null)
                                {
                                    generalSetting.DefaultSelectionBackColor = attrib.Value.AsString();
                                }
                            }
                            else if (attrib.Key == GridElementIdentifiers.DefaultSelectionForeColorAttributeId)
                            {
                                if (attrib.Value != null)
                                {
                                    generalSetting.DefaultSelectionForeColor = attrib.Value.AsString();
                                }
                            }
                            else if (attrib.Key == GridElementIdentifiers.DefaultFontFamilyAttributeId)
                            {
                                if (attrib.Value != null)
                                {
                                    generalSetting.DefaultFontFamily = attrib.Value.AsString();
                                }
                            }
                            else if (attrib.Key == GridElementIdentifiers.DefaultFontSizeAttributeId)
                            {
                                // The size is reset to 0 when the value is null, not numeric,
                                // negative or above 65535, for example "12.5" or "70000".
                                ushort fntsize = 0;
                                if (attrib.Value != null)
                                {
                                    ushort.TryParse(attrib.Value.AsString(), out fntsize);
                                }
                                generalSetting.DefaultFontSize = fntsize;
                            }

                            else if (attrib.Key == GridElementIdentifiers.ColHeaderBackColorAttributeId)
                            {
                                if (attrib.Value != null)
                                {
                                    generalSetting.ColHeaderBackColor = attrib.Value.AsString();
                                }
                            }
                            else if (attrib.Key == GridElementIdentifiers.ColHeaderForeColorAttributeId)
                            {
                                if (attrib.Value != null)
                                {
                                    generalSetting.ColHeaderForeColor = attrib.Value.AsString();
                                }
                            }
                            else if (attrib.Key == GridElementIdentifiers.ColHeaderFontFamilyAttributeId)
                            {
                                if (attrib.Value != null)
                                {
                                    generalSetting.ColHeaderFontFamily = attrib.Value.AsString();
                                }
                            }
                            else if (attrib.Key == GridElementIdentifiers.ColHeaderFontSizeAttributeId)
                            {
                                ushort fntsize = 0;
                                if (attrib.Value != null)
                                {
                                    ushort.TryParse(attrib.Value.AsString(), out fntsize);
                                }
                                generalSetting.ColHeaderFontSize = fntsize;
                            }
                            else if (attrib.Key == GridElementIdentifiers.ColHeaderFontStyleAttributeId)
                            {
                                ushort style = 0;
                                if (attrib.Value != null)
                                {
                                    ushort.TryParse(attrib.Value.AsString(), out style);
                                }
                                // The parsed number is cast straight to FontStyle, with 0 when it
                                // is null or cannot be parsed.
                                generalSetting.ColHeaderFontStyle = (FontStyle)style;
                            }
                            else if (attrib.Key == GridElementIdentifiers.AlternateBackColorAttributeId)
                            {
                                if (attrib.Value != null)
                                {
                                    generalSetting.AlternateBackColor = attrib.Value.AsString();
                                }
                            }
                            else if (attrib.Key == GridElementIdentifiers.OptimizedRootDataSourceAttributeId)
                            {
                                if (attrib.Value != null)
                                {
                                    generalSetting.OptimizedRootDataSourceId = attrib.Value.AsString();
                                }
                            }
                            else if (attrib.Key == GridElementIdentifiers.ReadOnlyAttribute)
                            {
                                if (attrib.Value != null)
                                {
                                    generalSetting.ReadOnly = attrib.Value.AsBoolean();
                                }
                            }
                        }
                    }
                }
            }

            return generalSetting;
        }

        /// <summary>
        /// Looks up the enum entry whose code matches the attribute's string, then parses that
        /// entry's string as an int. The result is 0 for a null value, a data type other than
        /// EnumType&lt;ushort&gt;, or non-integer text.
        /// </summary>
        private int GetParsedEnumValue(IExtendedAttribute value)
        {
            var val = 0;
            if (value != null)
            {
                var enumType = value.DataType as ParametersManager.Descriptors.DataTypes.Enums.EnumType<ushort>;
                if (enumType != null)
                {
                    Int32.TryParse(enumType.GetValueByCode(value.AsString()).AsString(), out val);
                }
            }
            return val;
        }

    }
}
