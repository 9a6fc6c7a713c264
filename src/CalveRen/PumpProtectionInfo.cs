using System;

namespace CalveRen
{
    /// <summary>
    /// Represent PumpProtection parameter value.
    /// </summary>
    [Serializable]
    public class PumpProtectionInfo
    {
        /// <summary>
        /// Get or sets the parameter Code.
        /// </summary>
        public string ParameterCode { get; set; }

        /// <summary>
        /// Get or sets the value corresponding to Pump Protection.
        /// </summary>
        public object Value { get; set; }
    }
}
