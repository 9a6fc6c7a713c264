/*
 * Connects a scope panel's widgets to a backend through request and event messages. Outgoing get,
 * set and perform-action requests carry the inherited panelId and go through the base class's
 * SendRequestsSync; each returns a field from the first response when that response has the
 * expected type, and null otherwise. SendSetInfoRequestAsync hands a set request to
 * SendRequestAsync and does not wait for a reply. Incoming messages reach SetEventInfoIdValue only
 * as EventInfo messages passed through SetMessagesFromExternal. SetEventInfoIdValue moves each
 * (InfoId, Value) pair onto the panel's UI thread and routes it by id to the widgets of the shared
 * scopePanel container.
 */
using System;
using UIMessagesLibrary.UISpecificMessages;
using KernelInterfaces.Techno;
using GUILibraryInterfaces.UIPresenter;
using GUILibraryInterfaces.BaseClassContainer;

namespace ScopePanel
{
    public class ScopePresenter : HMIPresenter
    {
        /// <summary>
        /// The panel container, cast once in the constructor and shared by every event dispatch; if
        /// the container is not a ScopePanelContainer the cast yields null, and the first event
        /// then fails when SetEventInfoIdValue reads InvokeRequired.
        /// </summary>
        private readonly ScopePanelContainer scopePanel;
        public ScopePresenter(string id, PanelContainer panelContainer) : base(id, panelContainer)
        {
            scopePanel = panelContainer as ScopePanelContainer;
        }

        /// <summary>
        /// Responses to asynchronous requests are not processed here, so callers of
        /// SendSetInfoRequestAsync never receive a result through this class.
        /// </summary>
        protected override void NotifyAsyncRequestFinish(UiResponseMessage[] responseMessages)
        {
        }

        /// <summary>
        /// Messages are handled in array order, and any message that is not an EventInfo is skipped
        /// without notice; a null array throws before any message is handled.
        /// </summary>
        public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
        {
            for (int i = 0; i < eventMessages.Length; i++)
            {
                if (eventMessages[i] is EventInfo)
                {
                    EventInfo eventInfo = (EventInfo)eventMessages[i];
                    // SetEventInfoIdValue may only queue the work for the UI thread, so some
                    // updates can still be pending when this loop finishes.
                    SetEventInfoIdValue(eventInfo.InfoId, eventInfo.Value);
                    continue;
                }
            }
        }

