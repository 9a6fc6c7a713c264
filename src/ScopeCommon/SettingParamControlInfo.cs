using System;
using System.Collections.ObjectModel;

namespace ScopeCommon
{
    /// <summary>
    /// Info describing control for Scope's Setting part
    /// </summary>
    [Serializable]
    public class SettingParamControlInfo : ParamControlInfo
    {
        /// <summary>
        /// Only this flag gets a non-default start value. Every other member keeps its type
        /// default.
        /// </summary>
        public SettingParamControlInfo()
        {
            ValueControlEnabled = true;
        }

        /// <summary>
        /// A flag which indicates whether the value control is that Drop down list or Numeric text.
        /// This flag is for checking in previous version of device-model
        /// </summary>
        public ValueControlType ValueControlType { get; set; }
        /// <summary>
        /// This defaults to true here. TriggerParamControlInfo has the same property but defaults
        /// it to false.
        /// </summary>
        public bool ValueControlEnabled { get; set; }

        /// <summary>
        /// We use this to detect whether the EnumItems is changed or not
        /// </summary>
        public Collection<string> EnumItems { get; set; }

        /// <summary>
        /// This is for the case user input some invalid value. And we show this in red
        /// </summary>
        public bool ControlNotValidated { get; set; }

        /// <summary>
        /// Kept separate from Value, so showing one text does not change what is stored.
        /// </summary>
        public String DisplayValue { get; set; }
    }
}
