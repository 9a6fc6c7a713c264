using System;
using System.Collections.ObjectModel;
using CommonDtmShared.Common;

namespace CalveRen
{
    /// <summary>
    /// One editable parameter control as held by the settings view. Marked serializable so
    /// instances can be copied or stored through the formatter; every member type here must stay
    /// serializable as well. Value holds the displayed text, RawValue the unmodified text and
    /// EditValue the text being edited, so Modified and the two validation flags are only
    /// meaningful against those three.
    /// </summary>
    [Serializable]
    public class SettingParamControlInfo
	{
        /// <summary>
        /// Get or sets the Control id
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Get or sets the Parameter code
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Get or sets the value contained within the control.
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Get or sets the edit value
        /// </summary>
        public string EditValue { get; set; }

        /// <summary>
        /// Get or sets the un-modified control value.
        /// </summary>
        public string RawValue { get; set; }

        /// <summary>
        /// Get or sets Unit
        /// </summary>
        public string Unit { get; set; }

        /// <summary>
        /// Get or sets a value indicating whether it is modified or not.
        /// </summary>
        public bool Modified { get; set; }

        /// <summary>
        /// Get or sets the Value control type
        /// </summary>
        public ValueControlType ValueControlType { get; set; }

        /// <summary>
        /// Get or sets a value indicating whether the control is enabled or not.
        /// </summary>
        public bool ValueControlEnabled { get; set; }

        /// <summary>
        /// Get or sets the list of enum items.
        /// </summary>
        public Collection<string> EnumItems { get; set; }

        /// <summary>
        /// Get or sets the validation status.
        /// </summary>
        public bool ControlNotValidated { get; set; }

        /// <summary>
        /// Get or sets the safety validation status.
        /// </summary>
        public bool SafetyValidated { get; set; }
    }
}
