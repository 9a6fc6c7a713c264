/*
 * Enumerations for parameter sets and for the kinds of sketch-view and value controls. Several
 * members are aliases that share another member's numeric value, so code that compares, switches
 * on or stores these values cannot tell an alias from its target.
 */
using System;

namespace CommonDtmShared.Common
{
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
        Unassigned,
        LabelUp,
        LabelDown,

        // Spellings of the panels' designers: the default layout is Unassigned; the other kinds
        // of sketch-view control are members of their own.
        Default = Unassigned,
        /// <summary>
        /// Because aliases share a value, a switch may list only one of them per case. ToString on
        /// such a value may return either name, so saved data must not rely on the name it
        /// produces.
        /// </summary>
        Normal = Unassigned,
        FirstGeneration,
        Parameter,
        ValueControl,
        ValueProviderUserControl,
        ValueWithLabel,
        Label,
        LONGLABELCONTROLTYPE,
        VectorLabel,
        StringValueType,
        SketchTextBox,
        TextBoxControlWithFormating,
        ENUMERATION,
        SketchviewUserControlTypeCombo
    }

    [Serializable]
    public enum ValueControlType
    {
        Unassigned,
        Combobox,
        NumericUpDown,
        Radio,
        TextBox,
        DateTimePicker,
        IPAddress,
        TextBoxReadonly,
        RichTextBox,

        // Spellings of the panels' designers for the same controls.
        None = Unassigned,
        /// <summary>
        /// ComboBox and Combobox differ only in letter case; they are distinct C# identifiers with
        /// the same value.
        /// </summary>
        ComboBox = Combobox,
        COMBOBOX = Combobox,
        ComboBoxControl = Combobox,
        ComboboxControl = Combobox,
        ValueControlTypeCombo = Combobox,
        EditableComboBox = Combobox,
        Enum = Combobox,
        EnumerationUserControlDropDwn = Combobox,
        Numeric = NumericUpDown,
        NumericControl = NumericUpDown,
        NumericValueControl = NumericUpDown,
        SpinEdit = NumericUpDown,
        EditBoxwithFractionaldigit = NumericUpDown,
        RadioButton = Radio,
        RadioControl = Radio,
        TEXTBOX = TextBox,
        TextBoxEdit = TextBox,
        MaskedTextBox = TextBox,
        ValueControlTypeEditable = TextBox,
        DateTime = DateTimePicker,
        DateTimeStd = DateTimePicker,
        DateTimeControl = DateTimePicker,
        Label = TextBoxReadonly,
        LABEL = TextBoxReadonly,

        // Controls of their own.
        ComboRead,
        CurrentTime,
        ListView,
        PickListBox,
        ButtonSelectionControl
    }
}
