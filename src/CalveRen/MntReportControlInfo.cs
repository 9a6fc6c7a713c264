/*
 * Extends SketchviewControlInfo with a flag marking a control as mandatory and an optional value
 * paired with its ValueControlType. All are settable auto-properties whose backing fields binary
 * serialization copies.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using CommonDtmShared.Common;

namespace CalveRen
{
    /// <summary>
    /// Sketchview control class
    /// </summary>
    [Serializable]
    public class MntReportControlInfo : SketchviewControlInfo
    {
        /// <summary>
        /// Mandatory Enter Controls
        /// </summary>
        public bool Mandatory
        {
            get;
            set;
        }

        /// <summary>
        /// Optional Value control type
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "Value need to be transfered by interface. Value can be as much complex need")]
        public ValueControlType OptValueControlType
        {
            get;
            set;
        }

        /// <summary>
        /// Optional value
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "Value need to be transfered by interface. Value can be as much complex need")]
        public Object OptValue
        {
            // Typed as Object, so it can hold any value. Under binary serialization, a runtime
            // value whose type is not serializable makes serialization throw.
            get;
            set;
        }
    }
}
