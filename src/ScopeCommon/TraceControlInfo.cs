using System;
using System.Collections.Generic;

namespace ScopeCommon
{
    /// <summary>
    /// Carries one trace for display. Data maps x to y, so duplicate x values cannot be held.
    /// </summary>
    [Serializable]
    public class TraceControlInfo : ParamControlInfo
    {
        /// <summary>
        /// [R] Specify an unique string for this. Since this might be displayed in the
        /// Comment container. We might need to restrict some special character which
        /// is not allowed for the html2docx converter
        /// </summary>
        public string TraceId { get; set; }

        /// <summary>
        /// Specify whether this trace is the last captured or not
        /// </summary>
        public bool Selected { get; set; }
        /// <summary>
        /// This is separate from Selected, which marks the last captured trace.
        /// </summary>
        public bool Enabled { get; set; }
        public string Comments { get; set; }

        /// <summary>
        /// [R] Specify which channel this trace belongs to. We need this to
        /// reset the frequency axis parameters (min, max values)
        /// </summary>
        public string ChannelId { get; set; }

        /// <summary>
        /// [R] This is just the color of the channel this trace belong to
        /// </summary>
        public System.Drawing.Color Color { get; set; }

        /// <summary>
        /// [R] Specify the text which will be shown in the list
        /// </summary>
        public string DisplayText { get; set; }

        /// <summary>
        /// [R] Specify the label of the horizontal axis. 
        /// </summary>
        public string AxisLabelX { get; set; }
        
        /// <summary>
        /// [R] Specify the label of the Vertical axis.
        /// </summary>
        public string AxisLabelY { get; set; }

        /// <summary>
        /// The type of TraceData
        /// </summary>
        public TraceType Type { get; set; }

        /// <summary>
        /// [R] Specify TraceData
        /// </summary>
        public Dictionary<double, double> Data { get; set; }

        /// <summary>
        /// Current active captured data
        /// </summary>
        public int OldActioveTrace { get; set; }

        /// <summary>
        /// Active captured data
        /// </summary>
        public int ActiveTrace { get; set; }

        /// <summary>
        /// The four ids and Age are plain storage with no link enforced to TraceId.
        /// </summary>
        public string TraceId1 { get; set; }
        public string TraceId2 { get; set; }
        public string TraceId3 { get; set; }
        public string TraceId4 { get; set; }
        public int Age { get; set; }

        public bool YAxisInverted { get; set; }

        public ChannelScalingInfo ChannelScalingInfo { get; set; }
    }
}
