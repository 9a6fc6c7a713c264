// Stand-in for the missing common presenters library: DiagCommonPresenter, the business side of a diagnostic page showing parameter values.
using System;
using System.Collections.Generic;
using System.Globalization;
using CommonDtmShared.Diag;
using GUIDeviceLibrary.SketchView;
using KernelInterfaces.Techno;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using UIMessagesLibrary.UISpecificMessages;

namespace CommonDtmPresenter.Diag
{
    /// <summary>
    /// Shows parameter values on a diagnostic page. The page sends PerformActionRqst "Initialize"
    /// with its controls (DiagControlInfo by key); each is linked through the Linker to the
    /// attribute at GetParameterPath(configuration, parameter), gets its current displayed value,
    /// and every later change is pushed as EventInfo { InfoId = key, Value = DiagControlInfo }.
    /// GetInfoRqst with a control key answers that control; "Refresh" re-reads and pushes all.
    /// </summary>
    public class DiagCommonPresenter : SketchViewBaseBusinessPresenter
    {
        public const string ACTION_INITIALIZE = "Initialize";
        public const string ACTION_REFRESH = "Refresh";
        protected const string DefaultParameterModuleElementId = "#DEV#Drive#DeviceModule.CD.ParameterModel";
        protected const string DefaultModelId = "DeviceParameters";

        private readonly Dictionary<string, DiagControlInfo> controlInfos = new Dictionary<string, DiagControlInfo>();
        private readonly object sync = new object();

        /// <summary>The page's controls, keyed by control key.</summary>
        protected Dictionary<string, DiagControlInfo> ControlInfos
        {
            get { return controlInfos; }
        }

        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            PerformActionRqst action = request as PerformActionRqst;
            if (action != null)
            {
                return ExecuteAction(action.ActionId, action.Arguments);
            }
            GetInfoRqst info = request as GetInfoRqst;
            if (info != null && info.InfoId != null)
            {
                DiagControlInfo controlInfo;
                lock (sync)
                {
                    controlInfos.TryGetValue(info.InfoId, out controlInfo);
                }
                if (controlInfo != null)
                {
                    ReadValue(controlInfo);
                    return new GetInfoRsp(panelId) { InfoId = info.InfoId, Value = controlInfo };
                }
            }
            return base.TreatCurrentRequest(request);
        }

        /// <summary>
        /// "Initialize" (Dictionary&lt;string, DiagControlInfo&gt; or a list of DiagControlInfo keyed by
        /// Id) answers the same controls with their values; "Refresh" pushes every value again.
        /// </summary>
        public virtual PerformActionRspExt ExecuteAction(string actionId, object arguments)
        {
            PerformActionRspExt response = new PerformActionRspExt(panelId) { ActionId = actionId, Success = true };
            switch (actionId)
            {
                case ACTION_INITIALIZE:
                    {
                        Dictionary<string, DiagControlInfo> controls = arguments as Dictionary<string, DiagControlInfo>;
                        if (controls == null)
                        {
                            IEnumerable<DiagControlInfo> list = arguments as IEnumerable<DiagControlInfo>;
                            if (list != null)
                            {
                                controls = new Dictionary<string, DiagControlInfo>();
                                foreach (DiagControlInfo item in list)
                                {
                                    if (item != null && item.Id != null)
                                    {
                                        controls[item.Id] = item;
                                    }
                                }
                            }
                        }
                        if (controls == null)
                        {
                            response.Success = false;
                            break;
                        }
                        response.Success = RegisterControls(controls);
                        response.Result = controls;
                        break;
                    }
                case ACTION_REFRESH:
                    {
                        List<KeyValuePair<string, DiagControlInfo>> all;
                        lock (sync)
                        {
                            all = new List<KeyValuePair<string, DiagControlInfo>>(controlInfos);
                        }
                        foreach (KeyValuePair<string, DiagControlInfo> entry in all)
                        {
                            ReadValue(entry.Value);
                            NotifyHMIEventOccured(new EventInfo(panelId) { InfoId = entry.Key, Value = entry.Value });
                        }
                        response.Result = all.Count;
                        break;
                    }
                default:
                    response.Success = false;
                    break;
            }
            response.Value = response.Result;
            return response;
        }

