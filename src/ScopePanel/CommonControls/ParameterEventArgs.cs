/*
 * Two immutable event-argument classes that hand constructor strings to read-only properties: one
 * carries a parameter's path, model and value, the other a channel's path, device name and enabled
 * flag.
 */
using System;

namespace ScopePanel.CommonControls
{
    public class ParameterEventArgs : EventArgs
    {
        private readonly string parameterPath;
        private readonly string parameterValue;
        private readonly string parameterModel;

        /// <summary>
        /// Argument order is path, model, value, while the properties list path, value, model.
        /// </summary>
        public ParameterEventArgs(string parameterPath, string parameterModel, string value)
        {
            this.parameterPath = parameterPath;
            this.parameterModel = parameterModel;
            parameterValue = value;
        }

        public string ParameterPath
        {
            get { return parameterPath; }
        }

        public string ParameterValue
        {
            get { return parameterValue; }
        }

        public string ParameterModel
        {
            get { return parameterModel; }
        }
    }

    public class ChannelEnableEventArgs : EventArgs
    {
        private readonly bool enabled;
        private readonly string path;
        private readonly string deviceName;

        /// <summary>
        /// The model argument is what DeviceName returns.
        /// </summary>
        public ChannelEnableEventArgs(string path, string model, bool enabled)
        {
            this.path = path;
            this.enabled = enabled;
            deviceName = model;
        }

        public string Path
        {
            get { return path; }
        }

        public bool Enabled
        {
            get { return enabled; }
        }

        public string DeviceName
        {
            get { return deviceName; }
        }
    }
}
