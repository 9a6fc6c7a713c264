namespace Operate.Common
{
    using System;
    using System.Collections.ObjectModel;

    /// <summary>
    /// This class contains basic information about the parameter assigned to the control.
    /// </summary>
    [Serializable]
    public class ParamControlInfo
    {
        /// <summary>
        /// Gets or sets the unique identifier for the parameter.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the parameter's code
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets the parameter's long label.
        /// </summary>
        public string LongLabel { get; set; }

        /// <summary>
        /// Gets or sets the parameter's value
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Gets or sets the parameter's display unit
        /// </summary>
        public string Unit { get; set; }

        /// <summary>
        /// Gets or sets the parameter's factory value.
        /// </summary>
        public string FactoryValue { get; set; }

        /// <summary>
        /// Gets or sets the parameter's minimum value.
        /// </summary>
        public string MinValue { get; set; }

        /// <summary>
        /// Gets or sets the parameter's maximum value.
        /// </summary>
        public string MaxValue { get; set; }

        /// <summary>
        /// Gets or sets the indicator whether the parameter's modified in Controller View. 
        /// </summary>
        public bool ModifiedCv { get; set; }

        /// <summary>
        /// Gets or sets the indicator whether the parameter's modified in Field Service View.  
        /// </summary>
        public bool ModifiedFs { get; set; }
    }

    /// <summary>
    /// Describes an input/output terminal parameter. Assigned and AssignedParamCode record its link
    /// to a hardware function. Activated comes from the parameter list attribute: RW means
    /// activated and R means not. Each derived class repeats [Serializable] because the attribute
    /// is not inherited.
    /// </summary>
    [Serializable]
    public class IOParamControlInfo : ParamControlInfo
    {
        /// <summary>
        /// Gets or sets a Boolean value indicating whether the parameter is already 
        /// assigned to a hardware function.
        /// </summary>
        public bool Assigned { get; set; }

        /// <summary>
        /// Gets or sets the code of the assigned parameter
        /// </summary>
        public string AssignedParamCode { get; set; }

        /// <summary>
        /// Gets or sets a Boolean value indicating whether the parameter is already 
        /// activated to associate with a hardware function. The value is determined upon the 
        /// value base on its attribute(RW for activated; and R for not activated) on the parameter list
        /// </summary>
        public bool Activated { get; set; }
    }

    /// <summary>
    /// The new keyword hides the base Activated with a separate property that has its own storage.
    /// Code that holds this object as IOParamControlInfo or ParamControlInfo reads and writes the
    /// base value, which follows the RW/R attribute. Only a reference typed as
    /// IOBitParamControlInfo sees the check-button state. The two values can differ, so keep the
    /// static type in mind when you read or set Activated.
    /// </summary>
    [Serializable]
    public class IOBitParamControlInfo : IOParamControlInfo
    {
        /// <summary>
        /// Gets or sets a Boolean value indicating whether the parameter is already 
        /// activated to associate with a hardware function. The value is determined upon the 
        /// change in check button for changing the value.
        /// </summary>
        public new bool Activated { get; set; }
    }

    /// <summary>
    /// AnalogValue holds the text being edited and is kept apart from the inherited Value. Editing
    /// it leaves Value unchanged until some other code copies it across.
    /// </summary>
    [Serializable]
    public class IOAnalogParamControlInfo : IOParamControlInfo
    {
        /// <summary>
        /// Gets or sets the analog value for editing 
        /// </summary>
        public string AnalogValue { get; set; }
    }

    /// <summary>
    /// Setting parameter data. ValueControlType starts as Unassigned, its first member, until it is
    /// set, and it decides whether a combobox or a numeric up/down control is shown. EnumItems may
    /// be null. Utilities.AreEnumItemsEqual treats null as not equal, even when both lists are
    /// null.
    /// </summary>
    [Serializable]
    public class SettingParamControlInfo : ParamControlInfo
    {
        /// <summary>
        /// Gets or sets the setting parameter's value control type.
        /// Determines what value control type to display for the parameter.
        /// </summary>
        public ValueControlType ValueControlType { get; set; }

        /// <summary>
        /// Gets or sets the indicator whether the parameter value can be changed/edited.  
        /// If true enable changing the parameter's value; otherwise, disable.
        /// </summary>
        public bool ValueControlEnabled { get; set; }

        /// <summary>
        /// Gets or sets the EnumItems collection.
        /// </summary>
        public Collection<string> EnumItems { get; set; }

        /// <summary>
        /// Gets or sets the indicator whether the ENUM parameter's 
        /// value control is validated.
        /// </summary>        
        public bool ControlNotValidated { get; set; }

        /// <summary>
        /// Gets or sets the indicator whether the parameter is in safe area.
        /// </summary>
        public bool SafetyValidated { get; set; }
    }

    /// <summary>
    /// Monitoring parameter data. SelectedUnit is the unit the user picked, while the inherited
    /// Unit is the parameter's own display unit. Only change SelectedUnit when UnitChangeSupported
    /// is true.
    /// </summary>
    [Serializable]
    public class MonitoringParamControlInfo : ParamControlInfo
    {
        /// <summary>
        /// Gets or sets the monitoring parameter's selected display unit.
        /// </summary>
        public string SelectedUnit { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether changing display unit is supported.
        /// </summary>
        public bool UnitChangeSupported { get; set; }
    }

    /// <summary>
    /// Contains information about a connected drive.
    /// </summary>
    [Serializable]
    public class TimeStampInfo
    {
        /// <summary>
        /// Gets or sets the drive timestamp.
        /// </summary>
        public string TimeStamp { get; set; }
    }

    /// <summary>
    /// Identifies the possible values for value control type for a setting parameter.
    /// </summary>
    [Serializable]
    public enum ValueControlType
    {
        /// <summary>
        /// Parameter value control type is not yet assigned. Applicable to most parameter values. 
        /// </summary>
        Unassigned,

        /// <summary>
        /// Parameter value control type is combobox. Applicable if setting param is of Enum type.
        /// </summary>
        Combobox,

        /// <summary>
        /// Parameter value control type is a numeric up/down control. Applicable if setting param is of Numeric type.
        /// </summary>
        NumericUpDown,

        ComboRead = Combobox,
        Enum = Combobox,
        TextBoxEdit = NumericUpDown,
        Numeric = NumericUpDown
    }
}