        public override bool ReleasePresenter()
        {
            if (Linker != null)
            {
                Linker.UnRegisterAllLinks();
            }
            lock (sync)
            {
                controlInfos.Clear();
            }
            return base.ReleasePresenter();
        }

        /// <summary>
        /// Full path of the attribute shown for a parameter: the Value attribute of the parameter in
        /// the given configuration of the drive's DeviceParameters model.
        /// </summary>
        protected virtual string GetParameterPath(string configurationName, string parameterName)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}{1}|MDL#{2}|CFG#{3}|PRM#{4}|ATB#Value",
                kernel.DomainId, DefaultParameterModuleElementId, DefaultModelId, configurationName, parameterName);
        }

        /// <summary>
        /// A linked value changed: the control's displayed value is updated and pushed to the page.
        /// </summary>
        public override void NotificationLinkedDataHasChanged(object objectId, object newValue)
        {
            string key = objectId as string;
            if (string.IsNullOrEmpty(key))
            {
                return;
            }
            DiagControlInfo controlInfo;
            lock (sync)
            {
                controlInfos.TryGetValue(key, out controlInfo);
            }
            if (controlInfo != null)
            {
                if (!ReadValue(controlInfo) && newValue != null)
                {
                    controlInfo.Value = Convert.ToString(newValue, CultureInfo.InvariantCulture);
                }
            }
            NotifyHMIEventOccured(new EventInfo(panelId) { InfoId = key, Value = controlInfo });
        }

        private bool RegisterControls(Dictionary<string, DiagControlInfo> controls)
        {
            if (Linker != null)
            {
                Linker.UnRegisterAllLinks();
            }
            bool allLinked = true;
            lock (sync)
            {
                controlInfos.Clear();
                foreach (KeyValuePair<string, DiagControlInfo> entry in controls)
                {
                    if (entry.Value != null)
                    {
                        if (entry.Value.Id == null)
                        {
                            entry.Value.Id = entry.Key;
                        }
                        controlInfos[entry.Key] = entry.Value;
                    }
                }
            }
            foreach (KeyValuePair<string, DiagControlInfo> entry in controls)
            {
                if (entry.Value == null)
                {
                    continue;
                }
                string path = GetParameterPath(entry.Value.ConfigurationName, entry.Value.ParameterName);
                bool linked = Linker != null && path != null && Linker.RegisterLink(entry.Key, path);
                bool read = ReadValue(entry.Value);
                entry.Value.IsAvailable = linked || read;
                allLinked &= entry.Value.IsAvailable;
            }
            return allLinked;
        }

        /// <summary>Reads the displayed value of the control's attribute; false when it does not resolve.</summary>
        private bool ReadValue(DiagControlInfo controlInfo)
        {
            IAttribute attribute = ResolveAttribute(GetParameterPath(controlInfo.ConfigurationName, controlInfo.ParameterName));
            if (attribute == null)
            {
                return false;
            }
            controlInfo.Value = attribute.AsDisplayedValue();
            return true;
        }

        /// <summary>"&lt;brick element id&gt;|MDL#..." to the attribute, or null.</summary>
        protected IAttribute ResolveAttribute(string fullPath)
        {
            if (string.IsNullOrEmpty(fullPath) || kernel == null || kernel.ElementsProvider == null)
            {
                return null;
            }
            int modelStart = fullPath.IndexOf("|MDL#", StringComparison.Ordinal);
            if (modelStart <= 0)
            {
                return null;
            }
            ParametersManagerBrick brick = kernel.ElementsProvider.GetElement(fullPath.Substring(0, modelStart)) as ParametersManagerBrick;
            return brick != null ? brick.GetAttribute(fullPath.Substring(modelStart + 1)) : null;
        }
    }
}
