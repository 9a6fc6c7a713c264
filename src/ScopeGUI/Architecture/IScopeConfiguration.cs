/*
 * Declares the scope model the controllers work against: the slow and fast scope information with
 * the active one, the trace pool and the channel-to-trace links, the acquisition object,
 * keep-trace and the trigger enumerations. Callers observe it through events for keep-trace
 * changes, trace import, trace data updates, cleared data points and trace removal. Its methods
 * free or look up traces by id, name or index, relink channels, load or reload the model, and
 * track which devices are in use. Only the contract is declared here, so ordering and failure
 * rules come from the implementation.
 */
using System;
using System.Collections.Generic;
using ParametersManager.Valorizations.Attributes.Enum;
using ScopeCommon;
using ScopeGUI.Architecture.ScopeModel;

namespace ScopeGUI.Architecture
{
    /// <summary>
    /// The scope model as the controllers use it: the slow and fast scopes, the trace pool and the
    /// channel-trace links, the acquisition state, keep-trace and the trigger enumerations.
    /// </summary>
    public interface IScopeConfiguration
    {
        event EventHandler<KeepTraceChangedEventArgs> KeepTraceChanged;

        event EventHandler TraceImported;

        event EventHandler<TraceDataUpdateEventArgs> TraceDataUpdated;

        event EventHandler TraceDataPointsCleared;

        event EventHandler<TraceRemovedEventArgs> TraceRemoved;

        ScopeInformation FastScope { get; set; }

        ScopeInformation SlowScope { get; set; }

        string DtmId { get; set; }

        string UsedDevices { get; set; }

        ScopeType ActiveScopeType { get; set; }

        /// <summary>
        /// Read-only, unlike ActiveScopeType, so callers change the active scope through
        /// ActiveScopeType.
        /// </summary>
        ScopeInformation ActiveScope { get; }

        List<TraceData> TraceDataList { get; set; }

        List<ChannelData> ChannelLinkList { get; set; }

        /// <summary>
        /// Read-only: callers work through the returned acquisition object and cannot replace it.
        /// </summary>
        ScopeAcquisition Acquisition { get; }

        bool KeepTrace { get; set; }

        TraceDisplayType ActiveDisplayType { get; set; }

        FftSettings FftSetting { get; set; }

        List<EnumDataObject> FmkTriggerViewsList { get; }

        UInt32EnumAttribute FmkTriggerConditionType { get; }

        List<EnumDataObject> FmkTriggerConditionTypeList { get; }

        List<EnumDataObject> FmkTriggerMultiConditionLinksList { get; }

        UInt32EnumAttribute FmkTriggerMultiConditionLinks { get; }

        List<EnumDataObject> FmkTriggerModeList { get; }

        UInt32EnumAttribute FmkTriggerMode { get; }

        void ReconfigureKeepTrace();

        TraceData GetFreeTrace();

        /// <summary>
        /// Reports success as a bool rather than by throwing.
        /// </summary>
        bool ImportTrace(string fileName);

        /// <summary>
        /// Besides the bool answer, hands back the linked channel through the out parameter.
        /// </summary>
        bool IsActiveTrace(string traceId, out ChannelData channelData);

        void SetFreeTraceById(string traceId);

        void SetFreeTraceByName(string traceName);

        void SetFreeTrace(int traceIndex);

        void RelinkChannels();

        void LoadModel();

        void SetTraceDataToFree();

        /// <summary>
        /// Overloaded with a parameterless form; the flag selects the kind of reload.
        /// </summary>
        void ReLoadModel(bool complete);

        void ReLoadModel();

        void UpdateTraceDataParameterSettings();

        TraceData GetTraceData(string traceId);

        void AddToUsedDevices(string deviceName);

        void RemovedFromUsedDevices(string deviceName);

        void ReInitializeChannelProperties(ScopeType scopeType);

        void IncrementNextActiveTrace();

        void ResetNextActiveTrace();
    }
}
