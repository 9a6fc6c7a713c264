/*
 * Manages the setting parameters shown beside the traces. Adding, removing and modifying an entry
 * edits the stored device and path lists and keeps the linker registrations in step. The other
 * methods resolve an entry in the device model through Find and convert between raw, edit and
 * display values with a ScopeParameterManagerService. Every lookup goes back to the stored lists
 * and the device parameter service. The only state held here is the set of linker ids that were
 * accepted and the keys whose typed value still awaits validation. Links stay registered with the
 * linker until UnRegisterLinks or RemoveParameter drops them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Linker;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ScopeCommon;
using ScopeGUI.Services;

namespace ScopeGUI.Architecture.ScopeModel
{
    /// <summary>
    /// Device parameters shown beside the traces ("parameter settings"): their list is kept in
    /// the scope's configuration as "ParametersSettingsDeviceNames", "ParametersSettingsPaths" and
    /// "ParametersSettingsValues" (the raw values, stored with each acquired trace). Their live
    /// values are followed through the linker (ids "SETTINGS_VALUE$device$path" and
    /// "SETTINGS_MOD$device$path") and edited through their value attribute.
    /// </summary>
    public class ScopeParameterSettingsData : ScopeParameterListData
    {
        private readonly ScopeParameterManagerService converter = new ScopeParameterManagerService();
        /// <summary>
        /// Keys of the form "device$path" for settings whose typed value has not been validated.
        /// They are held only in memory and copied into every control info that ToControlInfo
        /// builds.
        /// </summary>
        private readonly HashSet<string> notValidated = new HashSet<string>();
        /// <summary>
        /// Holds only the ids the linker accepted, so UnRegisterLinks removes only what this
        /// instance registered.
        /// </summary>
        private readonly List<string> registeredLinks = new List<string>();

        public ScopeParameterSettingsData(ScopeType scopeType, IParametersManagerPort scopeParameter, ServiceManager servicesManager)
            : base("ParametersSettings", scopeType, scopeParameter, servicesManager)
        {
        }

        /// <summary>
        /// The setting parameters, resolved in the device model (unknown ones are skipped).
        /// </summary>
        public List<ParameterInfo> ParameterList
        {
            get
            {
                List<ParameterInfo> result = new List<ParameterInfo>();
                List<string> devices = ScopeModelAttributes.SplitList(this.ModelParameterDeviceNamesList);
                List<string> paths = ScopeModelAttributes.SplitList(this.ModelParametersList);
                for (int index = 0; index < paths.Count; index++)
                {
                    // Entries the device model cannot resolve are left out, so the result can be
                    // shorter than the stored lists and its indexes need not match theirs.
                    SettingParameterInfo info = this.Find(index < devices.Count ? devices[index] : string.Empty, paths[index]);
                    if (info != null)
                    {
                        result.Add(info);
                    }
                }

                return result;
            }
        }

        public bool AddParameter(SettingParamControlInfo parameterInfo)
        {
            // Adding is refused when IndexOf finds the entry. An empty device name matches any
            // device, so an entry with an empty device name is refused whenever its path is
            // already listed.
            if (parameterInfo == null || this.IndexOf(parameterInfo.DeviceName, parameterInfo.Path) >= 0)
            {
                return false;
            }

            List<string> devices = ScopeModelAttributes.SplitList(this.ModelParameterDeviceNamesList);
            List<string> paths = ScopeModelAttributes.SplitList(this.ModelParametersList);
            // The new entry is appended to both lists and stored before its links are registered.
            devices.Add(parameterInfo.DeviceName);
            paths.Add(parameterInfo.Path);
            this.Store(devices, paths);
            this.RegisterLink(parameterInfo.DeviceName, parameterInfo.Path);
            return true;
        }

        public bool RemoveParameter(SettingParamControlInfo parameterInfo)
        {
            int index = parameterInfo != null ? this.IndexOf(parameterInfo.DeviceName, parameterInfo.Path) : -1;
            if (index < 0)
            {
                return false;
            }

            List<string> devices = ScopeModelAttributes.SplitList(this.ModelParameterDeviceNamesList);
            List<string> paths = ScopeModelAttributes.SplitList(this.ModelParametersList);
            // IndexOf treats missing device names as empty, so the device list is padded to the
            // length of the path list; the index found can then be removed from both, and the
            // padding is stored with them.
            while (devices.Count < paths.Count)
            {
                devices.Add(string.Empty);
            }

            // Links are dropped using the stored device name at that index, which can differ from
            // the requested name when the requested name was empty.
            this.UnRegisterLink(devices[index], paths[index]);
            devices.RemoveAt(index);
            paths.RemoveAt(index);
            this.Store(devices, paths);
            return true;
        }

        public bool ModifyParameter(SettingParamControlInfo oldParameter, SettingParamControlInfo newParameter)
        {
            // The remove runs first, and nothing changes if the old entry is not found. If the add
            // then fails, for example because the new path is already listed, the old entry stays
            // removed and false is returned.
            if (newParameter == null || !this.RemoveParameter(oldParameter))
            {
                return false;
            }

            return this.AddParameter(newParameter);
        }

        /// <summary>
        /// Stores the current raw values of the setting parameters (kept with the next traces).
        /// </summary>
        public void UpdateParameterSettingsModel()
        {
            List<string> values = new List<string>();
            List<string> devices = ScopeModelAttributes.SplitList(this.ModelParameterDeviceNamesList);
            List<string> paths = ScopeModelAttributes.SplitList(this.ModelParametersList);
            // One value is produced per stored path, in list order, and unresolved entries get an
            // empty string, so the value list stays aligned with the path list.
            for (int index = 0; index < paths.Count; index++)
            {
                SettingParameterInfo info = this.Find(index < devices.Count ? devices[index] : string.Empty, paths[index]);
                IAttribute value = info != null ? info.EditValueAttribute : null;
                values.Add(value != null ? value.AsString() : string.Empty);
            }

            this.ModelParametersValues = ScopeModelAttributes.JoinList(values);
        }

        /// <summary>
        /// Follows the value and modified state of every setting parameter through the linker.
        /// </summary>
        public void RegisterLinks()
        {
            List<string> devices = ScopeModelAttributes.SplitList(this.ModelParameterDeviceNamesList);
            List<string> paths = ScopeModelAttributes.SplitList(this.ModelParametersList);
            for (int index = 0; index < paths.Count; index++)
            {
                // Each entry is registered in turn; an entry that cannot be resolved, or any entry
                // when no linker exists, is skipped without an error.
                this.RegisterLink(index < devices.Count ? devices[index] : string.Empty, paths[index]);
            }
        }

        public void UnRegisterLinks()
        {
            ILinker linker = this.Linker;
            if (linker != null)
            {
                // Only recorded ids are removed, and the record is cleared even without a linker,
                // so a second call does nothing.
                foreach (string id in this.registeredLinks)
                {
                    linker.UnRegisterLink(id);
                }
            }

            this.registeredLinks.Clear();
        }

        /// <summary>
        /// The control info of a setting parameter with its new value (from a linker notification).
        /// </summary>
        public SettingParamControlInfo UpdateParameterValue(string deviceName, string path, object newValue)
        {
            // Fields are first filled from the device model; then the raw, edit and display values
            // are set from newValue.
            SettingParameterInfo info = this.Find(deviceName, path);
            if (info == null)
            {
                return null;
            }

            SettingParamControlInfo control = this.ToControlInfo(info);
            // Invariant culture turns a double 1.5 into "1.5" on any machine; null becomes an
            // empty string.
            control.RawValue = Convert.ToString(newValue, System.Globalization.CultureInfo.InvariantCulture);
            control.Value = this.converter.GetEditModeValueFromRawValue(info.EditValueAttribute, string.Empty, control.RawValue);
            // The display value is still read from the display attribute, not derived from
            // newValue.
            control.DisplayValue = this.converter.GetDisplayModeValue(info.DisplayValueAttribute);
            return control;
        }

        public SettingParamControlInfo GetParameterControlInfo(string deviceName, string path)
        {
            SettingParameterInfo info = this.Find(deviceName, path);
            return info != null ? this.ToControlInfo(info) : null;
        }

        /// <summary>
        /// Display text of the raw value of a stored setting.
        /// </summary>
        public string GetDisplayValueFromRawValue(ParamControlInfo parameter)
        {
            SettingParameterInfo info = parameter != null ? this.Find(parameter.DeviceName, parameter.Path) : null;
            if (info == null)
            {
                // An unresolved setting shows its raw text unchanged, and a null parameter shows
                // an empty string.
                return parameter != null ? parameter.RawValue : string.Empty;
            }

            return this.converter.GetDisplayModeValueFromRawValue(info.EditValueAttribute, string.Empty, parameter.RawValue);
        }

        public string GetIncrementedEditModeValue(ParamControlInfo parameter)
        {
            SettingParameterInfo info = parameter != null ? this.Find(parameter.DeviceName, parameter.Path) : null;
            // Returns null when the setting cannot be resolved. The flag true asks for the
            // incremented value; false, below, asks for the decremented one.
            return info != null ? this.converter.GetEditModeIncDecrementedValue(info.EditValueAttribute, parameter.Value, true) : null;
        }

        public string GetDecrementedEditModeValue(ParamControlInfo parameter)
        {
            SettingParameterInfo info = parameter != null ? this.Find(parameter.DeviceName, parameter.Path) : null;
            return info != null ? this.converter.GetEditModeIncDecrementedValue(info.EditValueAttribute, parameter.Value, false) : null;
        }

        public string GetEditModeValue(ParamControlInfo parameter)
        {
            SettingParameterInfo info = parameter != null ? this.Find(parameter.DeviceName, parameter.Path) : null;
            return info != null ? this.converter.GetEditModeValueOfEditionAttribute(info.EditValueAttribute) : null;
        }

        /// <summary>
        /// Writes the edited value of a setting parameter to the device model (when validated) and
        /// returns the control info with the value now in the model.
        /// </summary>
        public SettingParamControlInfo WriteEditModeValue(SettingParamControlInfo parameter, bool validated)
        {
            SettingParameterInfo info = parameter != null ? this.Find(parameter.DeviceName, parameter.Path) : null;
            if (info == null)
            {
                return parameter;
            }

            IAttribute attribute = info.EditValueAttribute;
            // The key ties this parameter to its entry in notValidated; for example, device "D1"
            // with path "P" gives "D1$P".
            string key = Key(parameter.DeviceName, parameter.Path);
            // There are three cases. Validated and in range: the edit value is converted to raw,
            // written to the attribute, and the pending mark is cleared. Validated but out of
            // range: nothing is written and the mark is left as it was. Not validated: only the
            // mark is set.
            if (validated && attribute != null && this.converter.IsValueInRangeOfEditionAttribute(attribute, parameter.Value))
            {
                attribute.ChangeFromString(this, this.converter.GetRawValueFromEditModeValue(attribute, parameter.Value), true);
                this.notValidated.Remove(key);
            }
            else if (!validated)
            {
                this.notValidated.Add(key);
            }

            // The result is rebuilt from the model, so after an out-of-range value it shows what
            // the model still holds, not the typed text.
            SettingParamControlInfo result = this.ToControlInfo(info);
            result.ControlNotValidated = this.notValidated.Contains(key);
            return result;
        }

        public IList<SettingParamControlInfo> WriteEditModeValue(IList<SettingParamControlInfo> parameters)
        {
            List<SettingParamControlInfo> result = new List<SettingParamControlInfo>();
            if (parameters != null)
            {
                foreach (SettingParamControlInfo parameter in parameters)
                {
                    // Every entry is treated as validated. An unresolved entry comes back as
                    // passed in; every other entry comes back as rebuilt from the model.
                    result.Add(this.WriteEditModeValue(parameter, true));
                }
            }

            return result;
        }

        /// <summary>
        /// Remembers whether the value typed for a setting parameter is still to be validated.
        /// </summary>
        public void MarkParameterValidatedStatusChanged(SettingParamControlInfo parameter)
        {
            if (parameter == null)
            {
                return;
            }

            string key = Key(parameter.DeviceName, parameter.Path);
            // The incoming control's flag alone decides the mark; no value is written here.
            if (parameter.ControlNotValidated)
            {
                this.notValidated.Add(key);
            }
            else
            {
                this.notValidated.Remove(key);
            }
        }

        private SettingParamControlInfo ToControlInfo(SettingParameterInfo info)
        {
            IAttribute attribute = info.EditValueAttribute;
            // Enum-typed value attributes get a combo box; any other attribute, including a null
            // one, gets a numeric control.
            bool isEnum = attribute is ParametersManager.Valorizations.Attributes.Enum.AbstractEnumAttribute;
            // ValueControlEnabled is false when there is no edit attribute. Modified reads the
            // attribute's own flag, and ControlNotValidated carries this instance's pending mark.
            return new SettingParamControlInfo
            {
                DeviceName = info.DeviceName,
                Path = info.Path,
                Code = info.Code,
                LongLabel = info.LongLabel,
                Tooltip = Utility.GetToolTip(info),
                RawValue = attribute != null ? attribute.AsString() : string.Empty,
                Value = this.converter.GetEditModeValueOfEditionAttribute(attribute),
                DisplayValue = this.converter.GetDisplayModeValue(info.DisplayValueAttribute),
                Modified = attribute != null && attribute.Modified,
                ValueControlType = isEnum ? ValueControlType.ComboBox : ValueControlType.Numeric,
                EnumItems = new Collection<string>(this.converter.GetPossibleValues(attribute)),
                ValueControlEnabled = attribute != null,
                ControlNotValidated = this.notValidated.Contains(Key(info.DeviceName, info.Path))
            };
        }

        private SettingParameterInfo Find(string deviceName, string path)
        {
            // The service is looked up again on every call. An empty path or a missing service
            // gives null.
            IDeviceParameterService service = this.servicesManager != null ? this.servicesManager.GetService<IDeviceParameterService>() : null;
            if (service == null || string.IsNullOrEmpty(path))
            {
                return null;
            }

            return Utility.GetParameterInfoFromDeviceModel<SettingParameterInfo>(service.RootDeviceModel, this.scopeType, deviceName, path);
        }

        private void Store(List<string> devices, List<string> paths)
        {
            // Both lists are rewritten together so that their positions keep matching.
            this.ModelParameterDeviceNamesList = ScopeModelAttributes.JoinList(devices);
            this.ModelParametersList = ScopeModelAttributes.JoinList(paths);
        }

        private ILinker Linker
        {
            get { return this.servicesManager != null ? this.servicesManager.GetService<ILinker>() : null; }
        }

        private void RegisterLink(string deviceName, string path)
        {
            ILinker linker = this.Linker;
            SettingParameterInfo info = this.Find(deviceName, path);
            IDeviceParameterService service = this.servicesManager != null ? this.servicesManager.GetService<IDeviceParameterService>() : null;
            if (linker == null || info == null || info.Parameter == null || service == null)
            {
                return;
            }

            // Link targets are built from the brick id, the parameter path and the attribute name.
            // The modified link appends "|PPT#ModifiedCV" to that target. Example: brick "B", path
            // "P" and attribute "V" give "B|P|ATB#V" and "B|P|ATB#V|PPT#ModifiedCV".
            string brickPath = service.GetParameterBrickId(deviceName);
            string valueId = "SETTINGS_VALUE$" + deviceName + "$" + path;
            string modifiedId = "SETTINGS_MOD$" + deviceName + "$" + path;
            string attributePath = brickPath + "|" + info.Parameter.Path + "|ATB#" + info.ScopeMapping.EditParamAttribName;
            // Only ids the linker accepts are recorded, so failed registrations are never
            // unregistered later.
            if (linker.RegisterLink(valueId, attributePath))
            {
                this.registeredLinks.Add(valueId);
            }

            if (linker.RegisterLink(modifiedId, attributePath + "|PPT#ModifiedCV"))
            {
                this.registeredLinks.Add(modifiedId);
            }
        }

        private void UnRegisterLink(string deviceName, string path)
        {
            ILinker linker = this.Linker;
            if (linker == null)
            {
                return;
            }

            // Both ids are passed to the linker without checking that they were registered;
            // List.Remove drops one recorded occurrence of each.
            foreach (string id in new[] { "SETTINGS_VALUE$" + deviceName + "$" + path, "SETTINGS_MOD$" + deviceName + "$" + path })
            {
                linker.UnRegisterLink(id);
                this.registeredLinks.Remove(id);
            }
        }

        private static string Key(string deviceName, string path)
        {
            // Null parts become empty, so (null, "P") and ("", "P") share the key "$P".
            return (deviceName ?? string.Empty) + "$" + (path ?? string.Empty);
        }
    }
}
