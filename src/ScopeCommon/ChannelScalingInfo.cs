using System;

namespace ScopeCommon
{
    /// <summary>
    /// How the Y axis of a channel is scaled.
    /// </summary>
    [Serializable]
    public enum ScalingType
    {
        Auto,
        Manual,
        AutoScale = Auto,
        User = Manual
    }

    /// <summary>
    /// Where the zero of a manually scaled Y axis sits.
    /// </summary>
    [Serializable]
    public enum ZeroPosition
    {
        Center,
        Bottom,
        Free
    }

    /// <summary>
    /// Y scaling asked for a channel: automatic or manual with bounds, the channel whose scale is
    /// used and whether the channel is that reference channel itself.
    /// </summary>
    [Serializable]
    public class ChannelScalingInfo
    {
        public ScalingType ScalingType { get; set; }

        public ZeroPosition ZeroPosition { get; set; }

        /// <summary>
        /// Display text of the channel whose scale is applied (e.g. "Channel - 2").
        /// </summary>
        public string SelectedChannel { get; set; }

        public double MinValue { get; set; }

        public double MaxValue { get; set; }

        public ChannelParamControlInfo ChannelParamControlInfo { get; set; }

        /// <summary>
        /// True when the channel uses its own scale.
        /// </summary>
        public bool IsParentChannel { get; set; }

        /// <summary>
        /// Path of the channel whose scale is followed, when IsParentChannel is false.
        /// </summary>
        public string ParentChannelId { get; set; }
    }
}
