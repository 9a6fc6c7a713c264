using System;
using System.Collections.ObjectModel;

namespace ScopeCommon
{
    /// <summary>
    /// Info describing control for Scope's Triggers part
    /// </summary>
    [Serializable]
    public class TriggerParamControlInfo : ParamControlInfo
    {
        /// <summary>
        /// Specify which trigger list this belongs to
        /// </summary>
        public TriggersList TriggerList { get; set; }

        /// <summary>
        /// Specify whether trigger is enabled or not
        /// </summary>
        public bool Enabled { get; set; }

        /// <summary>
        /// The unit is not stated here, and no range is checked.
        /// </summary>
        public Double Delay { get; set; }

        /// <summary>
        /// Trigger filter value
        /// </summary>
        public Double Filter { get; set; }

        /// <summary>
        ///
        /// Specify the Trigger Type
        ///  "RisingEdge"  
        ///  "FallingEdge"
        ///  "FallingRisingEdge"
        ///  "WindowsIn" 
        ///  "WindowsOut" 
        ///  "BinaryAnd*"   
        ///  "BinaryOr"
        /// </summary>
        public EnumDataObject Type { get; set; }

        /// <summary>
        /// specify the trigger level in (string).
        /// Threshold
        /// </summary>
        public string LowLevel { get; set; }

        /// <summary>
        /// specify the trigger level out (string).
        /// For window configuration only
        /// </summary>
        public string HighLevel { get; set; }

        /// <summary>
        /// Could be empty. Specify the boolean operator 'And' or 'Or' with next trigger
        /// </summary>
        public EnumDataObject ConditionLinkWithNext { get; set; }

        /// <summary>
        /// A flag which indicates whether the value control is that Drop down list or Numeric text.
        /// This flag is for checking in previous version of device-model
        /// </summary>
        public ValueControlType ValueControlType { get; set; }
        /// <summary>
        /// This defaults to false, unlike SettingParamControlInfo, which sets it to true in its
        /// constructor.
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
        /// This will be displayed on the label in UI. Sometimes we want to show special value letters. For example,
        /// exp can be set to -1. But we just show text "EXP"
        /// </summary>
        public String DisplayValue { get; set; }

        /// <summary>
        /// This property shares its name with its type, StartStop.
        /// </summary>
        public StartStop StartStop { get; set; }

        /// <summary>
        /// The type is TextBoxType, which is separate from ValueControlType.
        /// </summary>
        public TextBoxType DataType { get; set; }
    }
}
