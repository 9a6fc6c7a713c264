using System;
using System.Collections.Generic;

namespace ScopeGUI.Architecture.ScopeModel
{
    /// <summary>
    /// New points of a trace.
    /// </summary>
    public class TraceDataUpdateEventArgs : EventArgs
    {
        public TraceDataUpdateEventArgs(string traceId, Dictionary<double, double> data)
        {
            this.TraceId = traceId;
            this.Data = data;
        }

        public string TraceId { get; private set; }

        public Dictionary<double, double> Data { get; private set; }
    }

    /// <summary>
    /// A trace slot was taken away from its trace (its id).
    /// </summary>
    public class TraceRemovedEventArgs : EventArgs
    {
        public TraceRemovedEventArgs(string traceId)
        {
            this.TraceId = traceId;
        }

        public string TraceId { get; private set; }
    }

    /// <summary>
    /// The unit of a parameter changed.
    /// </summary>
    public class UnitChangedEventArgs : EventArgs
    {
        public UnitChangedEventArgs(string deviceName, string path, string unit)
        {
            this.DeviceName = deviceName;
            this.Path = path;
            this.Unit = unit;
        }

        public string DeviceName { get; private set; }

        public string Path { get; private set; }

        public string Unit { get; private set; }
    }

    /// <summary>
    /// Keep-trace was switched on or off for a channel.
    /// </summary>
    public class KeepTraceChangedEventArgs : EventArgs
    {
        public KeepTraceChangedEventArgs(ChannelData channelInfoData, bool keepTraceActive)
        {
            this.ChannelInfoData = channelInfoData;
            this.KeepTraceActive = keepTraceActive;
        }

        public ChannelData ChannelInfoData { get; private set; }

        public bool KeepTraceActive { get; private set; }
    }

    /// <summary>
    /// A captured parameter got a new value.
    /// </summary>
    public class CaptureDataValueChangeEventArgs : EventArgs
    {
        public CaptureDataValueChangeEventArgs(string deviceName, string parameterPath, string captureValue)
        {
            this.DeviceName = deviceName;
            this.ParameterPath = parameterPath;
            this.CaptureValue = captureValue;
        }

        public string DeviceName { get; private set; }

        public string ParameterPath { get; private set; }

        public string CaptureValue { get; private set; }
    }
}
