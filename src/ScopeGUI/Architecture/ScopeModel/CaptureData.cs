/*
 * Keeps the list of parameters captured at the end of an acquisition as three parallel list
 * strings held by the base class: device names, paths and captured values. Every edit splits all
 * three, changes the same index in each, pads the lists so indices line up, and writes them back
 * through Store. Reading the list resolves each path in the root device model and skips entries
 * that do not resolve. A handler on the "CaptureDataValues" attribute compares each new values
 * list against the last snapshot and raises one event per index whose value changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ScopeCommon;
using ScopeGUI.Services;

namespace ScopeGUI.Architecture.ScopeModel
{
    /// <summary>
    /// Parameters whose value is captured at the end of an acquisition. They are kept in the
    /// scope's configuration as parallel lists: "CaptureDataDeviceNames", "CaptureDataPaths" and
    /// "CaptureDataValues" (the values written by the acquisition services), plus the
    /// "CaptureDataEnabled" flag.
    /// </summary>
    public class CaptureData : ScopeParameterListData
    {
        /// <summary>
        /// Snapshot of the values list from the last notification, used to decide which entries
        /// changed; it starts from the attribute's value at construction.
        /// </summary>
        private List<string> lastValues = new List<string>();

        public CaptureData(ScopeType scopeType, IParametersManagerPort scopeParameter, ServiceManager servicesManager)
            : base("CaptureData", scopeType, scopeParameter, servicesManager)
        {
            IAttribute values = this.attributes.Get("CaptureDataValues");
            if (values != null)
            {
                this.lastValues = ScopeModelAttributes.SplitList(values.AsString());
                // Subscribes only when the attribute exists; without it, CaptureDataValueChanged
                // is never raised.
                values.ValueChanged += this.OnValuesChanged;
            }
        }

        /// <summary>
        /// Raised for each captured parameter whose value changed.
        /// </summary>
        public event EventHandler<CaptureDataValueChangeEventArgs> CaptureDataValueChanged = (s, e) => { };

        public bool CaptureEnable
        {
            // Case-insensitive compare: only "true" in any case counts as enabled, and an empty or
            // other value reads as false.
            get { return string.Equals(this.attributes.Read("CaptureDataEnabled"), "true", StringComparison.OrdinalIgnoreCase); }
            set { this.attributes.Write("CaptureDataEnabled", value ? "true" : "false"); }
        }

        /// <summary>
        /// The captured parameters, resolved in the device model (unknown ones are skipped).
        /// </summary>
        public List<ParameterInfo> ParametersList
        {
            get
            {
                List<ParameterInfo> result = new List<ParameterInfo>();
                List<string> devices = ScopeModelAttributes.SplitList(this.ModelParameterDeviceNamesList);
                List<string> paths = ScopeModelAttributes.SplitList(this.ModelParametersList);
                List<string> values = ScopeModelAttributes.SplitList(this.ModelParametersValues);
                IDeviceParameterService service = this.servicesManager != null ? this.servicesManager.GetService<IDeviceParameterService>() : null;
                // The paths list drives the loop; a shorter device list gives an empty device
                // name, and a shorter values list gives an empty captured value.
                for (int index = 0; index < paths.Count; index++)
                {
                    string device = index < devices.Count ? devices[index] : string.Empty;
                    CaptureDataParameterInfo info = service != null
                        ? Utility.GetParameterInfoFromDeviceModel<CaptureDataParameterInfo>(service.RootDeviceModel, this.scopeType, device, paths[index])
                        : null;
                    // Unresolved entries are dropped, so positions in this result need not match
                    // positions in the stored lists.
                    if (info == null)
                    {
                        continue;
                    }

                    // A new object is built so the stored device name, path and captured value are
                    // reported, not those of the resolved model entry.
                    CaptureDataParameterInfo copy = new CaptureDataParameterInfo(info.Id, info.Parameter, info.ScopeMapping)
                    {
                        DeviceName = device,
                        Path = paths[index],
                        Code = info.Code,
                        LongLabel = info.LongLabel,
                        CaptureValue = index < values.Count ? values[index] : string.Empty
                    };
                    result.Add(copy);
                }

                return result;
            }
        }

        public bool AddParameter(ParamControlInfo parameterInfo)
        {
            // An entry is unique by device name and path, so adding the same pair twice returns
            // false and stores nothing.
            if (parameterInfo == null || this.IndexOf(parameterInfo.DeviceName, parameterInfo.Path) >= 0)
            {
                return false;
            }

            List<string> devices = ScopeModelAttributes.SplitList(this.ModelParameterDeviceNamesList);
            List<string> paths = ScopeModelAttributes.SplitList(this.ModelParametersList);
            List<string> values = ScopeModelAttributes.SplitList(this.ModelParametersValues);
            // Values are padded to the path count first, so the appended empty value lands at the
            // same index as the new path.
            Pad(values, paths.Count);
            devices.Add(parameterInfo.DeviceName);
            paths.Add(parameterInfo.Path);
            values.Add(string.Empty);
            this.Store(devices, paths, values);
            return true;
        }

        public bool RemoveParameter(ParamControlInfo parameterInfo)
        {
            int index = parameterInfo != null ? this.IndexOf(parameterInfo.DeviceName, parameterInfo.Path) : -1;
            if (index < 0)
            {
                return false;
            }

            List<string> devices = ScopeModelAttributes.SplitList(this.ModelParameterDeviceNamesList);
            List<string> paths = ScopeModelAttributes.SplitList(this.ModelParametersList);
            List<string> values = ScopeModelAttributes.SplitList(this.ModelParametersValues);
            // Both lists are padded so RemoveAt cannot run past their end. Example: 3 paths with 1
            // value pads values to 3 before removing index 2.
            Pad(devices, paths.Count);
            Pad(values, paths.Count);
            devices.RemoveAt(index);
            paths.RemoveAt(index);
            values.RemoveAt(index);
            this.Store(devices, paths, values);
            return true;
        }

        public bool ModifyParameter(ParamControlInfo oldParameterInfo, ParamControlInfo newParameterInfo)
        {
            int index = oldParameterInfo != null ? this.IndexOf(oldParameterInfo.DeviceName, oldParameterInfo.Path) : -1;
            if (index < 0 || newParameterInfo == null)
            {
                return false;
            }

            List<string> devices = ScopeModelAttributes.SplitList(this.ModelParameterDeviceNamesList);
            List<string> paths = ScopeModelAttributes.SplitList(this.ModelParametersList);
            List<string> values = ScopeModelAttributes.SplitList(this.ModelParametersValues);
            Pad(devices, paths.Count);
            Pad(values, paths.Count);
            devices[index] = newParameterInfo.DeviceName;
            paths[index] = newParameterInfo.Path;
            // The old captured value belonged to the replaced parameter, so it is cleared rather
            // than kept.
            values[index] = string.Empty;
            this.Store(devices, paths, values);
            return true;
        }

        /// <summary>
        /// The captured parameter with that path and device, with its last captured value, or null.
        /// </summary>
        public ParamControlInfo GetParameter(string path, string deviceName)
        {
            // Searches the resolved list, so a stored entry that no longer resolves is not found.
            // A null or empty device name matches the first entry with that path on any device.
            foreach (CaptureDataParameterInfo info in this.ParametersList.OfType<CaptureDataParameterInfo>())
            {
                if (info.Path == path && (string.IsNullOrEmpty(deviceName) || info.DeviceName == deviceName))
                {
                    return new ParamControlInfo
                    {
                        DeviceName = info.DeviceName,
                        Path = info.Path,
                        Code = info.Code,
                        LongLabel = info.LongLabel,
                        Value = info.CaptureValue,
                        Tooltip = Utility.GetToolTip(info)
                    };
                }
            }

            return null;
        }

        private void Store(List<string> devices, List<string> paths, List<string> values)
        {
            // All three lists are written back in full after every edit, including the unchanged
            // ones.
            this.ModelParameterDeviceNamesList = ScopeModelAttributes.JoinList(devices);
            this.ModelParametersList = ScopeModelAttributes.JoinList(paths);
            this.ModelParametersValues = ScopeModelAttributes.JoinList(values);
        }

        private static void Pad(List<string> list, int count)
        {
            while (list.Count < count)
            {
                list.Add(string.Empty);
            }
        }

        private void OnValuesChanged(object sender, IAttribute attribute)
        {
            // Example: a snapshot of "1","2" and new values "1","5" raise one event, for index 1.
            List<string> values = ScopeModelAttributes.SplitList(attribute != null ? attribute.AsString() : null);
            List<string> devices = ScopeModelAttributes.SplitList(this.ModelParameterDeviceNamesList);
            List<string> paths = ScopeModelAttributes.SplitList(this.ModelParametersList);
            for (int index = 0; index < paths.Count && index < values.Count; index++)
            {
                // An index beyond the old snapshot compares against null, so each newly appearing
                // value is reported as a change.
                string previous = index < this.lastValues.Count ? this.lastValues[index] : null;
                if (previous != values[index])
                {
                    this.CaptureDataValueChanged(this, new CaptureDataValueChangeEventArgs(index < devices.Count ? devices[index] : string.Empty, paths[index], values[index]));
                }
            }

            // The whole new list replaces the snapshot, including values past the end of the path
            // list.
            this.lastValues = values;
        }
    }
}