        /// <summary>
        /// Blocks until the synchronous send returns, then reads only the first response. A null
        /// result can mean no response, an empty response array, a first response of another type,
        /// or a Value that really is null, and callers cannot tell these cases apart.
        /// </summary>
        public object SendGetInfoRequest(string infoId)
        {
            GetInfoRqst rqst = new GetInfoRqst(panelId);
            rqst.InfoId = infoId;
            UiResponseMessage[] messages = base.SendRequestsSync(rqst);
            // Guards against a null or empty response array before the first element is indexed.
            if (messages != null && messages.Length > 0)
            {
                if (messages[0] is GetInfoRsp)
                {
                    GetInfoRsp rsp = (GetInfoRsp)messages[0];
                    return rsp.Value;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the Success field of a SetInfoRsp as a plain object, or null when no usable
        /// response comes back, so callers must cast the result and also check it for null.
        /// </summary>
        public object SendSetInfoRequest(string infoId, object arguments)
        {
            SetInfoRqst rqst = new SetInfoRqst(panelId);
            rqst.InfoId = infoId;
            rqst.Value = arguments;
            UiResponseMessage[] messages = base.SendRequestsSync(rqst);
            if (messages != null && messages.Length > 0)
            {
                if (messages[0] is SetInfoRsp)
                {
                    SetInfoRsp rsp = (SetInfoRsp)messages[0];
                    return rsp.Success;
                }
            }
            return null;
        }

        /// <summary>
        /// Fire-and-forget version of SendSetInfoRequest: it builds the same request but returns at
        /// once and gives back no success flag.
        /// </summary>
        public void SendSetInfoRequestAsync(string infoId, object arguments)
        {
            SetInfoRqst rqst = new SetInfoRqst(panelId);
            rqst.InfoId = infoId;
            rqst.Value = arguments;
            SendRequestAsync(rqst);
        }

        /// <summary>
        /// Convenience overload for actions that take no input; it forwards null as the arguments.
        /// </summary>
        public object SendPerformActionRequest(string actionId)
        {
            return SendPerformActionRequest(actionId, null);
        }

        /// <summary>
        /// Only a first response of type PerformActionRspExt yields a result; any other response
        /// type, or no response at all, gives null.
        /// </summary>
        public object SendPerformActionRequest(string actionId, object arguments)
        {
            PerformActionRqst rqst = new PerformActionRqst(panelId);
            rqst.ActionId = actionId;
            rqst.Arguments = arguments;
            UiResponseMessage[] messages = base.SendRequestsSync(rqst);
            if (messages != null && messages.Length > 0)
            {
                if (messages[0] is PerformActionRspExt)
                {
                    PerformActionRspExt rsp = (PerformActionRspExt)messages[0];
                    return rsp.Result;
                }
            }
            return null;
        }

        /// <summary>
        /// Applies one backend event to the UI. Off the UI thread, InvokeRequired is true, and
        /// BeginInvoke posts a re-call of this same method with the same arguments to the panel's
        /// thread and returns without waiting. The second pass then sees InvokeRequired false and
        /// reaches the switch, so widget code runs only on the UI thread.
        /// </summary>
        private void SetEventInfoIdValue(string infoId, object newValue)
        {
            if (scopePanel.InvokeRequired)
            {
                scopePanel.BeginInvoke((System.Windows.Forms.MethodInvoker)(() => { SetEventInfoIdValue(infoId, newValue); }));
                return;
            }

            // Ids are matched exactly and case-sensitively. An unknown id matches no case and does
            // nothing, since the switch has no default branch. Most cases test the runtime type of
            // newValue first and drop the event silently on a mismatch.
            switch (infoId)
            {
                case "AddTraceComment":
                    scopePanel.AddTraceComment();
                    break;
                case "UnSelectChannels":
                    scopePanel.ChannelWidget.UnSelectChannels();
                    break;
                case "AutoScaleApplied":
                    scopePanel.ChannelWidget.SetAllChannelsAutoScale();
                    break;
                case "SelectTrace":
                    // The as cast passes null to SelectTrace when newValue is not a
                    // TraceControlInfo, instead of skipping the event.
                    scopePanel.ChannelWidget.SelectTrace(newValue as ScopeCommon.TraceControlInfo);
                    break;
                case "SetTraceSamplingWindow":
                    {
                        // newValue must be an object array of exactly two boxed doubles, for
                        // example new object[] { 0.0, 10.0 }. An array holding the ints 0 and 10
                        // fails the is double tests and is ignored.
                        object[] parameters = newValue as object[];
                        if (parameters?.Length == 2 && parameters[0] is double && parameters[1] is double)
                            scopePanel.TraceWidget.SetTraceSamplingWindow((double)parameters[0], (double)parameters[1]);
                        break;
                    }
                case "SetTraceSampling":
                    // Only a boxed double gets through; a boxed int such as 5 is ignored rather
                    // than converted.
                    if (newValue is double)
                        scopePanel.TraceWidget.SetTraceSampling((double)newValue);
                    break;
                case "ChangeTraceSelection":
                    {
                        if (!(newValue is ScopeCommon.TraceControlInfo channelInfo))
                            break;

                        scopePanel.TraceWidget.ChangeTraceSelection(channelInfo.ChannelId, channelInfo.Selected);
                        break;
                    }
                case "ChangeTraceColor":
                    {
                        if (!(newValue is ScopeCommon.TraceControlInfo trace))
                            break;

                        scopePanel.TraceWidget.ChangeTraceColor(trace.ChannelId, trace.Color);
                        break;
                    }
                case "InvertYAxis":
                    {
                        if (!(newValue is ScopeCommon.TraceControlInfo trace))
                            break;

                        scopePanel.TraceWidget.InvertYAxis(trace.ChannelId, trace.YAxisInverted);
                        break;
                    }
                case "ApplyScaling":
                    {
                        // The expected payload is a two-element array holding a TraceControlInfo
                        // and then the y offset as a string; any other shape is ignored.
                        if (!(newValue is object[] args) || args.Length != 2)
                            break;

                        if (!(args[0] is ScopeCommon.TraceControlInfo trace) || !(args[1] is string yOffset))
                            break;

                        scopePanel.TraceWidget.ApplyScaling(trace.ChannelId, trace.ChannelScalingInfo, yOffset);
                        break;
                    }
                case "ShowTrace":
                    {
                        if (!(newValue is ScopeCommon.TraceControlInfo trace))
                            break;
                        scopePanel.TraceWidget.ShowTrace(trace.ChannelId, trace.Enabled);
                        break;
                    }
                case "ProcessKeepTrace":
                    {
                        // args[0] is cast to bool without a type check, so a non-bool first
                        // element throws InvalidCastException, and a false value skips the call.
                        // args[1] becomes null when it is not an IList of TraceControlInfo.
                        if (!(newValue is object[] args) || args.Length != 2 || !(bool)args[0])
                            break;

                        scopePanel.TraceWidget.ManageKeepTrace(args[1] as System.Collections.Generic.IList<ScopeCommon.TraceControlInfo>);
                        break;
                    }
                // The sampling widget is switched to display mode true before trace acquisition is
                // prepared, which sets that order for the two widgets.
                case "PrepareToExecute":
                    scopePanel.SamplingWidget.ChangeDisplayMode(true);
                    scopePanel.TraceWidget.PrepareScopeDataAcquisition();
                    break;
                case "UpdateFastScopeDuration":
                    // The payload is unboxed without a check: a value other than a boxed double
                    // throws InvalidCastException, and null throws NullReferenceException.
                    double traceLength = (double)newValue;
                    scopePanel.SamplingWidget.UpdateFastScopeDuration(traceLength);
                    break;
                case "AddChannel":
                    {
                        if (!(newValue is ScopeCommon.TraceControlInfo newChannel))
                            break;
                        scopePanel.TraceWidget.AddChannel(newChannel);
                        break;
                    }
                case "AddChannelTrace":
                    {
                        if (!(newValue is ScopeCommon.TraceControlInfo newChannel))
                            break;
                        scopePanel.TraceWidget.AddChannelTrace(newChannel);
                        break;
                    }
                case "RemoveChannel":
                    {
                        // The channel to remove can be given either by its string id or as a
                        // TraceControlInfo; any other payload removes nothing.
                        if (newValue is string)
                            scopePanel.TraceWidget.RemoveChannel(newValue as string);
                        else if (newValue is ScopeCommon.TraceControlInfo)
                            scopePanel.TraceWidget.RemoveChannel(newValue as ScopeCommon.TraceControlInfo);
                        break;
                    }
                case "RemoveTrace":
                    {
                        if (!(newValue is string traceId))
                            break;
                        scopePanel.TraceWidget.RemoveTrace(traceId);
                        break;
                    }
                case "RemoveChannelTrace":
                    {
                        // Takes the same two RemoveChannel paths as the RemoveChannel case, so
                        // both ids behave the same way.
                        if (newValue is string)
                            scopePanel.TraceWidget.RemoveChannel(newValue as string);
                        else if (newValue is ScopeCommon.TraceControlInfo)
                            scopePanel.TraceWidget.RemoveChannel(newValue as ScopeCommon.TraceControlInfo);
                        break;
                    }
                case "ResetTraceAge":
                    {
                        if (!(newValue is string channelId))
                            break;
                        scopePanel.TraceWidget.ResetTraceAge(channelId);
                        break;
                    }
                case "FirstRun":
                    if (!(newValue is bool))
                        break;
                    scopePanel.TraceWidget.FirstRun = (bool)newValue;
                    break;
                case "ChangeDisplayMode":
                    if (!(newValue is bool))
                        break;
                    scopePanel.SamplingWidget.ChangeDisplayMode((bool)newValue);
                    break;
                case "AcquisitionStatus":
                    if (!(newValue is string))
                        break;
                    scopePanel.TraceWidget.AcquisitionStatus = (string)newValue;
                    break;
                case "RecordingTime":
                    // Only a boxed int is accepted; a long or double recording time is ignored.
                    if (!(newValue is int))
                        break;
                    scopePanel.TraceWidget.RemainingRecordingTime = (int)newValue;
                    break;
                case "ScopeConfigureEnable":
                    if (!(newValue is bool))
                        break;
                    scopePanel.ScopeConfigureEnable = (bool)newValue;
                    break;
                case "StopEnable":
                    if (!(newValue is bool))
                        break;
                    scopePanel.TraceWidget.StopEnable = (bool)newValue;
                    break;
                case "StartEnable":
                    if (!(newValue is bool))
                        break;
                    scopePanel.TraceWidget.StartEnable = (bool)newValue;
                    break;
                case "ForceTriggerStartEnable":
                    if (!(newValue is bool))
                        break;
                    scopePanel.TraceWidget.ForceTriggerStartEnable = (bool)newValue;
                    break;
                case "UpdateTrace":
                    {
                        if (!(newValue is ScopeCommon.TraceControlInfo traceInfo))
                            break;
                        scopePanel.TraceWidget.UpdateTrace(traceInfo.TraceId, traceInfo.Data);
                        break;
                    }
                case "UpdateTraceData":
                    {
                        if (!(newValue is ScopeCommon.TraceControlInfo traceInfo))
                            break;
                        scopePanel.TraceWidget.UpdateTraceData(traceInfo.TraceId, traceInfo.Data);
                        break;
                    }
                case "AutoScale":
                    scopePanel.TraceWidget.AutoScale();
                    break;
                case "ClearDataPoints":
                    // A string payload clears only the points for that key; null or any other
                    // value clears all data points.
                    if (newValue is string key)
                        scopePanel.TraceWidget.ClearDataPoints(key);
                    else
                        scopePanel.TraceWidget.ClearDataPoints();
                    break;
                case "ClearTraceHMI":
                    scopePanel.ClearTraceHMI();
                    break;
                case "SetScopeType":
                    if (!(newValue is ScopeCommon.ScopeType))
                        break;
                    scopePanel.TraceWidget.ScopeType = (ScopeCommon.ScopeType)newValue;
                    break;
                case "SetTraceDisplayType":
                    if (!(newValue is ScopeCommon.TraceDisplayType))
                        break;
                    scopePanel.TraceWidget.SetTraceDisplayType((ScopeCommon.TraceDisplayType)newValue);
                    break;
                case "ScopeStateCurrent":
                    // Cast without a type check, so a payload that is not a ScopeStates value
                    // throws InvalidCastException.
                    scopePanel.ScopesStatusManagement = (ScopeCommon.ScopeStates)newValue;
                    break;
                case "ToggleWidget":
                    if (!(newValue is ScopeCommon.WidgetState))
                        break;
                    // WidgetState supplies both which widget to toggle (Type) and whether to show
                    // it (Visible).
                    ScopeCommon.WidgetState state = (ScopeCommon.WidgetState)newValue;
                    scopePanel.ToggleWidget(state.Type, state.Visible);
                    break;
                case "SaveTraceImage":
                    if (!(newValue is ScopeCommon.TraceImage))
                        break;
                    ScopeCommon.TraceImage traceImage = (ScopeCommon.TraceImage)newValue;
                    // The file path and image format both come from the TraceImage payload and are
                    // passed on unchanged to the trace widget.
                    scopePanel.TraceWidget.CopyTraceImage(traceImage.FilePath, traceImage.ImageFormat);
                    break;
                case "CopyTraceImageToClipboard":
                    scopePanel.TraceWidget.CopyTraceImageToClipboard();
                    break;
                case "ScopeTypeChanged":
                    if (!(newValue is ScopeCommon.ScopeType))
                        break;
                    ScopeCommon.ScopeType newScopeType = (ScopeCommon.ScopeType)newValue;
                    scopePanel.ScopeTypeChanged(newScopeType);
                    break;
                case "ScopeTypeSelection":
                    if (!(newValue is ScopeCommon.ScopeType))
                        break;
                    ScopeCommon.ScopeType scopeType = (ScopeCommon.ScopeType)newValue;
                    scopePanel.ScopeTypeSelection(scopeType);
                    break;
                case "ReloadData":
                    scopePanel.ReloadData();
                    break;
                case "ShowPerformanceCursor":
                    // The raw payload is forwarded unchecked here and in ShowLegend, so the trace
                    // widget must handle any value type it may receive.
                    scopePanel.TraceWidget.AddCustomCursor(newValue);
                    break;
                case "ShowLegend":
                    scopePanel.TraceWidget.ShowLegend(newValue);
                    break;
                case "GroupYAxis":
                    // This case, EnableKeepTrace and SamplingRateChanged unbox without checking
                    // the type, so a wrong or null payload throws instead of being ignored.
                    scopePanel.TraceWidget.GroupYAxis((bool)newValue);
                    break;
                case "EnableKeepTrace":
                    scopePanel.TraceWidget.KeepTrace = (bool)newValue;
                    break;
                case "SamplingRateChanged":
                    scopePanel.TriggerWidget.UpdateSamplingRate((double)newValue);
                    break;
                case "UpdateChannelOnKeepTraceChange":
                    {
                        // Expects a two-element array of a string id followed by a bool; every
                        // element is type-checked before use.
                        if (!(newValue is object[] args) || args.Length != 2 || !(args[0] is string) || !(args[1] is bool))
                            break;

                        scopePanel.TraceWidget.UpdateChannelOnKeepTraceChange(args[0] as string, (bool)args[1]);
                        break;
                    }
                case "ParameterUnitChanged":
                    {
                        if (!(newValue is ScopeCommon.TraceControlInfo parameterInfo))
                            break;

                        scopePanel.TraceWidget.OnParameterUnitChanged(parameterInfo);
                        break;
                    }
                case "SetControlValue":
                    {
                        // Settings payloads must be SettingParamControlInfo; the same check guards
                        // SetControlModifiedState below.
                        if (!(newValue is ScopeCommon.SettingParamControlInfo settingParamControlInfo))
                            break;
                        scopePanel.SettingsWidget.SetControlValue(settingParamControlInfo);
                        break;
                    }
                case "SetControlModifiedState":
                    {
                        if (!(newValue is ScopeCommon.SettingParamControlInfo paramControlInfo))
                            break;
                        scopePanel.SettingsWidget.SetControlModifiedState(paramControlInfo);
                        break;
                    }
                case "SetCaptureValue":
                    // The capture value is forwarded unchecked, and the capture widget interprets
                    // it.
                    scopePanel.CaptureDataWidget.SetCaptureValue(newValue);
                    break;
            }
        }
    }
}
