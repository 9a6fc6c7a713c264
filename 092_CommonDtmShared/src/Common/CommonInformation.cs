using System;

namespace CommonDtmShared.Common
{
    /// <summary>
    /// None is first and takes value 0, so it is the default for an unset field.
    /// </summary>
    public enum ParameterSet
    {
        None,
        Set1,
        Set2,
        Set3
    }

    [Serializable]
    public enum SketchviewUserControlType
    {
        /// <summary>
        /// Unassigned is value 0, the default for a new field.
        /// </summary>
        Unassigned,
        LabelUp,
        LabelDown
    }

    [Serializable]
    public enum ValueControlType
    {
        /// <summary>
        /// Unassigned is value 0, the default for a new field.
        /// </summary>
        Unassigned,
        Combobox,
        NumericUpDown,
        Radio,
        TextBox,
        DateTimePicker,
        IPAddress,
        TextBoxReadonly,
        RichTextBox
    }
}
