/*
 * Relays trace and channel actions from the view to the scope services and the HMI. Acquisition
 * start, stop and trigger calls go straight to IScopeServices, and display toggles are sent to the
 * HMI through the base class. The list methods project the configuration's traces and channels
 * into TraceControlInfo or ParamControlInfo objects. Deleting a trace clears its points; a saved
 * trace is also removed from the HMI and its slot is returned to the configuration.
 */
using System.Collections.Generic;

using UIMessagesLibrary.UISpecificMessages;

using ScopeCommon;

using ScopeGUI.Architecture;
using ScopeGUI.Architecture.ScopeModel;
using ScopeGUI.IView;
using ScopeGUI.Services;
using System;

namespace ScopeGUI.Controller
{
    public class TraceController : Controller<ITraceView>
    {
        #region Private Fields
        private readonly IScopeServices iScopeServices;
        private readonly IScopeConfiguration iScopeConfiguration;
        #endregion

        #region Constructors
        public TraceController(ServiceManager serviceManager): base(serviceManager)
        {
            iScopeServices = serviceManager.GetService<IScopeServices>();
            iScopeConfiguration = serviceManager.GetService<IScopeConfiguration>();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Finds the first channel with this id that has parameter info and asks the HMI to select
        /// the trace, sending that parameter's path and device name with traceId and age. A
        /// matching channel without parameter info is passed over. If no channel qualifies, the HMI
        /// is told to unselect channels.
        /// </summary>
        public void SelectTrace(string channelId, string traceId, int age)
        {
                                    bool bFound = false;  
            foreach (ChannelData item in iScopeConfiguration.ChannelLinkList)
            {
                if (item.Id.Equals(channelId))
                {
                    if (item.ChannelParamInfo != null)
                    {
                        SendInfoToHMI("SelectTrace", new TraceControlInfo
                                                             {
                                                                 Path = item.ChannelParamInfo.Path,
                                                                 DeviceName = item.ChannelParamInfo.DeviceName,
                                                                 TraceId = traceId,
                                                                 Age = age
                                                             });
                        bFound = true;
                        break;
                    }
                }                
            }

            if (!bFound)
            {
                SendInfoToHMI("UnSelectChannels", "");
            }
        }

        /// <summary>
        /// Unknown ids are ignored. Points are cleared for every trace type, but only a Save trace
        /// is removed from the HMI and freed by id.
        /// </summary>
        public void TraceDeleted(string traceId)
        {
            TraceData trace = iScopeConfiguration.GetTraceData(traceId);
            if (trace != null)
            {
                trace.ClearDataPoints();
                if (trace.Type == TraceType.Save)
                {
                    SendInfoToHMI("RemoveTrace", trace.Id);
                    iScopeConfiguration.SetFreeTraceById(traceId);
                }
            }
        }

        /// <summary>
        /// This method and the three after it forward straight to the matching IScopeServices call
        /// and keep no local state.
        /// </summary>
        public void PrepareStartDataAcquisition()
        {
            iScopeServices.PrepareStartAcquisition();
        }

        public void StartDataAcquisition()
        {
            iScopeServices.StartAcquisition();
        }

        public void StopDataAcquisition()
        {
            iScopeServices.StopAcquisition();
        }

        public void ForceTrigger()
        {
            iScopeServices.ForceTriggerStart();
        }

        public void ShowLegend(bool showLegend)
        {
            SendInfoToHMI("ShowLegend", showLegend);
        }

        public void GroupYAxis(bool groupYAxis)
        {
            SendInfoToHMI("GroupYAxis", groupYAxis);
        }

        public void AutoScale()
        {
            SendInfoToHMI("AutoScale", "");
        }

        public void EnableKeepTrace(bool enableKeepTrace)
        {
            SendInfoToHMI("EnableKeepTrace", enableKeepTrace);
        }

        /// <summary>
        /// Runs in three steps. First it clears every trace, removing and freeing the Save ones.
        /// Next, each channel whose ActiveTrace is non-zero is set back to 1 and gets a
        /// ResetTraceAge message; channels at 0 are left alone. Finally FirstRun is sent.
        /// </summary>
        public void DeleteAllTrace()
        {
            foreach (TraceData item in iScopeConfiguration.TraceDataList)
            {
                if (item != null)
                {
                    item.ClearDataPoints();
                    if (item.Type == TraceType.Save)
                    {
                        item.ClearDataPoints();
                        SendInfoToHMI("RemoveTrace", item.Id);
                        iScopeConfiguration.SetFreeTraceById(item.Id);
                    }
                }
            }
            foreach (var item in iScopeConfiguration.ChannelLinkList)
            {
                if (item.ActiveTrace != 0)
                {
                    item.ActiveTrace = 1;
                    SendInfoToHMI("ResetTraceAge", item.Id);
                }
            }
            SendInfoToHMI("FirstRun", true);
        }

        /// <summary>
        /// Lists each trace whose type is not Free, with its id, name, data and type; the capacity
        /// is sized to the whole trace list.
        /// </summary>
        public IList<TraceControlInfo> FetchTraceDataList()
        {
            IList<TraceControlInfo> traceInfoList = new List<TraceControlInfo>(iScopeConfiguration.TraceDataList.Count);
            foreach (TraceData item in iScopeConfiguration.TraceDataList)
            {
                if (item.Type != TraceType.Free)
                    traceInfoList.Add(new TraceControlInfo { TraceId = item.Id, Code = item.Name, Data = item.Data, Type = item.Type });
            }

            return traceInfoList;
        }

        /// <summary>
        /// Uses only the first channel matching channelId. Age is the trace's position in the
        /// channel's Traces list, so the first trace has age 0 and the third has age 2. An unknown
        /// channel gives an empty list; the capacity of 4 is only a size hint.
        /// </summary>
        public IList<TraceControlInfo> GetTraceListWithData(string channelId)
        {
            List<TraceControlInfo> traceInfoList = new List<TraceControlInfo>(4);
            foreach (ChannelData dataItem in iScopeConfiguration.ChannelLinkList)
            {
                if (dataItem.Id.Equals(channelId))
                {
                    int index = 0;
                    foreach (TraceData traceItem in dataItem.Traces)
                    {
                        TraceControlInfo traceInfo = new TraceControlInfo
                        {
                            TraceId = traceItem.Id,
                            ChannelId = dataItem.Id,
                            Age = index,
                            Type = traceItem.Type,
                            Data = traceItem.Data,
                        };

                        traceInfoList.Add(traceInfo);
                        index++;
                    }
                    break;
                }
            }

            return traceInfoList;
        }

        /// <summary>
        /// Same walk as GetTraceListWithData, but each entry carries the channel's ActiveTrace
        /// instead of the trace data.
        /// </summary>
        public IList<TraceControlInfo> GetTraceList(string channelId)
        {
            List<TraceControlInfo> traceInfoList = new List<TraceControlInfo>(4);
            foreach (ChannelData dataItem in iScopeConfiguration.ChannelLinkList)
            {
                if (dataItem.Id.Equals(channelId))
                {
                    int index = 0;
                    foreach (TraceData traceItem in dataItem.Traces)
                    {
                        TraceControlInfo traceInfo = new TraceControlInfo
                                                         {
                                                             TraceId = traceItem.Id,
                                                             ChannelId = dataItem.Id,
                                                             Age = index,
                                                             Type = traceItem.Type,
                                                             ActiveTrace = dataItem.ActiveTrace,
                                                         };

                        traceInfoList.Add(traceInfo);
                        index++;
                    }
                    break;
                }
            }
            return traceInfoList;
        }

        /// <summary>
        /// Rebuilds the parameter settings stored with the trace from three parallel lists indexed
        /// together. The device name list sets the count, so the path and value lists must be at
        /// least as long. Each raw value is converted to a display value by the active scope's
        /// settings data. Every trace with a matching id contributes, while a trace with any null
        /// list adds nothing.
        /// </summary>
        public IList<ParamControlInfo> GetParametersFromTrace(string traceId)
        {
            IList<ParamControlInfo> paramList = new List<ParamControlInfo>();
            foreach (TraceData item in iScopeConfiguration.TraceDataList)
            {
                if (item != null && item.Id.Equals(traceId))
                {
                    List<string> deviceNameList = item.ParametersSettingsDeviceNamesList;
                    List<string> pathList = item.ParametersSettingsPathsList;
                    List<string> valueList = item.ParametersSettingsValuesList;
                    if ((deviceNameList != null) && (pathList != null) && (valueList != null))
                    {
                        for (int i = 0; i < deviceNameList.Count; i++)
                        {
                            ParamControlInfo paramInfo = new ParamControlInfo
                            {
                                DeviceName = deviceNameList[i],
                                Path = pathList[i],
                                RawValue = valueList[i],
                            };
                            paramInfo.Value = iScopeConfiguration.ActiveScope.SettingsData.GetDisplayValueFromRawValue(paramInfo);
                            paramList.Add(paramInfo);
                        }
                    }
                }
            }
            return paramList;
        }
        #endregion
    }
}
