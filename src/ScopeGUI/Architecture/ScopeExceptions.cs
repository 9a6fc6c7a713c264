using System;

namespace ScopeGUI.Architecture
{
    /// <summary>
    /// A scope configuration file was made for other devices than the current ones.
    /// </summary>
    [Serializable]
    public class DeviceMismatchException : Exception
    {
        public DeviceMismatchException(string dtmId, string usedDevices)
            : base(string.Format("The scope configuration does not match the device {0} (used devices: {1}).", dtmId, usedDevices))
        {
            this.DtmId = dtmId;
            this.UsedDevices = usedDevices;
        }

        public string DtmId { get; private set; }

        public string UsedDevices { get; private set; }
    }

    /// <summary>
    /// A scope configuration file could not be read.
    /// </summary>
    [Serializable]
    public class InvalidScopeConfigFileException : Exception
    {
        public InvalidScopeConfigFileException()
            : base("The scope configuration file is not valid.")
        {
        }
    }

    /// <summary>
    /// A parameter named in a scope configuration file is unknown to the device model.
    /// </summary>
    [Serializable]
    public class ParameterNotFoundException : Exception
    {
        public ParameterNotFoundException(string parameterPath)
            : base("Parameter not found: " + parameterPath)
        {
            this.ParameterPath = parameterPath;
        }

        public string ParameterPath { get; private set; }
    }
}
