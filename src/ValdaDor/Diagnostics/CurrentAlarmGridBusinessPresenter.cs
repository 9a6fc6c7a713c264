/*
 * Feeds a flat grid that lists the device's currently raised alarms, with one boolean cell per
 * alarm group. LoadConfiguration builds the grid settings from a model in a fixed order: general
 * settings, then columns, then data. For the data, each alarm parameter of the device parameter
 * model is read into a cached Alarm, and a row is added for each alarm whose occurred flag is set.
 * The same step subscribes to each alarm's flag attributes and to the RAM "AGS" value. A flag
 * change reaches NotifyValueChanged, which finds the cached Alarm by a "parameter:attribute" key,
 * adds or deletes its row or updates a group cell, and sends a "Reload" event carrying the whole
 * table. UpdateDataGrid sets each group cell to the group flag AND the matching AGS bit, so an AGS
 * change recomputes every row; ReleasePresenter detaches the handlers that loading attached.
 */
namespace ValdaDor.Diagnostics
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using CommonFmkBusinessLib.FlatGrid;
    using GUILibraryInterfaces.DataObjects.FlatGridModel;
    using KernelInterfaces.Techno;
    using ParametersManager.Architecture;
    using ParametersManager.Descriptors.DataTypes.Enums;
    using ParametersManager.Valorizations.Attributes;
    using ParametersManager.Valorizations.Configurations;
    using ParametersManager.Valorizations.Model;
    using ParametersManager.Valorizations.Parameters;
    using UIMessagesLibrary.UISpecificMessages;
    using FontStyle = GUILibraryInterfaces.DataObjects.FlatGridModel.FontStyle;

    /// <summary>
    /// Presenter class for Alarm Grid
    /// </summary>
    public partial class CurrentAlarmGridBusinessPresenter : FlatGridBusinessPresenter
    {
        /// <summary>
        /// Model Id
        /// </summary>
        private const string MODEL_ID = "DeviceParameters";

        /// <summary>
        /// RAM
        /// </summary>
        private const string RAM = "RAM";

        /// <summary>
        /// DeviceModuleElementId
        /// </summary>
        private const string DeviceModuleElementId = @"#DEV#Drive#DeviceModule.CD.ParameterModel";

        /// <summary>
        /// ALARM_GROUP_1_NAME
        /// </summary>
        private const string ALARM_GROUP_1_NAME = "Group1";

        /// <summary>
        /// ALARM_GROUP_2_NAME
        /// </summary>
        private const string ALARM_GROUP_2_NAME = "Group2";

        /// <summary>
        /// ALARM_GROUP_3_NAME
        /// </summary>
        private const string ALARM_GROUP_3_NAME = "Group3";

        /// <summary>
        /// ALARM_GROUP_4_NAME
        /// </summary>
        private const string ALARM_GROUP_4_NAME = "Group4";

        /// <summary>
        /// ALARM_GROUP_5_NAME
        /// </summary>
        private const string ALARM_GROUP_5_NAME = "Group5";

        /// <summary>
        /// VALUE
        /// </summary>
        private const string VALUE = "Value"; 

        /// <summary>
        /// AGS
        /// </summary>
        private const string AGS = "AGS";

        /// <summary>
        /// DeviceParameters's ParametersManagerBrick
        /// </summary>
        private ParametersManagerBrick _devicePm;

        /// <summary>
        /// Alarm Grid FlatGridSettings
        /// </summary>
        private FlatGridSetting _alarmGridSettings;

        /// <summary>
        /// List of alarm
        /// </summary>
        private IList<Alarm> alarms = null;

        /// <summary>
        /// List of alarm parameters
        /// </summary>
        private IList<IParameter> alarmParameters = null;      

        /// <summary>
        /// RAM configuration
        /// </summary>
        private IConfiguration ramConfiguration = null;

        /// <summary>
        /// AGS value attribute
        /// </summary>
        private IAttribute agsAttr = null;

        #region Messages Management

        /// <summary>
        /// This method dispatch the request to the right method
        /// </summary>
        /// <param name="request"> request to treat</param>
        /// <returns> request response message</returns>
        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            // Only a settings request gets an answer; a null request or any other request type
            // returns null.
            UiResponseMessage returnMessage = null;

            if (request != null)
            {
                // Answers with the settings built by LoadConfiguration, so the grid receives no
                // settings before that has run.
                if (request is GetFlatGridSettingsRequest)
                {
                    // Grid Init
                    returnMessage = this.GetCurrentAlarmListGridSettings();
                }
            }

            return returnMessage;
        }

        #endregion

        #region Presenter Management

        /// <summary>
        /// Initializes the presenter
        /// </summary>
        /// <param name="panelid"> panel id</param>
        /// <returns>returns true if the presenter was correctly initialized</returns>
        public override bool InitializePresenter(string panelid)
        {
            // Result starts true and is cleared only when the device parameter brick can't be
            // found.
            bool returnValue = true;

            // A null panel id leaves any earlier panelId in place.
            if (panelid != null)
            {
                this.panelId = panelid;
            }

            // The brick is looked up by the kernel's domain id followed by the fixed element id;
            // LoadGridData later reads the device parameter model from it.
            ParametersManagerBrick devicePm = this.kernel.ElementsProvider.GetElement<ParametersManagerBrick>(this.kernel.DomainId + CurrentAlarmGridBusinessPresenter.DeviceModuleElementId);

            if (devicePm != null)
            {
                this._devicePm = devicePm;
            }
            else 
            {
                returnValue = false;
            }            

            // The non-short-circuit & makes base initialization run even when the brick lookup
            // failed; the result is true only if both succeeded.
            return returnValue & base.InitializePresenter(panelid);
        }

        /// <summary>
        /// Releases the presenter    
        /// </summary>
        /// <returns> true if the presenter is correctly released</returns>
        public override bool ReleasePresenter()
        {
            // Remove parameter's events
            if (alarmParameters != null && alarmParameters.Count > 0)
            {
                // Walks the same parameter list that LoadGridData subscribed, so each flag handler
                // added at load is detached.
                foreach (var param in alarmParameters)
                {
                    if (param != null)
                    {
                        this.UnRegisterEventsForAttributeValueChange(param);
                    }
                }
            }

            // Remove AGS event
            if (agsAttr != null)
            {
                // Detaches the AGS handler that LoadGridData attached to the RAM value attribute.
                agsAttr.ValueChanged -= this.AgsAttrOnValueChanged;
            }

            return base.ReleasePresenter();
        }
        
        /// <summary>
        /// Gets the current alarm grid settings
        /// </summary>
        private UiResponseMessage GetCurrentAlarmListGridSettings()
        {
            // Without a panel id there is no target for the response, so null is returned.
            if (panelId != null)
            {
                GetFlatGridSettingsResponse response = new GetFlatGridSettingsResponse(panelId);
                // Before LoadConfiguration has produced settings, the response goes out with
                // FlatGridSettings left unset.
                if (_alarmGridSettings != null)
                {
                    response.FlatGridSettings = _alarmGridSettings;
                }                

                return response;
            }

            return null;
        }

        /// <summary>
        /// Loads the presenter configuration
        /// </summary>
        /// <param name="model">Current model</param>
        public override void LoadConfiguration(IModel model)
        {
            // A null model leaves the previous settings untouched.
            if (model != null)
            {
                _alarmGridSettings = new FlatGridSetting();
                // General settings are loaded first because they carry the data source id used
                // below.
                _alarmGridSettings.GeneralSetting = this.LoadGeneralSettings(model);
                // Columns must be set before LoadGridData, which builds the table schema from
                // _alarmGridSettings.ColumnsSettings; that is also why the new settings object is
                // stored in the field before any loading.
                _alarmGridSettings.ColumnsSettings = this.LoadColumnSettings(model);

                if (_alarmGridSettings.GeneralSetting != null)
                {
                    // This id names the configuration in the device parameter model whose
                    // parameters are the alarms.
                    string dataSourceId = _alarmGridSettings.GeneralSetting.OptimizedRootDataSourceId;

                    // An empty id leaves GridData unset, and no alarm or AGS handlers are
                    // attached.
                    if (!string.IsNullOrEmpty(dataSourceId))
                    {
                        _alarmGridSettings.GridData = this.LoadGridData(dataSourceId);
                    }

                    // Rows are matched on the Path column, which holds each alarm's key, and the
                    // five group cells are the target columns; AddAlarm fills in Key and Value
                    // later.
                    _alarmGridSettings.Filter = new RowFilter()
                        {
                            FilterColumn = "Path",
                            TargetColumns = new List<string>() { Properties.Resources.GROUP_1, Properties.Resources.GROUP_2, Properties.Resources.GROUP_3, Properties.Resources.GROUP_4, Properties.Resources.GROUP_5 },
                        };
                }
            }
        }

        /// <summary>
        /// Load Grid Data
        /// </summary>
        /// <param name="dataSourceId">DataSource id</param>
        /// <returns>DataTable</returns>
        private DataTable LoadGridData(string dataSourceId)
        {
            DataTable table = null;
            // The alarm cache is reset on every load, even when the method then returns early with
            // no data.
            alarms = new List<Alarm>();

            if (string.IsNullOrEmpty(dataSourceId))
            {
                return null;
            }

            if (_devicePm != null)
            {
                // The alarm parameters come from the device's parameter model, not from the
                // configuration model passed to LoadConfiguration.
                IModel deviceParamModel = _devicePm.GetModel(MODEL_ID);

                if (deviceParamModel == null)
                {
                    return null;
                }

                IConfiguration configuration = deviceParamModel.GetConfiguration(dataSourceId);

                if (configuration != null)
                {
                    // The cast yields null if the column list is not a List<ColumnSetting>; then
                    // table stays null and alarms are still cached, but no rows are added.
                    table = this.CreateGridDataStructure(_alarmGridSettings.ColumnsSettings as List<ColumnSetting>);
                    // The parameter list is kept in the field so ReleasePresenter can detach
                    // handlers from the same parameters.
                    alarmParameters = configuration.GetParameters();
                    if (alarmParameters != null && alarmParameters.Count > 0)
                    {
                        foreach (var param in alarmParameters)
                        {
                            if (param != null)
                            {
                                // Handlers are attached to the parameter's flags before its alarm
                                // is read.
                                this.RegisterEventsForAttributeValueChange(param);

                                Alarm alarm = this.ReadAlarmFromParameter(param);                                
                                if (alarm != null)
                                {
                                    alarms.Add(alarm);

                                    // Only alarms whose occurred flag is set get a row; inactive
                                    // ones stay in the cache so a later flag change can find them.
                                    if (alarm.active && table != null)
                                    {
                                        // Rows built here use the parameterless CreateAlarmRow,
                                        // whereas AddAlarmToDataGrid passes the current AGS bits.
                                        table.Rows.Add(alarm.CreateAlarmRow());
                                    }
                                }
                            }
                        }
                    }
                }

                // The RAM configuration is read even when the alarm configuration was missing, so
                // the AGS handler can still be attached.
                ramConfiguration = deviceParamModel.GetConfiguration(RAM);
                if (ramConfiguration != null)
                {
                    // ReadValueAttributeFromParameterId reads ramConfiguration, so the field must
                    // be assigned first, as the line above does.
                    agsAttr = this.ReadValueAttributeFromParameterId(AGS);
                    if (agsAttr != null)
                    {
                        agsAttr.ValueChanged += this.AgsAttrOnValueChanged;
                    }
                }
            }


            return table;
        }

        /// <summary>
        /// Reads the alarm infomations from a device parameter
        /// </summary>
        /// <param name="alarmParameter">alarm device parameter</param>
        /// <returns>Return the alarm</returns>
        private Alarm ReadAlarmFromParameter(IParameter alarmParameter)
        {
            // An Alarm object is returned even for a null parameter; missing attributes leave
            // empty text, false flags and unset paths.
            Alarm alarm = new Alarm();
            if (alarmParameter != null)
            {
                var alarmOccuredAttrib = alarmParameter.GetAttribute("AlarmOccured");
                var alarmGrp1OccuredAttrib = alarmParameter.GetAttribute("AlarmOccuredInGroup1");
                var alarmGrp2OccuredAttrib = alarmParameter.GetAttribute("AlarmOccuredInGroup2");
                var alarmGrp3OccuredAttrib = alarmParameter.GetAttribute("AlarmOccuredInGroup3");
                var alarmGrp4OccuredAttrib = alarmParameter.GetAttribute("AlarmOccuredInGroup4");
                var alarmGrp5OccuredAttrib = alarmParameter.GetAttribute("AlarmOccuredInGroup5");

                alarm.code = this.GetAttributeValueString(alarmParameter.GetAttribute("Code"));
                alarm.longLabel = this.GetAttributeValueString(alarmParameter.GetAttribute("LongLabel"));
                // The occurred flag decides whether the alarm gets a row; the five group flags
                // feed the group cells.
                alarm.active = this.GetAttributeValueBool(alarmOccuredAttrib);
                alarm.group1Active = this.GetAttributeValueBool(alarmGrp1OccuredAttrib);
                alarm.group2Active = this.GetAttributeValueBool(alarmGrp2OccuredAttrib);
                alarm.group3Active = this.GetAttributeValueBool(alarmGrp3OccuredAttrib);
                alarm.group4Active = this.GetAttributeValueBool(alarmGrp4OccuredAttrib);
                alarm.group5Active = this.GetAttributeValueBool(alarmGrp5OccuredAttrib);

                // Each path is stored as the same key that NotifyValueChanged builds from a
                // changed attribute, so a change can be traced back to this alarm and to the flag
                // that changed.
                if (alarmGrp1OccuredAttrib != null)
                {
                    alarm.group1AttributePath = this.BuildFilterKey(alarmGrp1OccuredAttrib.Path);
                }

                if (alarmGrp2OccuredAttrib != null)
                {
                    alarm.group2AttributePath = this.BuildFilterKey(alarmGrp2OccuredAttrib.Path);
                }

                if (alarmGrp3OccuredAttrib != null)
                {
                    alarm.group3AttributePath = this.BuildFilterKey(alarmGrp3OccuredAttrib.Path);
                }

                if (alarmGrp4OccuredAttrib != null)
                {
                    alarm.group4AttributePath = this.BuildFilterKey(alarmGrp4OccuredAttrib.Path);
                }

                if (alarmGrp5OccuredAttrib != null)
                {
                    alarm.group5AttributePath = this.BuildFilterKey(alarmGrp5OccuredAttrib.Path);
                }

                if (alarmOccuredAttrib != null)
                {
                    // The occurred-flag key also identifies the alarm's grid row: UpdateDataGrid
                    // and RemoveAlarmFromDataGrid filter the Path column against it.
                    alarm.rowPathIdentifier = this.BuildFilterKey(alarmOccuredAttrib.Path);
                }
            }

            return alarm;
        }

        /// <summary>
        /// Get string from Attribute
        /// </summary>
        /// <param name="attrib">Attribute</param>
        /// <returns>string value</returns>
        private string GetAttributeValueString(IExtendedAttribute attrib)
        {
            if (attrib != null)
            {
                return attrib.AsString();
            }

            // A missing attribute reads as an empty string.
            return "";
        }

        /// <summary>
        /// Get bool from Attribute
        /// </summary>
        /// <param name="attrib">Attribute</param>
        /// <returns>bool value</returns>
        private bool GetAttributeValueBool(IExtendedAttribute attrib)
        {
            if (attrib != null)
            {
                return attrib.AsBoolean();
            }

            // A missing attribute reads as false, so an alarm without an occurred flag gets no row
            // at load.
            return false;
        }

        /// <summary>
        /// Register events for parameter values
        /// </summary>
        /// <param name="alarmParameter">alarm device parameter to register</param>
        private void RegisterEventsForAttributeValueChange(IParameter alarmParameter)
        {
            // The same six attribute names are read in ReadAlarmFromParameter and detached in
            // UnRegisterEventsForAttributeValueChange; the three lists must stay in step.
            if (alarmParameter != null)
            {
                // All six flags share one handler, which tells them apart by the key built from
                // the attribute path.
                this.RegisterAttributeValueChangeEvent(alarmParameter.GetAttribute("AlarmOccured"));
                this.RegisterAttributeValueChangeEvent(alarmParameter.GetAttribute("AlarmOccuredInGroup1"));
                this.RegisterAttributeValueChangeEvent(alarmParameter.GetAttribute("AlarmOccuredInGroup2"));
                this.RegisterAttributeValueChangeEvent(alarmParameter.GetAttribute("AlarmOccuredInGroup3"));
                this.RegisterAttributeValueChangeEvent(alarmParameter.GetAttribute("AlarmOccuredInGroup4"));
                this.RegisterAttributeValueChangeEvent(alarmParameter.GetAttribute("AlarmOccuredInGroup5"));
            }
        }

        /// <summary>
        /// Register attribute value change event
        /// </summary>
        /// <param name="valueAttrib">value attribute</param>
        private void RegisterAttributeValueChangeEvent(IExtendedAttribute valueAttrib)
        {
            // Missing attributes are skipped, so a parameter lacking some group flags still
            // subscribes the rest.
            if (valueAttrib != null)
            {
                valueAttrib.ValueChanged += this.NotifyValueChanged;
            }
        }

        /// <summary>
        /// Unregisters events for parameter values
        /// </summary>
        /// <param name="alarmParameter">alarm device parameter to unregister</param>
        private void UnRegisterEventsForAttributeValueChange(IParameter alarmParameter)
        {
            // Mirrors the registration list so that each handler added at load is removed.
            if (alarmParameter != null)
            {
                this.UnRegisterAttributeValueChangeEvent(alarmParameter.GetAttribute("AlarmOccured"));
                this.UnRegisterAttributeValueChangeEvent(alarmParameter.GetAttribute("AlarmOccuredInGroup1"));
                this.UnRegisterAttributeValueChangeEvent(alarmParameter.GetAttribute("AlarmOccuredInGroup2"));
                this.UnRegisterAttributeValueChangeEvent(alarmParameter.GetAttribute("AlarmOccuredInGroup3"));
                this.UnRegisterAttributeValueChangeEvent(alarmParameter.GetAttribute("AlarmOccuredInGroup4"));
                this.UnRegisterAttributeValueChangeEvent(alarmParameter.GetAttribute("AlarmOccuredInGroup5"));
            }
        }

        /// <summary>
        /// Unregister attribute value change event
        /// </summary>
        /// <param name="valueAttrib">value attribute</param>
        private void UnRegisterAttributeValueChangeEvent(IExtendedAttribute valueAttrib)
        {
            if (valueAttrib != null)
            {
                valueAttrib.ValueChanged -= this.NotifyValueChanged;
            }
        }

        /// <summary>
        /// Remove alarm
        /// </summary>
        /// <param name="alarm">Alarm</param>
        private void RemoveAlarm(Alarm alarm)
        {
            // The row is deleted before the reload event, so the table that is sent no longer
            // contains it.
            this.RemoveAlarmFromDataGrid(alarm);
            // The whole GridData table is sent with a Reload event rather than a single-row
            // change.
            this.NotifyHMIEventOccured(new HMIEventMessage[] { new HMIEventMessage(this.panelId, "Reload", _alarmGridSettings.GridData) }, false);
        }

        /// <summary>
        /// Add alarm
        /// </summary>
        /// <param name="alarm">Alarm</param>
        /// <param name="attribKey">attribute key</param>
        private void AddAlarm(Alarm alarm, string attribKey)
        {
            // The filter key is the attribute key that raised the alarm, and every group column
            // gets the value "True" (see GetTargetColumnValueCollection).
            this._alarmGridSettings.Filter.Key = attribKey;
            this._alarmGridSettings.Filter.TargetColumns = new List<string>() { Properties.Resources.GROUP_1, Properties.Resources.GROUP_2, Properties.Resources.GROUP_3, Properties.Resources.GROUP_4, Properties.Resources.GROUP_5 };
            this._alarmGridSettings.Filter.Value = GetTargetColumnValueCollection(this._alarmGridSettings.Filter.TargetColumns, true);

            this.AddAlarmToDataGrid(alarm);
            this.NotifyHMIEventOccured(new HMIEventMessage[] { new HMIEventMessage(this.panelId, "Reload", _alarmGridSettings.GridData) }, false);
            // The cached alarm's occurred flag is set to true only after its row exists and the
            // reload has been sent.
            this.UpdateAlarmsCollection(alarm, attribKey, true);
        }

        /// <summary>
        /// Reads the value attribute from parameter Id
        /// </summary>
        /// <param name="parameterId">Parameter Id</param>
        /// <returns>Value attribute</returns>
        private IAttribute ReadValueAttributeFromParameterId(string parameterId)
        {
            // Returns null when the RAM configuration isn't loaded or has no parameter with this
            // id.
            IAttribute valueAttrib = null;
            if (ramConfiguration != null)
            {
                IParameter ramParam = ramConfiguration.GetParameter(parameterId);
                if (ramParam != null)
                {
                    valueAttrib = ramParam.GetAttribute(VALUE);
                }
            }

            return valueAttrib;
        }

        /// <summary>
        /// Read AGS value
        /// </summary>
        /// <returns>Value in bool array</returns>
        private bool[] ReadAGSValue()
        {
            // All six flags default to false when the AGS attribute is missing.
            bool[] agsFlags = new bool[6] { false, false, false, false, false, false };
            IAttribute agsAttrib = ReadValueAttributeFromParameterId(AGS);
            if (agsAttrib != null)
            {
                // Convert.ToUInt16 accepts numeric text from 0 to 65535 and turns a null string
                // into 0; other text raises an exception here, whereas AgsAttrOnValueChanged uses
                // TryParse and skips such values.
                ushort agsValue = Convert.ToUInt16(agsAttrib.AsString());
                agsFlags = GetAgsBits(agsValue);
            }

            return agsFlags;
        }

        /// <summary>
        /// Parses the value into corresponding boolean values.
        /// </summary>
        /// <param name="value">
        /// UInt16 value to be parsed
        /// </param>
        /// <returns>
        /// Boolean array containing values.
        /// </returns>
        private bool[] GetAgsBits(ushort value)
        {
            // Index i holds bit i for i = 0 to 4, and index 5 holds bit 15. Example: 0x8005
            // (32773) has bits 0, 2 and 15 set, giving true, false, true, false, false, true.
            bool[] agsBits = { false, false, false, false, false, false };
            // Zero would give all false anyway; the check only skips the shifts.
            if (value != 0)
            {
                agsBits[0] = (value & 1) == 1;
                agsBits[1] = ((value >> 1) & 1) == 1;
                agsBits[2] = ((value >> 2) & 1) == 1;
                agsBits[3] = ((value >> 3) & 1) == 1;
                agsBits[4] = ((value >> 4) & 1) == 1;
                // Bits 5 to 14 are not read.
                agsBits[5] = ((value >> 15) & 1) == 1;
            }

            return agsBits;
        }

        /// <summary>
        /// Method handler for alarm value changed event
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="attribute">Attribute</param>
        private void NotifyValueChanged(object sender, IAttribute attribute)
        {
            if (attribute == null)
            {
                return;
            }

            // The key, such as "A12:AlarmOccured", identifies both the alarm and which of its six
            // flags changed.
            string key = BuildFilterKey(attribute.Path);
            // GetAlarm rebuilds the same key from the raw path and returns the first cached alarm
            // that holds it as its row key or as a group key.
            Alarm alarm = GetAlarm(attribute.Path);

            // The code treats an empty group name as meaning that the key is the occurred flag
            // itself rather than a group flag.
            string group = alarm.GetGroupName(key);

            // AGS bits are read fresh on every change, so group cells reflect the current mask.
            bool[] agsBits = this.ReadAGSValue();

            if (!attribute.AsBoolean())
            {
                // Occurred flag cleared: the row is deleted and a reload is sent; the following
                // UpdateDataGrid finds no current row for the key and so changes nothing.
                if (group == "")
                {
                   this.RemoveAlarm(alarm);
                   this.UpdateDataGrid(alarm, agsBits);
                }

                // For a group flag this update must come before UpdateDataGrid below, which reads
                // the cleared group flag from the alarm.
                this.UpdateAlarmsCollection(alarm, key, false);

                if (group != "")
                {
                    this.UpdateDataGrid(alarm, agsBits);
                    this.NotifyHMIEventOccured(new HMIEventMessage[] { new HMIEventMessage(this.panelId, "Reload", _alarmGridSettings.GridData) }, false);
                }
            }
            else
            {
                // Occurred flag set: AddAlarm builds the row, and UpdateDataGrid then recomputes
                // its group cells from the cached flags and AGS bits.
                if (group == "")
                {
                    this.AddAlarm(alarm, key);
                    this.UpdateDataGrid(alarm, agsBits);
                } 
                else
                {
                    // A group flag turning on while the alarm is raised updates the cached
                    // alarm, then its grid cell, and the grid is reloaded.
                    this.UpdateAlarmsCollection(alarm, key, true);
                    this.UpdateDataGrid(alarm, agsBits);
                    this.NotifyHMIEventOccured(new HMIEventMessage[] { new HMIEventMessage(this.panelId, "Reload", _alarmGridSettings.GridData) }, false);
                }
            }
        }

        /// <summary>
        /// Method handler for AGS value changed event
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="attribute">Attribute</param>
        private void AgsAttrOnValueChanged(object sender, IAttribute attribute)
        {
            ushort agsValue;
            // Text that is not a number from 0 to 65535 leaves every cell as it was, but the
            // Reload event below is still sent.
            if (ushort.TryParse(attribute.AsString(), out agsValue))
            {
                bool[] agsBits = GetAgsBits(agsValue);

                if (alarms != null)
                {
                    // Every cached alarm is visited; inactive ones have no row, so UpdateDataGrid
                    // leaves them alone.
                    foreach (Alarm alarm in alarms)
                    {
                        this.UpdateDataGrid(alarm, agsBits);
                    }
                }
            }

            this.NotifyHMIEventOccured(new HMIEventMessage[] { new HMIEventMessage(this.panelId, "Reload", _alarmGridSettings.GridData) }, false);
        }

        /// <summary>
        /// Get target column dictionary
        /// </summary>
        /// <param name="targetColumns">Target column</param>
        /// <param name="columnValue">Value</param>
        /// <returns>Target column value collection</returns>
        private IDictionary<string, string> GetTargetColumnValueCollection(IList<string> targetColumns, bool columnValue)
        {
            // Maps each column name to "True" or "False" through invariant-culture bool
            // formatting; a duplicate name in targetColumns would make Add throw.
            IDictionary<string, string> valueCollection = new Dictionary<string, string>();
            foreach (string c in targetColumns)
            {
                valueCollection.Add(c, columnValue.ToString(CultureInfo.InvariantCulture));
            }

            return valueCollection;
        }

        /// <summary>
        /// Update data grid
        /// </summary>
        /// <param name="alarm">Alarm</param>
        /// <param name="agsBits">ags bits</param>
        private void UpdateDataGrid(Alarm alarm, bool[] agsBits)
        {
            // Does nothing before settings exist or when no alarm was found.
            if (_alarmGridSettings != null && alarm != null)
            {
                 // The view is a fresh filter over GridData, and edits made through it write to
                 // the underlying table.
                 DataView dv = new DataView(_alarmGridSettings.GridData);
                 // Selects the row whose Path cell equals the alarm's occurred-flag key; for
                 // example, key "A12:AlarmOccured" gives the filter Path='A12:AlarmOccured'. The
                 // table therefore needs a column labelled Path.
                 dv.RowFilter = string.Format("{0}='{1}'", "Path", alarm.rowPathIdentifier);
                 // Alarms without a row are skipped; if several rows match, only the first is
                 // changed.
                 if (dv.Count > 0)
                 {
                    // Each group cell is true only when both the group flag and its AGS bit are
                    // set; for example, group2Active true with agsBits[1] false shows false.
                    dv[0][Properties.Resources.GROUP_1] = alarm.group1Active && agsBits[0];
                    dv[0][Properties.Resources.GROUP_2] = alarm.group2Active && agsBits[1];
                    dv[0][Properties.Resources.GROUP_3] = alarm.group3Active && agsBits[2];
                    dv[0][Properties.Resources.GROUP_4] = alarm.group4Active && agsBits[3];
                    dv[0][Properties.Resources.GROUP_5] = alarm.group5Active && agsBits[4];
                 }
            }
        }

        /// <summary>
        /// Remove alarm from grid
        /// </summary>
        /// <param name="alarm">Alarm</param>
        private void RemoveAlarmFromDataGrid(Alarm alarm)
        {
            if (this._alarmGridSettings != null && alarm != null)
            {
                DataView dv = new DataView(_alarmGridSettings.GridData);
                dv.RowFilter = string.Format("{0}='{1}'", "Path", alarm.rowPathIdentifier);
                if (dv.Count > 0)
                {
                    // Deleting through the view takes the row out of the table's current rows, so
                    // later views with the default row-state filter no longer see it.
                    dv[0].Delete();                
                }
            }
        }

        /// <summary>
        /// Update alarms collection
        /// </summary>
        /// <param name="alarm">Alarm</param>
        /// <param name="path">Path</param>
        /// <param name="value">Value</param>
        private void UpdateAlarmsCollection(Alarm alarm, string path, bool value)
        {
            // A null alarm is ignored and the cache is left as it is.
            if (alarm == null)
            {
                return;
            }

            string current = path;

            // The key is compared with the occurred key first, then with groups 1 to 5; the first
            // match sets that one flag, and a key that matches none changes no flag.
            if (alarm.rowPathIdentifier == current)
            {
                alarm.active = value;
            } 
            else if (alarm.group1AttributePath == current)
            {
                alarm.group1Active = value;
            }
            else if (alarm.group2AttributePath == current)
            {
                alarm.group2Active = value;
            }
            else if (alarm.group3AttributePath == current)
            {
                alarm.group3Active = value;
            }
            else if (alarm.group4AttributePath == current)
            {
                alarm.group4Active = value;
            }
            else if (alarm.group5AttributePath == current)
            {
                alarm.group5Active = value;
            }

            // Searches the cache for the first alarm holding this key, using the same test as
            // GetAlarm.
            int index = -1;

            if (alarms != null)
            {
                foreach (Alarm item in alarms)
                {
                    if (item != null)
                    {
                        if (current == item.rowPathIdentifier || current == item.group1AttributePath || current == item.group2AttributePath || current == item.group3AttributePath || current == item.group4AttributePath || current == item.group5AttributePath)
                        {
                            index = alarms.IndexOf(item);
                            break;
                        }
                    }
                }

                // Callers pass a key taken from an alarm that GetAlarm found in the cache, so
                // index is a valid position here. Replacing at that index keeps list order, and
                // since the passed alarm is that cached object, the same reference stays in place.
                alarms.RemoveAt(index);
                alarms.Insert(index, alarm);
            }
        }

        /// <summary>
        /// Get alarm
        /// </summary>
        /// <param name="attributePath">Path to get</param>
        /// <returns>target alarm</returns>
        private Alarm GetAlarm(string attributePath)
        {
            // Builds the key itself, so callers pass the raw attribute path rather than a key.
            string current = BuildFilterKey(attributePath);
            Alarm target = null;

            if (alarms != null)
            {
                foreach (Alarm alarm in alarms)
                {
                    if (alarm != null)
                    {
                        if (current == alarm.rowPathIdentifier || current == alarm.group1AttributePath || current == alarm.group2AttributePath || current == alarm.group3AttributePath || current == alarm.group4AttributePath || current == alarm.group5AttributePath)
                        {
                            target = alarm;
                            break;
                        }
                    }
                }
            }

            // Returns null when no cached alarm holds the key.
            return target;
        }

        /// <summary>
        /// Add alarm to grid
        /// </summary>
        /// <param name="alarm">Alarm</param>
        private void AddAlarmToDataGrid(Alarm alarm)
        {
            if (this._alarmGridSettings != null && alarm != null)
            {
                // Unlike the rows built at load, this row is created with the current AGS bits.
                bool[] agsBits = this.ReadAGSValue();
                object[] row = alarm.CreateAlarmRow(agsBits);

                // GridData must already hold the table built by LoadGridData, since the row is
                // added to it directly.
                _alarmGridSettings.GridData.Rows.Add(row);
            }
        }

        /// <summary>
        /// Build key
        /// </summary>
        /// <param name="path">path from element</param>
        /// <returns>key</returns>
        private string BuildFilterKey(string path)
        {
            // Returns an empty string for any path that lacks the shape below.
            string key = "";

            if (!string.IsNullOrEmpty(path))
            {
                // Example: "DEV|PRM#A12|ATB#AlarmOccured" splits into "DEV" and
                // "A12|ATB#AlarmOccured", and the second split gives "A12" and "AlarmOccured", so
                // the key is "A12:AlarmOccured". Empty pieces are dropped, so a path that starts
                // with "|PRM#" yields only one piece and an empty key.
                var split = path.Split(new string[] { "|PRM#" }, StringSplitOptions.RemoveEmptyEntries);

                if (split != null && split.Length > 1 && split[1].Contains("|ATB#"))
                {
                    var split2 = split[1].Split(new string[] { "|ATB#" }, StringSplitOptions.RemoveEmptyEntries);
                    // The attribute part must split into exactly two pieces; a second "|ATB#"
                    // yields an empty key.
                    if (split2 != null && split2.Length == 2)
                    {
                        key = string.Format("{0}:{1}", split2[0], split2[1]);
                    }                    
                }
            }

            return key;
        }   
    
        /// <summary>
        /// Creates a grid data structure from the column's settings
        /// </summary>
        /// <param name="columnsSettings">
        ///    The grid column's settings.
        /// </param>
        /// <returns>
        ///    Grid column's data structure
        /// </returns>
        private DataTable CreateGridDataStructure(List<ColumnSetting> columnsSettings)
        {            
            // Returns null when there are no column settings.
            DataTable table = null;
            if (columnsSettings != null)
            {
                table = new DataTable("AlarmPanelPM");

                // Columns are named by their labels in settings order, so the Path column and the
                // five group columns used elsewhere must come from these labels.
                columnsSettings.ForEach(cs =>
                {
                    // Text columns hold strings and image columns hold booleans; a column of any
                    // other display type gets no table column.
                    if (cs.ColumnDisplayType == ColumnDisplayType.Text)
                    {
                        table.Columns.Add(new DataColumn(cs.Label, typeof(string)));
                    }
                    else if (cs.ColumnDisplayType == ColumnDisplayType.Image)
                    {
                        table.Columns.Add(new DataColumn(cs.Label, typeof(bool)));
                    }
                });
            }

            return table;
        }

        /// <summary>
        /// Loads the column settings daat from the model
        /// </summary>
        /// <param name="model">
        /// Alarm grid settings model file
        /// </param>
        /// <returns>
        /// List of columns setting
        /// </returns>
        private IList<ColumnSetting> LoadColumnSettings(IModel model)
        {
            // Null when the model has no "Columns" configuration, and an empty list when that
            // configuration has no parameters.
            IList<ColumnSetting> columnsSettings = null;
            if (model != null)
            {
                IConfiguration columnDataSource = model.GetConfiguration("Columns");

                if (columnDataSource != null)
                {
                    columnsSettings = new List<ColumnSetting>();
                    IList<IParameter> columnDataEntities = columnDataSource.GetParameters();

                    if (columnDataEntities != null)
                    {
                        foreach (var columnDataEntity in columnDataEntities)
                        {
                            Dictionary<string, IExtendedAttribute> columnAttributes = columnDataEntity.GetAttributes();
                            // Parameters with ids Group1 to Group5 become image columns that carry
                            // true/false bitmaps; every other parameter becomes a plain column,
                            // and configuration order is kept.
                            if (columnDataEntity.Id == ALARM_GROUP_1_NAME || columnDataEntity.Id == ALARM_GROUP_2_NAME || columnDataEntity.Id == ALARM_GROUP_3_NAME || columnDataEntity.Id == ALARM_GROUP_4_NAME || columnDataEntity.Id == ALARM_GROUP_5_NAME)
                            {
                                ImageColumnSetting imageColumnSetting = new ImageColumnSetting();
                                // Common column attributes are applied first, then the
                                // image-specific ones.
                                this.SetColumnAttribute(imageColumnSetting, columnAttributes);
                                this.SetImageColumnAttribute(imageColumnSetting, columnAttributes);

                                columnsSettings.Add(imageColumnSetting);
                            }
                            else
                            {
                                ColumnSetting colSetting = new ColumnSetting();
                                this.SetColumnAttribute(colSetting, columnAttributes);

                                columnsSettings.Add(colSetting);
                            }                            
                        }
                    }
                }
            }

            return columnsSettings;
        }

        /// <summary>
        /// Sets the image column attribute
        /// </summary>
        /// <param name="columnSetting">Image column setting</param>
        /// <param name="columnAttributes">Column setting attribute</param>
        private void SetImageColumnAttribute(ImageColumnSetting columnSetting, Dictionary<string, IExtendedAttribute> columnAttributes)
        {
            if (columnAttributes != null)
            {
                // Attributes are matched by exact key, and any other key is ignored.
                foreach (var attrib in columnAttributes)
                {
                    if (attrib.Key == "StateFalse_BmpPath")
                    {
                        if (attrib.Value != null)
                        {
                            // Bitmap paths are turned into absolute ones by the kernel.
                            columnSetting.StatusFalseImgPath = this.kernel.GetFullAbsoluteBitmapsPath(attrib.Value.AsString());
                        }
                    }
                    else if (attrib.Key == "StateTrue_BmpPath")
                    {
                        if (attrib.Value != null)
                        {
                            columnSetting.StatusTrueImgPath = this.kernel.GetFullAbsoluteBitmapsPath(attrib.Value.AsString());
                        }
                    }
                    else if (attrib.Key == "ImageLayout")
                    {
                        // ImageLayout falls back to 0 when the attribute is null or not an
                        // integer, because TryParse leaves 0 on failure.
                        int value = 0;
                        if (attrib.Value != null)
                        {
                            int.TryParse(attrib.Value.AsString(), out value);
                        }

                        columnSetting.ImageLayout = (ImageLayout)value;
                    }
                }
            }
        }

        /// <summary>
        /// Loads grid general settings
        /// </summary>
        /// <param name="model">
        /// Alarm grid settings model file
        /// </param>
        /// <returns>
        /// Grid general setting
        /// </returns>
        private GridGeneralSetting LoadGeneralSettings(IModel model)
        {
            GridGeneralSetting result = null;

            if (model == null)
            {
                return result;
            }

            // Returns null when the model has no "GridGeneral" configuration, and a default
            // GridGeneralSetting when that configuration has no "Grid" parameter.
            IConfiguration generalData = model.GetConfiguration("GridGeneral");

            if (generalData != null)
            {
                result = new GridGeneralSetting();
                IParameter gridSettingEntity = generalData.GetParameter("Grid");

                if (gridSettingEntity != null)
                {
                    Dictionary<string, IExtendedAttribute> gridGeneralAttributes = gridSettingEntity.GetAttributes();

                    if (gridGeneralAttributes != null)
                    {
                        // Each attribute is matched by exact key; unknown keys are ignored, and
                        // null values leave the default.
                        foreach (var settingAttribute in gridGeneralAttributes)
                        {
                            if (settingAttribute.Key == "MultiSelection")
                            {
                                if (settingAttribute.Value != null)
                                {
                                    result.MultiSelection = settingAttribute.Value.AsBoolean();
                                }
                            }
                            else if (settingAttribute.Key == "SelectionMode")
                            {
                                // SelectionMode is stored as the number behind the enum code, not
                                // as its text.
                                int parsedValue = this.GetParsedEnumValue(settingAttribute.Value);

                                result.SelectionMode = parsedValue;
                            }
                            else if (settingAttribute.Key == "RowHeadersVisible")
                            {
                                if (settingAttribute.Value != null)
                                {
                                    result.RowHeadersVisible = settingAttribute.Value.AsBoolean();
                                }
                            }
                            else if (settingAttribute.Key == "DefaultBackColor")
                            {
                                if (settingAttribute.Value != null)
                                {
                                    result.DefaultBackColor = settingAttribute.Value.AsString();
                                }
                            }
                            else if (settingAttribute.Key == "DefaultForeColor")
                            {
                                if (settingAttribute.Value != null)
                                {
                                    result.DefaultForeColor = settingAttribute.Value.AsString();
                                }
                            }
                            else if (settingAttribute.Key == "DefaultSelectionBackColor")
                            {
                                if (settingAttribute.Value != null)
                                {
                                    result.DefaultSelectionBackColor = settingAttribute.Value.AsString();
                                }
                            }
                            else if (settingAttribute.Key == "DefaultSelectionForeColor")
                            {
                                if (settingAttribute.Value != null)
                                {
                                    result.DefaultSelectionForeColor = settingAttribute.Value.AsString();
                                }
                            }
                            else if (settingAttribute.Key == "DefaultFontFamily")
                            {
                                if (settingAttribute.Value != null)
                                {
                                    result.DefaultFontFamily = settingAttribute.Value.AsString();
                                }
                            }
                            else if (settingAttribute.Key == "DefaultFontSize")
                            {
                                // Font sizes become 0 when the text is not an unsigned 16-bit
                                // number, because TryParse writes 0 on failure.
                                ushort fontSizeValue = 0;
                                if (settingAttribute.Value != null)
                                {
                                    UInt16.TryParse(settingAttribute.Value.AsString(), out fontSizeValue);
                                }

                                result.DefaultFontSize = fontSizeValue;
                            }
                            else if (settingAttribute.Key == "ColHeaderBackColor")
                            {
                                if (settingAttribute.Value != null)
                                {
                                    result.ColHeaderBackColor = settingAttribute.Value.AsString();
                                }
                            }
                            else if (settingAttribute.Key == "ColHeaderForeColor")
                            {
                                if (settingAttribute.Value != null)
                                {
                                    result.ColHeaderForeColor = settingAttribute.Value.AsString();
                                }
                            }
                            else if (settingAttribute.Key == "ColHeaderFontFamily")
                            {
                                if (settingAttribute.Value != null)
                                {
                                    result.ColHeaderFontFamily = settingAttribute.Value.AsString();
                                }
                            }
                            else if (settingAttribute.Key == "ColHeaderFontSize")
                            {
                                ushort fontSizeValue = 0;
                                if (settingAttribute.Value != null)
                                {
                                    UInt16.TryParse(settingAttribute.Value.AsString(), out fontSizeValue);
                                }

                                result.ColHeaderFontSize = fontSizeValue;
                            }
                            else if (settingAttribute.Key == "ColHeaderFontStyle")
                            {
                                ushort fontStyleValue = 0;
                                if (settingAttribute.Value != null)
                                {
                                    UInt16.TryParse(settingAttribute.Value.AsString(), out fontStyleValue);
                                }

                                // The parsed number is cast to FontStyle as it is, and it is 0
                                // when missing or unparsable.
                                result.ColHeaderFontStyle = (FontStyle)fontStyleValue;
                            }
                            else if (settingAttribute.Key == "AlternateBackColor")
                            {
                                if (settingAttribute.Value != null)
                                {
                                    result.AlternateBackColor = settingAttribute.Value.AsString();
                                }
                            }
                            else if (settingAttribute.Key == "OptimizedRootDataSourceId")
                            {
                                if (settingAttribute.Value != null)
                                {      
                                    // This id selects the alarm configuration read by
                                    // LoadGridData; without it the grid gets no data.
                                    result.OptimizedRootDataSourceId = settingAttribute.Value.AsString();
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the parsed enum value
        /// </summary>
        /// <param name="value">
        /// text presentation of an enum value
        /// </param>
        /// <returns>
        /// The parsed enum value
        /// </returns>
        private int GetParsedEnumValue(IExtendedAttribute value)
        {
            // Returns 0 unless the attribute's data type is an enum backed by ushort.
            var parsedValue = 0;
            if (value != null)
            {
                var enumType = value.DataType as EnumType<ushort>;
                if (enumType != null)
                {
                    // The attribute text is looked up as an enum code, and the value found for it
                    // is parsed as an int; a failed parse leaves 0.
                    int.TryParse(enumType.GetValueByCode(value.AsString()).AsString(), out parsedValue);
                }
            }

            return parsedValue;
        }

        #endregion
    }
}
