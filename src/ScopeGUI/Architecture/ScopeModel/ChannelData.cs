using System.Collections.Generic;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Parameters;
using ScopeCommon;

namespace ScopeGUI.Architecture.ScopeModel
{
    /// <summary>
    /// The link between one scope channel and its traces (a parameter of the
    /// "ScopeTraceChannelLinks" configuration): slot 1 is the trace being acquired, slots 2 to 4
    /// keep the previous acquisitions when keep-trace is on. The slot numbers and the trace ids are
    /// written to the link's "ActiveTrace" and "Trace1".."Trace4" attributes, which the acquisition
    /// services read.
    /// </summary>
    public class ChannelData
    {
        public const int MaxTraces = 4;

        private readonly IParameter linkParameter;
        private readonly List<TraceData> traces = new List<TraceData>(new TraceData[MaxTraces]);
        private int activeTrace;

        public ChannelData(IParameter linkParameter)
        {
            this.linkParameter = linkParameter;
            this.Id = linkParameter != null ? linkParameter.Id : string.Empty;
        }

        public string Id { get; private set; }

        /// <summary>
        /// Parameter recorded by the channel, null when the channel is not used.
        /// </summary>
        public ChannelParameterInfo ChannelParamInfo { get; set; }

        /// <summary>
        /// Slot (1..4) of the trace being acquired, 0 when the channel is not linked.
        /// </summary>
        public int ActiveTrace
        {
            get
            {
                return this.activeTrace;
            }
            set
            {
                this.activeTrace = value;
                this.Write("ActiveTrace", value);
            }
        }

        /// <summary>
        /// The four trace slots; an unused slot is null.
        /// </summary>
        public List<TraceData> Traces
        {
            get { return this.traces; }
        }

        /// <summary>
        /// Trace of the active slot, or null.
        /// </summary>
        public TraceData ActiveTraceData
        {
            get
            {
                return this.activeTrace >= 1 && this.activeTrace <= MaxTraces ? this.traces[this.activeTrace - 1] : null;
            }
        }

        /// <summary>
        /// Puts a trace into a slot (1..4) with the channel's parameter description.
        /// </summary>
        public void AddTraceData(int slot, TraceData traceData, IScopeConfiguration scopeConfiguration)
        {
            this.AddTraceData(slot, this.ChannelParamInfo, traceData, scopeConfiguration);
        }

        /// <summary>
        /// Sets the channel's parameter and puts a trace into a slot (1..4); a null trace (pool
        /// exhausted) empties the slot.
        /// </summary>
        public void AddTraceData(int slot, ChannelParameterInfo parameterInfo, TraceData traceData, IScopeConfiguration scopeConfiguration)
        {
            if (slot < 1 || slot > MaxTraces)
            {
                return;
            }

            this.ChannelParamInfo = parameterInfo;
            this.traces[slot - 1] = traceData;
            if (traceData != null)
            {
                if (parameterInfo != null)
                {
                    traceData.ParameterDeviceName = parameterInfo.DeviceName;
                    traceData.ParameterPath = parameterInfo.Path;
                    traceData.ParameterId = parameterInfo.Id;
                    traceData.Name = parameterInfo.Code;
                }

                if (scopeConfiguration != null)
                {
                    traceData.TraceDisplayType = scopeConfiguration.ActiveDisplayType == TraceDisplayType.None ? TraceDisplayType.Time : scopeConfiguration.ActiveDisplayType;
                }
            }

            this.Write("Trace" + slot, traceData != null ? traceData.Id : string.Empty);
        }

        /// <summary>
        /// Frees the keep-trace slots 2 to 4 (their traces become free slots of the pool).
        /// </summary>
        public void RemoveKeepTraceData()
        {
            for (int slot = 2; slot <= MaxTraces; slot++)
            {
                TraceData trace = this.traces[slot - 1];
                if (trace != null)
                {
                    trace.ClearDataPoints();
                    trace.Type = TraceType.Inactive;
                    trace.ImportedTraceId = string.Empty;
                }

                this.traces[slot - 1] = null;
                this.Write("Trace" + slot, string.Empty);
            }

            if (this.activeTrace > 1)
            {
                this.ActiveTrace = 1;
            }
        }

        private void Write(string attributeId, object value)
        {
            IAttribute attribute = this.linkParameter != null ? this.linkParameter.GetAttribute(attributeId) : null;
            if (attribute != null)
            {
                attribute.ChangeFromString(this, System.Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture), true);
            }
        }
    }
}
