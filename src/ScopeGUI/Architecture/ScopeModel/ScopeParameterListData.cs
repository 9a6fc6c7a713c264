/*
 * Base class for parameter lists kept as joined strings in the scope configuration. The three
 * properties read and write the device-name, path and value lists through ScopeModelAttributes,
 * under names built from the prefix the derived class passes in. IndexOf finds an entry by
 * splitting the device and path lists and matching them position by position. Entries are
 * identified only by index, so the derived class must keep the lists in the same order.
 */
using System.Collections.Generic;
using ParametersManager.Architecture;
using ScopeCommon;
using ScopeGUI.Services;

namespace ScopeGUI.Architecture.ScopeModel
{
    /// <summary>
    /// Device parameters kept in the scope's configuration as the parallel lists
    /// "&lt;prefix&gt;DeviceNames", "&lt;prefix&gt;Paths" and "&lt;prefix&gt;Values".
    /// </summary>
    public abstract class ScopeParameterListData
    {
        private protected readonly ScopeType scopeType;
        private protected readonly ServiceManager servicesManager;
        private protected readonly ScopeModelAttributes attributes;
        private readonly string prefix;

        /// <summary>
        /// The prefix selects which lists this instance owns; for example, "ParametersSettings"
        /// gives "ParametersSettingsPaths". Each instance builds its own ScopeModelAttributes.
        /// </summary>
        private protected ScopeParameterListData(string prefix, ScopeType scopeType, IParametersManagerPort scopeParameter, ServiceManager servicesManager)
        {
            this.prefix = prefix;
            this.scopeType = scopeType;
            this.servicesManager = servicesManager;
            this.attributes = new ScopeModelAttributes(scopeType, scopeParameter);
        }

        public string ModelParameterDeviceNamesList
        {
            get { return this.attributes.Read(this.prefix + "DeviceNames"); }
            set { this.attributes.Write(this.prefix + "DeviceNames", value); }
        }

        public string ModelParametersList
        {
            get { return this.attributes.Read(this.prefix + "Paths"); }
            set { this.attributes.Write(this.prefix + "Paths", value); }
        }

        public string ModelParametersValues
        {
            get { return this.attributes.Read(this.prefix + "Values"); }
            set { this.attributes.Write(this.prefix + "Values", value); }
        }

        private protected int IndexOf(string deviceName, string path)
        {
            List<string> devices = ScopeModelAttributes.SplitList(this.ModelParameterDeviceNamesList);
            List<string> paths = ScopeModelAttributes.SplitList(this.ModelParametersList);
            // The length of the path list drives the loop, and a missing device name counts as
            // empty. An empty deviceName matches any device. Example: paths [A,B] with devices
            // [d1], searched with (d2,B), compares d2 with "" at index 1 and returns -1.
            for (int index = 0; index < paths.Count; index++)
            {
                string device = index < devices.Count ? devices[index] : string.Empty;
                if (paths[index] == path && (string.IsNullOrEmpty(deviceName) || device == deviceName))
                {
                    return index;
                }
            }

            return -1;
        }
    }
}
