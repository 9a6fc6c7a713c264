/*
 * Serializable description of one sketchview control: its identifiers and label, the kind of value
 * control with optional enum items, the current value with its bounds, and state flags.
 */
namespace CommonDtmShared.Common
{
    using System;
    using System.Collections.ObjectModel;

    [Serializable]
    public class SketchviewControlInfo
    {
        public string Id { get; set; }
        public string ParameterCode { get; set; }
        public string LongLabel { get; set; }

        public ValueControlType ValueControlType { get; set; }
        public Collection<string> EnumItems { get; set; }

        public bool ValueControlEnabled { get; set; }

        /// <summary>
        /// Value, MinValue and MaxValue are untyped, so readers must cast them to the type the
        /// control uses.
        /// </summary>
        public object Value { get; set; }

        public object MinValue { get; set; }
        public object MaxValue { get; set; }
        public bool ModifiedFs { get; set; }
        public bool ModifiedCv { get; set; }
        public bool IsDirectMode { get; set; }
        public bool SafetyValidated { get; set; }

        public object IPAddressInfo { get; set; }
    }
}
