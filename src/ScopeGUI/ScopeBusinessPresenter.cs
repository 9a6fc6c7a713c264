/*
 * Turns the scope panel's string-keyed UI requests (get info, set info, perform action) into calls
 * on a scope controller and its channel, trigger, settings, capture-data and trace
 * sub-controllers, and answers each one with a response message. It also pushes changes back to
 * the HMI: events from the scope configuration, its acquisition object and the scope services are
 * translated into EventInfo messages sent through SendInfoToHMI. InitializePresenter must run
 * before any request, because it resolves the brick, controller, configuration and services and
 * attaches every event handler; ReleasePresenter detaches the same handlers. The firstRun flag is
 * shared state between keep-trace processing, DeleteAllTrace and SetKeepTrace.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;

using DD.FM.Architecture;
using GUILibraryInterfaces.UIPresenter;
using Kernel.Architecture;
using KernelInterfaces.Architecture;
using KernelInterfaces.Techno;
using Linker;
using ScopeCommon;
using ScopeGUI.Architecture;
using ScopeGUI.Architecture.ScopeModel;
using ScopeGUI.Controller;
using ScopeGUI.Services;
using UIMessagesLibrary.UISpecificMessages;

namespace ScopeGUI
{
    /// <summary>
    /// Receives requests from the UI layer through the FunctionalBusinessPresenter overrides. It
    /// dispatches on request type and then on a string id, and it relays scope events to the HMI as
    /// info messages identified by the same kind of string ids.
    /// </summary>
    public class ScopeBusinessPresenter : FunctionalBusinessPresenter
    {
        /// <summary>
        /// The first ScopeGUIBrick found at initialization; it supplies the controller, service
        /// manager and function manager, and its menu is refreshed when the configure-enable state
        /// or the scope state changes.
        /// </summary>
        private ScopeGUIBrick scopeGUIBrick;
        /// <summary>
        /// Scope configuration obtained from the service manager; the presenter subscribes to
        /// capture and acquisition events on it and reads acquisition flags, the active scope and
        /// keep-trace state from it.
        /// </summary>
        private IScopeConfiguration scopeConfiguration;
        /// <summary>
        /// Central controller that most request ids are forwarded to; it receives this presenter
        /// through SetBusinessPresenter during initialization.
        /// </summary>
        private ScopeController scopeController;
        /// <summary>
        /// Service manager taken from the brick; it is used to look up the configuration and scope
        /// services and to register this presenter's linker.
        /// </summary>
        private ServiceManager servicesManager;
        /// <summary>
        /// Scope services whose enable-state, prepare-to-execute and keep-trace events are relayed
        /// to the HMI.
        /// </summary>
        private IScopeServices iScopeServices;
        /// <summary>
        /// Function manager used by Initialize to read the checked state of the four scope panels
        /// and to set the enabled state of the capture-data function.
        /// </summary>
        private IFunctionsProvider functionManager;
        /// <summary>
        /// True until the first keep-trace pass after a reset. In that pass
        /// iScopeServices_ProcessKeepTrace only advances the next active trace and reports
        /// "FirstRun". DeleteAllTrace and SetKeepTrace set the flag back to true, so the next pass
        /// is again treated as the first one.
        /// </summary>
        private bool firstRun = true;

        /// <summary>
        /// Panel identifier passed to InitializePresenter; every response and event message is
        /// stamped with it.
        /// </summary>
        public string PanelId
        {
            get { return panelId; }
        }

        #region FunctionalBusinessPresenter Interface
        /// <summary>
        /// Treats the given request
        /// </summary>
        /// <param name="request">The request to treat</param>
        /// <returns>The response to the given request</returns>
        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            // Stays null when the request is none of the three handled types or when handling
            // throws, so callers must accept a null response.
            UiResponseMessage response = null;
            try
            {
                SetInfoRqst setInfoRqst;
                // The three type tests are tried in order and at most one handler runs; a request
                // of any other type falls through with no response.
                if ((setInfoRqst = request as SetInfoRqst) != null) response = SetInfoIdValue(setInfoRqst.InfoId, setInfoRqst.Value);
                else
                {
                    GetInfoRqst getInfoRqst;
                    if ((getInfoRqst = request as GetInfoRqst) != null) response = GetInfoIdValue(getInfoRqst.InfoId);
                    else
                    {
                        PerformActionRqst performActionRqst;
                        if ((performActionRqst = request as PerformActionRqst) != null) response = PerformAction(performActionRqst.ActionId, performActionRqst.Arguments);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from a handler ends here, including an InvalidCastException from
                // unboxing a value of the wrong type (for example a boxed int sent as "Duration").
                // It is only written to the debug output and the method returns null.
                Debug.WriteLine(typeof(ScopeBusinessPresenter).FullName + "::TreatCurrentRequest()::" + ex.Message);
            }

            return response;
        }

        /// <summary>
        /// The id is stored before anything else so that responses and events built from now on
        /// carry it.
        /// </summary>
        public override bool InitializePresenter(string id)
        {
            panelId = id;
            // Takes the first ScopeGUIBrick reported by the kernel and assumes at least one
            // exists; the brick's controller, service manager and function manager are all read
            // from that same instance.
            IList<ScopeGUIBrick> bricks = kernel.ElementsProvider.GetElements<ScopeGUIBrick>();
            scopeGUIBrick = bricks[0];
            servicesManager = bricks[0].ServicesManager;
            functionManager = bricks[0].FunctionManager;
            scopeConfiguration = servicesManager.GetService<IScopeConfiguration>();
            scopeController = scopeGUIBrick.Controller;
            // The controller is given this presenter before any event is attached, so it can
            // already reach the presenter when the subscriptions below start firing.
            scopeController.SetBusinessPresenter(this);
            iScopeServices = servicesManager.GetService<IScopeServices>();
            // Makes this presenter's Linker available to other components through the service
            // manager.
            servicesManager.RegisterService<ILinker>(Linker);
            // The slow and the fast scope capture objects share one handler, so capture value
            // changes from either scope reach the HMI as the same "SetCaptureValue" info.
            scopeConfiguration.SlowScope.Capture.CaptureDataValueChanged += OnCaptureCaptureDataValueChanged;
            scopeConfiguration.FastScope.Capture.CaptureDataValueChanged += OnCaptureCaptureDataValueChanged;
            scopeConfiguration.Acquisition.RemainingTimeChange += OnAcquisitionRemainingTimeChange;
            scopeConfiguration.Acquisition.RunChange += OnAcquisitionRunChange;
            scopeConfiguration.Acquisition.StartEnableChange += OnAcquisitionStartEnableChange;
            scopeConfiguration.Acquisition.StatusChange += OnAcquisitionStatusChange;
            scopeConfiguration.Acquisition.StopEnableChange += OnAcquisitionStopEnableChange;
            // Scope-service events relayed to the HMI. The list of subscriptions here must be kept
            // identical to the unsubscriptions in ReleasePresenter; an event left attached keeps a
            // reference to this presenter and keeps invoking its handlers.
            iScopeServices.ScopeConfigureEnable += iScopeServices_ScopeConfigureEnable;
            iScopeServices.ScopeForceTriggerStartEnable += iScopeServices_ScopeForceTriggerStartEnable;
            iScopeServices.ScopeStartEnable += iScopeServices_ScopeStartEnable;
            iScopeServices.ScopeStopEnable += iScopeServices_ScopeStopEnable;
            iScopeServices.PrepareToExecute += iScopeServices_PrepareToExecute;
            iScopeServices.ProcessKeepTrace += iScopeServices_ProcessKeepTrace;
            scopeConfiguration.Acquisition.ScopeStateCurrentChanged += OnAcquisitionScopeStateCurrentChanged;

            // Links are registered only for the scope that is active at this moment;
            // ReleasePresenter unregisters links on whatever scope is active when it runs.
            scopeConfiguration.ActiveScope.SettingsData.RegisterLinks();
            return true;
        }

        /// <summary>
        /// Mirrors InitializePresenter: it detaches exactly the handlers that were attached there,
        /// then unregisters the settings links.
        /// </summary>
        public override bool ReleasePresenter()
        {
            scopeConfiguration.SlowScope.Capture.CaptureDataValueChanged -= OnCaptureCaptureDataValueChanged;
            scopeConfiguration.FastScope.Capture.CaptureDataValueChanged -= OnCaptureCaptureDataValueChanged;
            scopeConfiguration.Acquisition.RemainingTimeChange -= OnAcquisitionRemainingTimeChange;
            scopeConfiguration.Acquisition.RunChange -= OnAcquisitionRunChange;
            scopeConfiguration.Acquisition.StartEnableChange -= OnAcquisitionStartEnableChange;
            scopeConfiguration.Acquisition.StatusChange -= OnAcquisitionStatusChange;
            scopeConfiguration.Acquisition.StopEnableChange -= OnAcquisitionStopEnableChange;
            iScopeServices.ScopeConfigureEnable -= iScopeServices_ScopeConfigureEnable;
            iScopeServices.ScopeForceTriggerStartEnable -= iScopeServices_ScopeForceTriggerStartEnable;
            iScopeServices.ScopeStartEnable -= iScopeServices_ScopeStartEnable;
            iScopeServices.ScopeStopEnable -= iScopeServices_ScopeStopEnable;
            iScopeServices.PrepareToExecute -= iScopeServices_PrepareToExecute;
            iScopeServices.ProcessKeepTrace -= iScopeServices_ProcessKeepTrace;
            scopeConfiguration.Acquisition.ScopeStateCurrentChanged -= OnAcquisitionScopeStateCurrentChanged;
            // This acts on ActiveScope at release time, which may be a different scope from the
            // one that was active when the links were registered.
            scopeConfiguration.ActiveScope.SettingsData.UnRegisterLinks();
            return true;
        }

        /// <summary>
        /// Only linked-data notifications whose id is a string beginning with "SETTINGS" are
        /// forwarded, and they go to the settings controller; any other id, or a non-string id, is
        /// ignored.
        /// </summary>
        public override void NotificationLinkedDataHasChanged(object objectId, object newValue)
        {
            string paramID = objectId as string;

            if (paramID != null && paramID.StartsWith("SETTINGS"))
            {
                scopeController.SettingsController.NotificationLinkedDataHasChanged(paramID, newValue);
            }
        }
        #endregion

        #region Interface Request
        /// <summary>
        /// Handles GetInfoById requests.
        /// </summary>
        /// <param name="infoId">The Id of the information requested.</param>
        /// <returns>The requested data.</returns>
        private UiResponseMessage GetInfoIdValue(string infoId)
        {
            // The response echoes the requested id. An id that matches no case returns this
            // message with Value left unassigned.
            GetInfoRsp returnMessage = new GetInfoRsp(panelId) { InfoId = infoId };

            // Most cases only read a value from the controller or the configuration. The
            // "Initialize...Groups" cases instead tell one sub-controller to initialize its
            // current group and then answer true.
            switch (infoId)
            {
                // Builds the panel start-up description (panel visibility, supported features,
                // parameter limits). As a side effect it also updates the enabled state of the
                // capture-data function.
                case "InitializeScope":
                    returnMessage.Value = Initialize();
                    break;
                case "HasTraces":
                    returnMessage.Value = scopeController.HasTrace;
                    break;
                case "SamplingData":
                    returnMessage.Value = GetSamplingData();
                    break;
                case "Duration":
                    returnMessage.Value = scopeController.ChannelController.GetSamplingDuration();
                    break;
                case "Rate":
                    returnMessage.Value = scopeController.ChannelController.GetSamplingRate();
                    break;
                case "PresetRate":
                    returnMessage.Value = scopeController.ChannelController.PresetRate;
                    break;
                case "CurrentChannelParameters":
                    returnMessage.Value = scopeController.GetCurrentChannelParameters();
                    break;
                case "GetChannelParameterList":
                    returnMessage.Value = scopeController.ChannelController.GetParameterList();
                    break;
                case "TriggerConfigData":
                    returnMessage.Value = scopeController.TriggerController.GetTriggerConfigData();
                    break;
                case "GetTriggerParameterList":
                    returnMessage.Value = scopeController.TriggerController.GetParameterList();
                    break;
                case "GetSelectedTriggerParameters":
                    returnMessage.Value = scopeController.TriggerController.GetSelectedParameters();
                    break;
                case "GetSelectedTriggerParametersCount":
                    returnMessage.Value = scopeController.TriggerController.GetSelectedParametersCount();
                    break;
                case "GetTriggerMode":
                    returnMessage.Value = scopeController.TriggerController.GetTriggerMode();
                    break;
                case "GetTriggerDelay":
                    returnMessage.Value = scopeController.TriggerController.GetTriggerDelay();
                    break;
                case "GetTriggerFilter":
                    returnMessage.Value = scopeController.TriggerController.GetTriggerFilter();
                    break;
                case "GetStartStopDelayFilter":
                    returnMessage.Value = scopeController.TriggerController.GetStartStopDelayFilter();
                    break;
                // Returns a two-element array whose content depends on the active scope type and
                // on the trigger mode, as traced below.
                case "TriggerDelay":
                    // Slot 0 holds the delay value. Slot 1 is filled only in start/stop mode and
                    // is null otherwise.
                    object[] triggerDelay = new object[2];
                    double delay = scopeController.TriggerController.GetTriggerDelay();
                    double rate = scopeController.ChannelController.GetSamplingRate();
                    // LowScope: the delay is divided by 1,000,000 (or, in start/stop mode, the
                    // start/stop pair is passed through). Any other scope type converts the delay
                    // using the sampling rate.
                    if (scopeConfiguration.ActiveScopeType == ScopeType.LowScope)
                    {
                        // The mode is compared with a string, so this branch only
                        // matches when Mode's runtime value is itself the string "StartStop".
                        if (scopeConfiguration.ActiveScope.Triggers.ActiveTrigger.Mode.Equals("StartStop"))
                        {
                            // The start/stop result is cast to object[] and its first two elements
                            // are copied, so GetStartStopDelayFilter is expected to return an
                            // array with at least two entries here.
                            object[] startStop = scopeController.TriggerController.GetStartStopDelayFilter() as object[];
                            triggerDelay[0] = startStop[0];
                            triggerDelay[1] = startStop[1];
                            returnMessage.Value = triggerDelay;
                        }
                        else
                        {
                            // Example: a stored delay of 2,500,000 is returned as 2.5.
                            triggerDelay[0] = delay / 1000000.0;
                            triggerDelay[1] = null;
                            returnMessage.Value = triggerDelay;
                        }
                    }
                    else
                    {
                        // Example: delay 2,000,000 and rate 5,000 give sample 2.0 and sampleRate
                        // 5.0, so slot 0 is 10.0.
                        var sample = delay / 1000000.0;
                        var sampleRate = rate / 1000.0;
                        var delayInMicroSampleOverTime = sample * sampleRate;
                        triggerDelay[0] = delayInMicroSampleOverTime;
                        triggerDelay[1] = null;
                        returnMessage.Value = triggerDelay;
                    }
                    break;
                case "CurrentSettingsParameters":
                    returnMessage.Value = scopeController.GetCurrentSettingsParameters();
                    break;
                case "GetSettingsParameterList":
                    returnMessage.Value = scopeController.SettingsController.GetParameterList();
                    break;
                case "InitCaptureData":
                    // Two values in a fixed order: the maximum number of capture parameters first,
                    // then the flag telling whether capture data is supported.
                    returnMessage.Value = new object[] { scopeController.CaptureData.ScopeMaxParameters, scopeController.CaptureData.CaptureDataSupported };
                    break;
                case "CurrentCaptureParameters":
                    returnMessage.Value = scopeController.GetCurrentCaptureParameters();
                    break;
                case "GetCaptureParameterList":
                    returnMessage.Value = scopeController.CaptureDataController.GetParameterList();
                    break;
                case "Acquisition_StartEnable":
                    returnMessage.Value = scopeConfiguration.Acquisition.StartEnable;
                    break;
                case "Acquisition_StopEnable":
                    returnMessage.Value = scopeConfiguration.Acquisition.StopEnable;
                    break;
                case "Acquisition_Status":
                    returnMessage.Value = scopeConfiguration.Acquisition.Status;
                    break;
                case "ActiveScopeType":
                    returnMessage.Value = scopeConfiguration.ActiveScopeType;
                    break;
                // The four "Initialize...Groups" ids differ only in which sub-controller they
                // address; each always answers true.
                case "InitializeChannelGroups":
                    scopeController.ChannelController.InitiliazeCurrentGroup();
                    returnMessage.Value = true;
                    break;
                case "InitializeTriggerGroups":
                    scopeController.TriggerController.InitiliazeCurrentGroup();
                    returnMessage.Value = true;
                    break;
                case "InitializeCaptureGroups":
                    scopeController.CaptureDataController.InitiliazeCurrentGroup();
                    returnMessage.Value = true;
                    break;
                case "InitializeSettingsGroups":
                    scopeController.SettingsController.InitiliazeCurrentGroup();
                    returnMessage.Value = true;
                    break;
            }

            return returnMessage;
        }

        /// <summary>
        /// Handles SetInfoById requests.
        /// </summary>
        /// <param name="infoId">The Id of the information to set.</param>
        /// <param name="newValue">The new value.</param>
        /// <returns>An empty response if request is successful, else an exception.</returns>
        private UiResponseMessage SetInfoIdValue(string infoId, object newValue)
        {
            // Success starts as false and is set to true only by a case that accepts its value. An
            // unknown id, or a value whose type check fails, is returned with Success false.
            SetInfoRsp returnMessage = new SetInfoRsp(panelId) { InfoId = infoId, Success = false };

            switch (infoId)
            {
                case "MarkParameterValidatedStatusChanged":
                    // Type-checked cases ignore a value of the wrong type and report failure,
                    // without throwing.
                    if (newValue is SettingParamControlInfo)
                    {
                        scopeConfiguration.ActiveScope.SettingsData.MarkParameterValidatedStatusChanged(newValue as SettingParamControlInfo);
                        returnMessage.Success = true;
                    }
                    break;
                case "Duration":
                    // Unlike the type-checked cases, "Duration", "Rate" and "TraceDisplayMode"
                    // unbox directly. A value of any other boxed type throws, which makes
                    // TreatCurrentRequest return null instead of a failure response.
                    scopeController.ChannelController.SetSamplingDuration((double)newValue);
                    returnMessage.Success = true;
                    break;
                case "Rate":
                    // The rate is applied to the channel controller first. The same value is then
                    // announced to the HMI, so the HMI is told only after the controller has
                    // accepted it.
                    scopeController.ChannelController.SetSamplingRate((double)newValue);
                    UpdateTriggerDataInfo((double)newValue);
                    returnMessage.Success = true;
                    break;
                case "SamplingLevel":
                    scopeController.ChannelController.SetSamplingLevel(newValue as string);
                    returnMessage.Success = true;
                    break;
                case "TraceDisplayMode":
                    scopeController.ChannelController.SetTraceDisplayMode((ScopeCommon.TraceDisplayType)newValue);
                    returnMessage.Success = true;
                    break;
                case "ChannelColor":
                    if (newValue is ChannelParamControlInfo)
                    {
                        scopeController.ChannelController.SetChannelColor(newValue as ChannelParamControlInfo);
                        returnMessage.Success = true;
                    }
                    break;
                case "InvertYAxis":
                    if (newValue is ChannelParamControlInfo)
                    {
                        scopeController.ChannelController.InvertChannelYAxis(newValue as ChannelParamControlInfo);
                        returnMessage.Success = true;
                    }
                    break;
                case "ApplyScaling":
                    if (newValue is ChannelScalingInfo)
                    {
                        scopeController.ChannelController.ApplyManualScaling(newValue as ChannelScalingInfo);
                        returnMessage.Success = true;
                    }
                    break;
                case "ShowCyclicError":
                    scopeController.ChannelController.ShowCyclicError();
                    returnMessage.Success = true;
                    break;
                case "ChannelEnable":
                    if (newValue is ChannelParamControlInfo)
                    {
                        scopeController.ChannelController.SetChannelEnable(newValue as ChannelParamControlInfo);
                        returnMessage.Success = true;
                    }
                    break;
                // Only LowScope and FastScope switch scopes. Any other ScopeType value changes
                // nothing but is still answered with Success true.
                case "ScopeTypeChanged":
                    if (newValue is ScopeType)
                    {
                        ScopeType scopeType = (ScopeType)newValue;
                        if (scopeType == ScopeType.LowScope)
                        {
                            scopeController.SelectSlowScope();
                        }
                        else if (scopeType == ScopeType.FastScope)
                        {
                            scopeController.SelectFastScope();
                        }
                        returnMessage.Success = true;
                    }
                    break;
                case "Loading":
                    if (newValue is bool)
                    {
                        scopeController.SetLoadingState((bool)newValue);
                        returnMessage.Success = true;
                    }
                    break;
                case "SetFunctions":
                    if (newValue is FunctionState)
                    {
                        scopeController.SetFunctions((FunctionState)newValue);
                        returnMessage.Success = true;
                    }
                    break;
                // The mode must arrive as an EnumDataObject; a null value or a value of another
                // type leaves Success false.
                case "SetTriggerMode":
                    EnumDataObject mode = newValue as EnumDataObject;
                    if (mode != null)
                    {
                        scopeController.TriggerController.SetTriggerMode(mode);
                        returnMessage.Success = true;
                    }
                    break;
                // The delay is accepted in two shapes: a plain double, or an object[] of exactly
                // two elements holding a StartStop followed by a double.
                case "SetTriggerDelay":
                    if (newValue is double)
                    {
                        scopeController.TriggerController.SetTriggerDelay((double)newValue);
                        returnMessage.Success = true;
                    }
                    else
                    {
                        // Example: new object[] { someStartStop, 0.5 } passes every check and goes
                        // to the two-argument setter. An array of three elements, or one with the
                        // two elements swapped, is ignored.
                        var delayStartStop = newValue as object[];
                        if (delayStartStop != null && delayStartStop.Length == 2
                            && delayStartStop[0] is StartStop
                            && delayStartStop[1] is double)
                        {
                            scopeController.TriggerController.SetTriggerDelay((StartStop)delayStartStop[0], (double)delayStartStop[1]);
                        }
                    }
                    break;
                // Uses the same two value shapes as "SetTriggerDelay": a plain double, or an
                // object[] of exactly two elements holding a StartStop and then a double.
                case "SetTriggerFilter":
                    if (newValue is double)
                    {
                        scopeController.TriggerController.SetTriggerFilter((double)newValue);
                        returnMessage.Success = true;
                    }
                    else
                    {
                        var filterStartStop = newValue as object[];
                        if (filterStartStop != null && filterStartStop.Length == 2
                            && filterStartStop[0] is StartStop
                            && filterStartStop[1] is double)
                        {
                            scopeController.TriggerController.SetTriggerFilter((StartStop)filterStartStop[0], (double)filterStartStop[1]);
                        }
                    }
                    break;
                case "SetTriggerView":
                    if (newValue is TriggerType)
                    {
                        scopeController.TriggerController.SetTriggerView((TriggerType)newValue);
                        returnMessage.Success = true;
                    }
                    break;
            }
            return returnMessage;
        }

        /// <summary>
        /// Announces a new sampling rate to the HMI with the async flag set, after the "Rate"
        /// request has applied it.
        /// </summary>
        private void UpdateTriggerDataInfo(double newValue)
        {
            SendInfoToHMI("SamplingRateChanged", newValue, true);
        }

        /// <summary>
        /// Handles all perform action requests.
        /// </summary>
        /// <param name="actionId">The ID of the action to perform.</param>
        /// <param name="arguments">The arguments to use to perform the action.</param>
        /// <returns>A response message indicating whether the action was successful.</returns>
        private UiResponseMessage PerformAction(string actionId, object arguments)
        {
            // Success starts as true, and only an unknown action id sets it to false. When a
            // case's own type check rejects the argument, Success stays true and Result stays
            // unassigned, so callers must look at Result as well.
            PerformActionRspExt returnMessage = new PerformActionRspExt(panelId) { Success = true };

            // The shape of the argument selects the switch. Anything the cast turns into a
            // ParamControlInfo goes to the first switch, and everything else (null, int, string,
            // object[], lists) goes to the second. Example: "AddChannelParameter" sent with a null
            // argument reaches the second switch's default branch and reports Success false.
            ParamControlInfo param = arguments as ParamControlInfo;
            if (param != null)
            {
                switch (actionId)
                {
                    case "GetIncrementedEditModeValue":
                        returnMessage.Result = scopeConfiguration.ActiveScope.SettingsData.GetIncrementedEditModeValue(param);
                        break;
                    case "GetDecrementedEditModeValue":
                        returnMessage.Result = scopeConfiguration.ActiveScope.SettingsData.GetDecrementedEditModeValue(param);
                        break;
                    case "GetEditModeValue":
                        returnMessage.Result = scopeConfiguration.ActiveScope.SettingsData.GetEditModeValue(param);
                        break;
                    // After adding or removing a channel parameter, OnChannelParameterChanged
                    // sends the recalculated fast-scope duration to the HMI. It does so only while
                    // the fast scope is active.
                    case "AddChannelParameter":
                        returnMessage.Result = scopeController.ChannelController.AddParameter(param as ChannelParamControlInfo);
                        OnChannelParameterChanged();
                        break;
                    case "DeleteChannelParameter":
                        returnMessage.Result = scopeController.ChannelController.RemoveParameter(param as ChannelParamControlInfo);
                        OnChannelParameterChanged();
                        break;
                    case "GetChannelParameter":
                        returnMessage.Result = scopeController.ChannelController.GetParameter(param.Path, param.DeviceName);
                        break;
                    // Runs only when the argument is a TraceControlInfo. The path, device name and
                    // selected flag are taken from it.
                    case "ChangeTraceSelection":
                        TraceControlInfo traceSelection = param as TraceControlInfo;

                        if (traceSelection != null)
                        {
                            scopeController.ChannelController.ChangeTraceSelection(traceSelection.Path, traceSelection.DeviceName, traceSelection.Selected);
                            returnMessage.Result = true;
                        }
                        break;
                    case "AddComment":
                        TraceControlInfo comment = param as TraceControlInfo;

                        if (comment != null)
                        {
                            returnMessage.Result = scopeController.ChannelController.AddComment(comment);
                        }

                        break;
                    // Result is never assigned for this action, even when the call runs.
                    case "AddChannelInfoToTrace":
                        ChannelParamControlInfo channelInfoTrace = param as ChannelParamControlInfo;

                        if (channelInfoTrace != null)
                        {
                            scopeController.ChannelController.AddChannelInfoToTrace(channelInfoTrace);
                        }
                        break;
                    // Removal needs the trigger list carried by the same argument, so only a
                    // TriggerParamControlInfo is acted on.
                    case "DeleteTriggerParameter":
                        TriggerParamControlInfo triggerParam = param as TriggerParamControlInfo;
                        if (triggerParam != null)
                        {
                            returnMessage.Result = scopeController.TriggerController.RemoveParameter(triggerParam, triggerParam.TriggerList);
                        }
                        break;
                    case "UpdateTrigger":
                        TriggerParamControlInfo triggerUpdateParam = param as TriggerParamControlInfo;
                        if (triggerUpdateParam != null)
                        {
                            scopeController.TriggerController.UpdateTrigger(triggerUpdateParam, triggerUpdateParam.TriggerList);
                            returnMessage.Result = true;
                        }
                        break;
                    // Updates one side of a start/stop trigger, using the StartStop value carried
                    // by the argument itself.
                    case "UpdateStarStopTrigger":
                        TriggerParamControlInfo starStopUpdateParam = param as TriggerParamControlInfo;
                        if (starStopUpdateParam != null)
                        {
                            scopeController.TriggerController.UpdateTrigger(starStopUpdateParam.StartStop, starStopUpdateParam);
                            returnMessage.Result = true;
                        }
                        break;
                    case "GetIncrementedEditModeValue_Trigger":
                        returnMessage.Result = scopeController.TriggerController.GetIncrementedEditModeValue(param);
                        break;
                    case "GetDecrementedEditModeValue_Trigger":
                        returnMessage.Result = scopeController.TriggerController.GetDecrementedEditModeValue(param);
                        break;
                    case "GetEditModeValue_Trigger":
                        returnMessage.Result = scopeController.TriggerController.GetEditModeValue(param);
                        break;
                    case "GetRawValueFromDisplayModeValue_Trigger":
                        returnMessage.Result = scopeController.TriggerController.GetRawFromDisplayValue(param);
                        break;
                    case "GetEditModeValueFromRawValue_Trigger":
                        returnMessage.Result = scopeController.TriggerController.GetEditModeValueFromRawValue(param);
                        break;
                    case "GetDisplayModeFromRawValue_Trigger":
                        returnMessage.Result = scopeController.TriggerController.GetDisplayValueFromRawValue(param);
                        break;
                    case "OnControlValidate_Trigger":
                        returnMessage.Result = scopeController.TriggerController.OnControlValidate(param);
                        break;
                    case "DeleteSettingParameter":
                        returnMessage.Result = scopeController.SettingsController.RemoveParameter(param as SettingParamControlInfo);
                        break;
                    case "DeleteCaptureParameter":
                        returnMessage.Result = scopeController.CaptureDataController.RemoveParameter(param);
                        break;
                    case "GetCaptureParameter":
                        returnMessage.Result = scopeController.CaptureDataController.GetParameter(param.Path, param.DeviceName);
                        break;
                    // An action id that exists only in the second switch also ends here when it is
                    // sent with a ParamControlInfo argument.
                    default:
                        returnMessage.Success = false;
                        break;
                }
            }
            else
            {
                // Actions taking no argument, a primitive value, a string or an object[] are
                // handled here. Array arguments are checked for exact length and element types
                // before use.
                switch (actionId)
                {
                    // The parameter is added by integer index, and a non-int argument is ignored.
                    case "AddSettingParameter":
                        if (arguments is int)
                        {
                            returnMessage.Result = scopeController.SettingsController.AddParameter((int)arguments);
                        }
                        break;
                    case "WriteEditModeValue":
                        object[] settingUpdate = arguments as object[];
                        if (settingUpdate != null
                            && settingUpdate.Length == 2
                            && settingUpdate[0] is SettingParamControlInfo
                            && settingUpdate[1] is bool)
                        {
                            returnMessage.Result = scopeConfiguration.ActiveScope.SettingsData.WriteEditModeValue(settingUpdate[0] as SettingParamControlInfo, (bool)settingUpdate[1]);
                        }
                        else if (arguments is IList<SettingParamControlInfo>)
                        {
                            // A list of SettingParamControlInfo is the second accepted form; it is
                            // tried only when the two-element form (setting plus bool flag) does
                            // not match.
                            returnMessage.Result = scopeConfiguration.ActiveScope.SettingsData.WriteEditModeValue(arguments as IList<SettingParamControlInfo>);
                        }
                        break;
                    case "ModifySettingParameter":
                        object[] settingModify = arguments as object[];
                        if (settingModify != null && settingModify.Length == 1 && settingModify[0] is SettingParamControlInfo)
                        {
                            returnMessage.Result = scopeController.SettingsController.ModifyParameter(settingModify[0] as SettingParamControlInfo);
                        }
                        break;
                    // The reset cases set Success to true explicitly, which matches its starting
                    // value.
                    case "ResetSettingGroups":
                        scopeController.SettingsController.ResetSettingsGroups();
                        returnMessage.Success = true;
                        break;
                    // Needs an array of exactly two TriggerParamControlInfo elements, passed to
                    // AddParameter in the same order.
                    case "AddStartStopTriggerParameter":
                        object[] addStartStop = arguments as object[];
                        if (addStartStop != null && addStartStop.Length == 2
                            && addStartStop[0] is TriggerParamControlInfo
                            && addStartStop[1] is TriggerParamControlInfo)
                        {
                            returnMessage.Result = scopeController.TriggerController.AddParameter(addStartStop[0] as TriggerParamControlInfo, addStartStop[1] as TriggerParamControlInfo);
                        }
                        break;
                    case "AddTriggerParameter":
                        returnMessage.Result = scopeController.TriggerController.AddParameter();
                        break;
                    case "ModifyTriggerParameter":
                        object[] triggerModify = arguments as object[];
                        if (triggerModify != null && triggerModify.Length == 1 && triggerModify[0] is TriggerParamControlInfo)
                        {
                            returnMessage.Result = scopeController.TriggerController.ModifyParameter(triggerModify[0] as TriggerParamControlInfo);
                        }
                        break;
                    // The array order here is parameter first and StartStop second, but the
                    // controller call takes StartStop first.
                    case "ModifyStartStopTriggerParameter":
                        object[] triggerModifyStasStop = arguments as object[];
                        if (triggerModifyStasStop != null && triggerModifyStasStop.Length == 2
                            && triggerModifyStasStop[0] is TriggerParamControlInfo
                            && triggerModifyStasStop[1] is StartStop)
                        {
                            returnMessage.Result = scopeController.TriggerController.ModifyParameter((StartStop)triggerModifyStasStop[1], triggerModifyStasStop[0] as TriggerParamControlInfo);
                        }
                        break;
                    case "ResetTriggerGroups":
                        scopeController.TriggerController.ResetTriggerGroups();
                        returnMessage.Success = true;
                        break;
                    case "RestoreTheLastParametersInSingleAutoModes":
                        returnMessage.Result = scopeController.TriggerController.RestoreTheLastParametersInSingleAutoModes();
                        break;
                    case "GetExistingParamsForStartStop":
                        returnMessage.Result = scopeController.TriggerController.GetExistingParamsForStartStop();
                        break;
                    case "GetStartStopTriggerParameter":
                        returnMessage.Result = scopeController.TriggerController.GetStartStopTriggerParameter();
                        break;
                    // Selecting channel parameters by an int index goes through the same
                    // AddParameter name as the ParamControlInfo-based "AddChannelParameter", using
                    // its int overload.
                    case "SelectChannelParameters":
                        if (arguments is int)
                        {
                            returnMessage.Result = scopeController.ChannelController.AddParameter((int)arguments);
                        }
                        break;
                    case "SelectChannelParametersForModify":
                        object[] channelModify = arguments as object[];
                        if (channelModify != null && channelModify.Length == 1 && channelModify[0] is ChannelParamControlInfo)
                        {
                            returnMessage.Result = scopeController.ChannelController.ModifyParameter(channelModify[0] as ChannelParamControlInfo);
                        }
                        break;
                    case "ModifyChannelParameter":
                        object[] channelModifyNew = arguments as object[];
                        if (channelModifyNew != null && channelModifyNew.Length == 2 && channelModifyNew[0] is ChannelParamControlInfo && channelModifyNew[1] is ChannelParamControlInfo)
                        {
                            returnMessage.Result = scopeController.ChannelController.ModifyParameter(channelModifyNew[0] as ChannelParamControlInfo, channelModifyNew[1] as ChannelParamControlInfo);
                        }
                        break;
                    case "ResetChannelGroups":
                        scopeController.ChannelController.ResetChannelGroups();
                        returnMessage.Success = true;
                        break;
                    case "AddCaptureParameter":
                        if (arguments is int)
                        {
                            returnMessage.Result = scopeController.CaptureDataController.AddParameter((int)arguments);
                        }
                        break;
                    case "ModifyCaptureParameter":
                        object[] captureModify = arguments as object[];
                        if (captureModify != null && captureModify.Length == 1 && captureModify[0] is ParamControlInfo)
                        {
                            returnMessage.Result = scopeController.CaptureDataController.ModifyParameter(captureModify[0] as ParamControlInfo);
                        }
                        break;
                    case "ResetCaptureGroups":
                        scopeController.CaptureDataController.ResetCaptureGroups();
                        returnMessage.Success = true;
                        break;
                    // After all traces are deleted, firstRun goes back to true, so the next
                    // keep-trace pass only advances the next active trace instead of building
                    // per-channel trace infos.
                    case "DeleteAllTrace":
                        returnMessage.Result = scopeController.DeleteAllTraces();
                        firstRun = true;
                        break;
                    // The trace id is passed through the as-cast, so a non-string argument arrives
                    // at the controller as null.
                    case "TraceDeleted":
                        scopeController.TraceController.TraceDeleted(arguments as string);
                        returnMessage.Result = true;
                        break;
                    case "ForceTrigger":
                        scopeController.TraceController.ForceTrigger();
                        returnMessage.Result = true;
                        break;
                    case "StopDataAcquisition":
                        scopeController.TraceController.StopDataAcquisition();
                        returnMessage.Result = true;
                        break;
                    case "PrepareStartDataAcquisition":
                        scopeController.TraceController.PrepareStartDataAcquisition();
                        returnMessage.Result = true;
                        break;
                    case "StartDataAcquisition":
                        scopeController.TraceController.StartDataAcquisition();
                        returnMessage.Result = true;
                        break;
                    // Expects exactly three elements, typed string, string and int in that order.
                    case "SelectTrace":
                        object[] traceInfo = arguments as object[];
                        if (traceInfo != null && traceInfo.Length == 3
                            && traceInfo[0] is string
                            && traceInfo[1] is string
                            && traceInfo[2] is int)
                        {
                            scopeController.TraceController.SelectTrace(traceInfo[0] as string, traceInfo[1] as string, (int)traceInfo[2]);
                            returnMessage.Result = true;
                        }
                        break;
                    case "GetParametersFromTrace":
                        string traceId = arguments as string;

                        if (traceId != null)
                        {
                            returnMessage.Result = scopeController.TraceController.GetParametersFromTrace(traceId);
                        }
                        break;
                    // A null or non-string comment ends the case with Result unassigned.
                    case "AddCommentTrace":

                        string tempComment = arguments as string;

                        if (tempComment == null) break;

                        scopeController.ChannelController.AddCommentTrace(tempComment);
                        returnMessage.Result = true;
                        break;
                    // Only notifies the HMI; no controller state changes.
                    case "AutoScaleApplied":

                        SendInfoToHMI("AutoScaleApplied", null);
                        returnMessage.Result = true;
                        break;
                    // A non-bool argument changes nothing. Result is never assigned here.
                    case "SetKeepTrace":

                        if (arguments is bool)
                        {
                            bool keepTraceState = (bool)arguments;

                            if (scopeConfiguration != null)
                            {
                                // Changing the keep-trace state restarts the first-run sequence in
                                // iScopeServices_ProcessKeepTrace.
                                firstRun = true;
                                // The flag is stored on both the acquisition object and the
                                // configuration. iScopeServices_ProcessKeepTrace reads the
                                // configuration copy.
                                scopeConfiguration.Acquisition.KeepTrace = keepTraceState;
                                scopeConfiguration.KeepTrace = keepTraceState;
                                // Turning keep-trace off also resets the next active trace, so
                                // counting starts over if it is switched on again.
                                if(!keepTraceState) {
                                    scopeConfiguration.ResetNextActiveTrace();
                                }
                            }
                        }

                        break;
                    case "FetchTraceDataList":
                        returnMessage.Result = scopeController.TraceController.FetchTraceDataList();
                        break;
                    case "GetTraceDataForChannel":
                        string traceChannelDataId = arguments as string;

                        if (traceChannelDataId == null) break;

                        returnMessage.Result = scopeController.TraceController.GetTraceListWithData(traceChannelDataId);
                        break;
                    case "GetTraceListForChannel":
                        string traceListId = arguments as string;

                        if (traceListId == null) break;

                        returnMessage.Result = scopeController.TraceController.GetTraceList(traceListId);
                        break;
                    // These two actions perform their work but leave Result unassigned.
                    case "UpdateParameterSettingsModel":
                        scopeConfiguration.ActiveScope.SettingsData.UpdateParameterSettingsModel();
                        break;
                    case "IncrementNextActiveTrace":
                        scopeConfiguration.IncrementNextActiveTrace();
                        break;
                    case "SaveScopeConfiguration":
                        returnMessage.Result = SaveScopeConfiguration();
                        break;
                    case "OpenScopeConfiguration":
                        returnMessage.Result = OpenScopeConfiguration();
                        break;
                    // Result is not set; the outcomes of the save and the export are discarded
                    // inside SaveAll.
                    case "SaveAll":
                        SaveAll();
                        break;
                    case "ImportScopeTraces":
                        returnMessage.Result = ImportTraces();
                        break;
                    case "ExportScopeTraces":
                        returnMessage.Result = ExportTraces();
                        break;
                    case "SaveCopyTraceImage":
                        returnMessage.Result = scopeController.SaveTraceImage();
                        break;
                    case "GetFftConfiguration":
                        returnMessage.Result = scopeController.GetFftConfiguration();
                        break;
                    case "ShowPerformanceCursor":
                        ShowPerformanceCursor();
                        returnMessage.Result = true;
                        break;
                    // Unknown ids, and ids from the first switch sent without a ParamControlInfo
                    // argument, report Success false.
                    default:
                        returnMessage.Success = false;
                        break;
                }
            }
            return returnMessage;
        }

        /// <summary>
        /// A null argument object is ignored. Otherwise the device name, parameter path and
        /// captured value are packed into a ParamControlInfo and sent asynchronously.
        /// </summary>
        private void OnCaptureCaptureDataValueChanged(object sender, CaptureDataValueChangeEventArgs e)
        {
            if (e == null) return;

            ParamControlInfo paraminfo = new ParamControlInfo()
            {
                DeviceName = e.DeviceName,
                Path = e.ParameterPath,
                Value = e.CaptureValue
            };

            SendInfoToHMI("SetCaptureValue", paraminfo, true);
        }

        /// <summary>
        /// Events whose sender is not a ScopeAcquisition are ignored, and the same check is made by
        /// the other acquisition handlers below.
        /// </summary>
        private void OnAcquisitionRemainingTimeChange(object sender, EventArgs e)
        {
            ScopeAcquisition scopeAcquisition = sender as ScopeAcquisition;
            if (scopeAcquisition != null)
            {
                // The remaining time is truncated to an int, and exactly 100 is reported as 0.
                // Example: 100 becomes 0, 42.7 becomes 42.
                int recordingValue = ((int)scopeAcquisition.RemainingTime == 100) ? 0 : (int)scopeAcquisition.RemainingTime;
                SendInfoToHMI("RecordingTime", recordingValue);
            }
        }

        /// <summary>
        /// Three sources send the same "StartEnable" id: this handler with the inverted Run flag,
        /// OnAcquisitionStartEnableChange, and iScopeServices_ScopeStartEnable.
        /// </summary>
        private void OnAcquisitionRunChange(object sender, EventArgs e)
        {
            ScopeAcquisition scopeAcquisition = sender as ScopeAcquisition;
            if (scopeAcquisition != null)
            {
                // While acquisition runs, start is reported as disabled. When it stops, start is
                // reported as enabled.
                SendInfoToHMI("StartEnable", !scopeAcquisition.Run);
            }
        }

        private void OnAcquisitionStartEnableChange(object sender, EventArgs e)
        {
            ScopeAcquisition scopeAcquisition = sender as ScopeAcquisition;
            if (scopeAcquisition != null)
            {
                SendInfoToHMI("StartEnable", scopeAcquisition.StartEnable);
            }
        }

        private void OnAcquisitionStatusChange(object sender, EventArgs e)
        {
            ScopeAcquisition scopeAcquisition = sender as ScopeAcquisition;
            if (scopeAcquisition != null)
            {
                SendInfoToHMI("AcquisitionStatus", scopeAcquisition.Status);
            }
        }

        private void OnAcquisitionStopEnableChange(object sender, EventArgs e)
        {
            ScopeAcquisition scopeAcquisition = sender as ScopeAcquisition;
            if (scopeAcquisition != null)
            {
                SendInfoToHMI("StopEnable", scopeAcquisition.StopEnable);
            }
        }

        /// <summary>
        /// Passes the services' stop-enable flag straight to the HMI. "StopEnable" is also sent by
        /// OnAcquisitionStopEnableChange.
        /// </summary>
        private void iScopeServices_ScopeStopEnable(object sender, ScopeStateEnableEventArgs e)
        {
            SendInfoToHMI("StopEnable", e.Enable);
        }

        private void iScopeServices_ScopeStartEnable(object sender, ScopeStateEnableEventArgs e)
        {
            SendInfoToHMI("StartEnable", e.Enable);
        }

        /// <summary>
        /// Called after a channel parameter is added or removed, because in the fast scope the
        /// sampling duration depends on the channel parameters.
        /// </summary>
        private void OnChannelParameterChanged()
        {
            // The check uses ActiveScope.ScopeType, not the ActiveScopeType property read in
            // GetInfoIdValue.
            if (scopeConfiguration.ActiveScope.ScopeType == ScopeType.FastScope)
            {
                double duration = scopeController.ChannelController.GetFastScopeSamplingDuration();
                SendInfoToHMI("UpdateFastScopeDuration", duration);
            }
        }

        /// <summary>
        /// Relays the force-trigger enable flag unchanged.
        /// </summary>
        private void iScopeServices_ScopeForceTriggerStartEnable(object sender, ScopeStateEnableEventArgs e)
        {
            SendInfoToHMI("ForceTriggerStartEnable", e.Enable);
        }

        /// <summary>
        /// After relaying the enable flag, the brick's menu is refreshed so that it reflects the
        /// new configure state.
        /// </summary>
        void iScopeServices_ScopeConfigureEnable(object sender, ScopeStateEnableEventArgs e)
        {
            SendInfoToHMI("ScopeConfigureEnable", e.Enable);
            if (scopeGUIBrick != null)
            {
                scopeGUIBrick.ManageMenu();
            }
        }

        /// <summary>
        /// Tells the HMI which service is about to execute, by passing its name.
        /// </summary>
        void iScopeServices_PrepareToExecute(object sender, PrepareToExecuteEventArgs e)
        {
            SendInfoToHMI("PrepareToExecute", e.ServiceName);
        }

        /// <summary>
        /// Runs only when the event reports Enable; a disabled event does nothing.
        /// </summary>
        void iScopeServices_ProcessKeepTrace(object sender, ScopeStateEnableEventArgs e)
        {
            if (e.Enable)
            {
                // The current sampling duration is read and written back unchanged. This happens
                // on every enabled event, whether or not keep-trace is on.
                var duration = scopeController.ChannelController.GetSamplingDuration();
                scopeController.ChannelController.SetSamplingDuration(duration);
                
                // Everything after this point depends on the configuration's KeepTrace flag, as
                // set by the "SetKeepTrace" action.
                if (scopeConfiguration.KeepTrace)
                {
                    scopeConfiguration.ActiveScope.SettingsData.UpdateParameterSettingsModel();
                    // Later passes (firstRun false) advance each linked channel to its next trace
                    // slot. The first pass only advances the global next active trace.
                    if (!firstRun)
                    {   
                        IList<TraceControlInfo> importInfos = new List<TraceControlInfo>();
                        // Channels without ChannelParamInfo are skipped and keep their
                        // ActiveTrace.
                        foreach(var channel in scopeConfiguration.ChannelLinkList)
                        {
                            
                            if(channel.ChannelParamInfo != null)
                            {
                                var traceInfo = new TraceControlInfo();
                                // Example: a channel at ActiveTrace 2 is reported with
                                // OldActioveTrace 2 and ActiveTrace 3, and the channel itself is
                                // left at 3.
                                var oldActiveTrace = channel.ActiveTrace;
                                traceInfo.OldActioveTrace = oldActiveTrace;
                                channel.ActiveTrace += 1;
                                traceInfo.ActiveTrace = channel.ActiveTrace;
                                traceInfo.ChannelId = channel.Id;
                                // Reads the ids of trace slots 0 to 3, so every channel that
                                // reaches this line must hold at least four traces.
                                traceInfo.TraceId1 = channel.Traces[0].Id;
                                traceInfo.TraceId2 = channel.Traces[1].Id;
                                traceInfo.TraceId3 = channel.Traces[2].Id;
                                traceInfo.TraceId4 = channel.Traces[3].Id;
                                importInfos.Add(traceInfo);
                            }
                        }
                        // The global next active trace advances once per pass, regardless of how
                        // many channels were advanced.
                        scopeConfiguration.IncrementNextActiveTrace();
                       // The HMI receives a two-element array: the Enable flag, then the list of
                       // per-channel trace infos.
                       SendInfoToHMI("ProcessKeepTrace", new object[] { e.Enable, importInfos });
                    }
                    else
                    {
                        // Clearing the flag first means the value sent to the HMI below is always
                        // false.
                        firstRun = false;
                        scopeConfiguration.IncrementNextActiveTrace();
                        SendInfoToHMI("FirstRun", firstRun);
                    }
                }
            }
        }

        /// <summary>
        /// The current state is read from the configuration, not from the sender, and the brick's
        /// menu is refreshed after it is sent.
        /// </summary>
        private void OnAcquisitionScopeStateCurrentChanged(object sender, EventArgs e)
        {
            SendInfoToHMI("ScopeStateCurrent", scopeConfiguration.Acquisition.ScopeStateCurrent);
            if (scopeGUIBrick != null)
            {
                scopeGUIBrick.ManageMenu();
            }
        }

        /// <summary>
        /// Reads the panel's function states and the controller's capability flags, and also pushes
        /// the capture-support flag back into the function manager.
        /// </summary>
        private ScopeControlInfo Initialize()
        {
            var scopeControlInfo = new ScopeControlInfo();

            // Each visibility is a function state read under the key formed from the brick id plus
            // "Functions", and the result is unboxed as bool. A state of any other type throws,
            // and TreatCurrentRequest then returns null.
            scopeControlInfo.ChannelVisible = (bool)functionManager.GetFunctionState(scopeGUIBrick.devicesTreeParametersManagerPort.BrickId + "Functions", "ScopeChannelService", "Status.checked");
            scopeControlInfo.TriggerVisible = (bool)functionManager.GetFunctionState(scopeGUIBrick.devicesTreeParametersManagerPort.BrickId + "Functions", "ScopeTriggerService", "Status.checked");
            scopeControlInfo.SettingsVisible = (bool)functionManager.GetFunctionState(scopeGUIBrick.devicesTreeParametersManagerPort.BrickId + "Functions", "ScopeParameterSettingsService", "Status.checked");
            scopeControlInfo.CaptureDataVisible = (bool)functionManager.GetFunctionState(scopeGUIBrick.devicesTreeParametersManagerPort.BrickId + "Functions", "ScopeCaptureDataService", "Status.checked");
            // Compares the kernel's DTM mode with Direct.
            scopeControlInfo.IsDirectMode = kernel.DtmMode == DtmMode.Direct;
            scopeControlInfo.SelectedScopeType = scopeController.SelectedScopeType;
            scopeControlInfo.FastScopeSupported = scopeController.FastScopeSupported;
            scopeControlInfo.SlowScopeSupported = scopeController.SlowScopeSupported;
            scopeControlInfo.CaptureSupported = scopeController.CaptureSupported;
            scopeControlInfo.ForceTriggerSupported = scopeController.ForceTriggerSupported;
            scopeControlInfo.SupportedRemainingRecordingTime = scopeController.SupportedRemainingRecordingTime;
			scopeControlInfo.PerformanceCursorSupported = scopeController.PerformanceCursorSupported;
            // The capture-data function is enabled or disabled to match capture support, written
            // as "True" or "False" using the invariant culture.
            functionManager.ChangeFunctionState(scopeGUIBrick.devicesTreeParametersManagerPort.BrickId + "Functions", "ScopeCaptureDataService", "Status.enabled", scopeControlInfo.CaptureSupported.ToString(CultureInfo.InvariantCulture));
            // The parameter limits come from the controller's settings and channel data and are
            // filled after the function-state update.
            scopeControlInfo.MaxSettingParameter = scopeController.SettingsData.ScopeMaxParameters;
            scopeControlInfo.MaxChannelParameter = scopeController.ChannelData.ScopeMaxParameters;

            return scopeControlInfo;
        }

        /// <summary>
        /// Gathers the four supported-value collections from the channel data into one response
        /// object.
        /// </summary>
        private SamplingInfo GetSamplingData()
        {
            return new SamplingInfo
            {
                SupportedDurations = scopeController.ChannelData.SupportedDurations,
                SupportedRates = scopeController.ChannelData.SupportedRates,
                SupportedPresetRates = scopeController.ChannelData.SupportedPresetRates,
                SupportedRdc = scopeController.ChannelData.SupportedRdc
            };
        }

        /// <summary>
        /// Forwards to the controller and returns its result as the action's Result.
        /// </summary>
        private bool OpenScopeConfiguration()
        {
            return scopeController.OpenScopeConfiguration();
        }

        private bool SaveScopeConfiguration()
        {
            return scopeController.SaveScopeConfiguration();
        }

        /// <summary>
        /// Saves the configuration and then exports the traces. The export runs even when the save
        /// returns false, and neither result is returned.
        /// </summary>
        private void SaveAll()
        {
            SaveScopeConfiguration();
            ExportTraces();
        }

        private bool ImportTraces()
        {
            return scopeController.ImportScopeTraces();
        }

        private bool ExportTraces()
        {
            return scopeController.ExportScopeTraces();
        }

        private void ShowPerformanceCursor()
        {
            scopeController.ShowPerformanceCursor();
        }
        #endregion Interface Request

        #region Hmi communication
        /// <summary>
        /// Sends an info message to the HMI (async call).
        /// </summary>
        /// <param name="infoId">The info identifier.</param>
        /// <param name="newValue">The new value.</param>
        private void SendInfoToHMI(string infoId, object newValue)
        {
            // Forwards with the async flag set to false. Only the sampling-rate and capture-value
            // notifications use the three-argument form with true.
            SendInfoToHMI(infoId, newValue, false);
        }

        /// <summary>
        /// Sends an info message to the HMI.
        /// </summary>
        /// <param name="infoId">The info identifier.</param>
        /// <param name="newValue">The new value.</param>
        /// <param name="async">if set to <c>true</c> [async].</param>
        private void SendInfoToHMI(string infoId, object newValue, bool async)
        {
            // Each event carries the panel id, the info id and the value, and is sent on its own
            // in a one-element array.
            EventInfo eventMessage = new EventInfo(panelId) { InfoId = infoId, Value = newValue };
            // The async flag is passed unchanged to the base class notification.
            NotifyHMIEventOccured(new UiEventMessage[] { eventMessage }, async);
        }
        #endregion Hmi communication
    }
}
