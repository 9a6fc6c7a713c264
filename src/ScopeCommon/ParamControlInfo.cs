using System;
using System.Drawing;

namespace ScopeCommon
{
    /// <summary>
    /// Info describing common control for all device-model
    /// This will be used to build the control items in its Panel, which 
    /// will be included in the ControlPanel.
    /// </summary>
    [Serializable]
    public class ParamControlInfo
    {
        /// <summary>
        /// [R] The owner device name. We can add some image to indicate which device 
        /// this control belongs to
        /// </summary>
        public string DeviceName { get; set; }

        /// <summary>
        /// [R] Path to value in the device-mode.
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// The label that is shown on the left of value control. This is actually parameter name
        /// in XML file. We use code name so that it helps us to localize this.
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// [R] Related to XML info. We might use this to show something like "Trigger Level" or 
        /// "Trig Lvl" instead of using code name
        /// </summary>
        public string LongLabel { get; set; }

        /// <summary>
        /// Current value. Now we just keep it as a string because electronic department
        /// said these values are shown with units. So we don't need to convert it to a value 
        /// plus unit. We just need to parse this numeric text based on the unit if we need it
        /// For example, the value might be "3 Vp", "30 mV", or "41 mDbm", etc
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// This is the raw value we need when sending back to device model if the value is an Enum Value Cached
        /// </summary>
        public string RawValue { get; set; }

        /// <summary>
        /// Tooltip description. This should be related to XML
        /// </summary>
        public string Tooltip { get; set; }

        /// <summary>
        /// [R] The unit of vertical axis. We have this in ScopeConfig too
        /// </summary>
        public string Unit { get; set; }

        /// <summary>
        /// This is for when user has changed the value but the change is just kept in the UI
        /// and not submitted back to the device-mode if the "Start" have been pressed. We want to
        /// show the value is in edit mode. We use this to change the color of label or background color.
        /// </summary>
        public bool Modified { get; set; }
    }

    /// <summary>
    /// This represent the Channel info. For the Channel, we also need to represent the color of
    /// the trace line on the UI, the "Enabled" checkbox
    /// </summary>
    [Serializable]
    public class ChannelParamControlInfo : ParamControlInfo
    {
        /// <summary>
        /// The color of the Trace Line in UI.
        /// </summary>
        public System.Drawing.Color Color { get; set; }

        /// <summary>
        /// This is a flag which indicates whether this channel's checkbox is checked or not.
        /// </summary>
        public bool Enabled { get; set; }

        public bool YAxisInverted { get; set; }
    }
}
