/*
 * Builds the model through the subclass's InitializeBusinessModel, then answers each screen
 * request according to its runtime type. Get-info requests read lists and names from the model,
 * set-info requests change one setting found by code, and perform-action requests call the
 * matching model operation. Every answer carries the panel id kept at initialization. Monitoring
 * starts only with the Initialize action and is switched off on release, after which all
 * monitoring, setting and motor-setting notifications are unlinked.
 */
using System.Collections.Generic;
using System.Linq;
using KernelInterfaces.Techno;
using Operate.Common;
using UIMessagesLibrary.UISpecificMessages;

namespace Operate.Model
{
    /// <summary>
    /// Business side of the operate screen: creates its model and answers the screen's requests (MessageIds) with it.
    /// </summary>
    public abstract class BusinessPresenter : GUILibraryInterfaces.UIPresenter.FunctionalBusinessPresenter
    {
        /// <summary>
        /// A null result makes InitializePresenter return false, and Model stays null.
        /// </summary>
        public abstract BusinessModel InitializeBusinessModel();

        public BusinessModel Model { get; private set; }

        public override bool InitializePresenter(string id)
        {
            // Stored before the model is built so that every response created later carries this
            // panel id.
            panelId = id;
            Model = InitializeBusinessModel();
            return Model != null;
        }

        public override bool ReleasePresenter()
        {
            // Release also works after a failed initialization: monitoring is stopped only when a
            // model exists, UnlinkAll checks for one itself, and the result is always true.
            if (Model != null)
            {
                Model.SetMonitoring(false);
            }
            UnlinkAll();
            return true;
        }

        public bool RegisterLink(string id, string path)
        {
            // Returns false when no Linker is set; otherwise returns the Linker's own answer.
            return Linker != null && Linker.RegisterLink(id, path);
        }

        public bool UnRegisterLink(string id)
        {
            return Linker != null && Linker.UnRegisterLink(id);
        }

        public override void NotificationLinkedDataHasChanged(object objectId, object newValue)
        {
            // Notifications that arrive before a model exists are dropped.
            if (Model != null)
            {
                Model.NotificationLinkedDataHasChanged(objectId, newValue);
            }
        }

        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            // Requests are tried in this order: get-info, set-info, perform-action. Any other
            // request type gets a null response.
            var getInfo = request as GetInfoRqst;
            if (getInfo != null)
            {
                return new GetInfoRsp(panelId) { InfoId = getInfo.InfoId, Value = GetInfo(getInfo.InfoId), Success = true };
            }
            var setInfo = request as SetInfoRqst;
            if (setInfo != null)
            {
                // When the value is not a SettingParamControlInfo, no lookup is made and the
                // response reports Success false.
                var info = setInfo.Value as SettingParamControlInfo;
                var current = info != null ? Model.FindSetting(info.Code) : null;
                // Only these two InfoIds change the setting. Any other InfoId with a known code
                // changes nothing, yet still reports success, because Success depends only on the
                // setting being found.
                if (current != null && setInfo.InfoId == MessageIds.SetInfo.MarkParameterValidatedStatusChanged)
                {
                    current.ControlNotValidated = info.ControlNotValidated;
                }
                else if (current != null && setInfo.InfoId == MessageIds.SetInfo.RestorePreviouslyValidatedNumericValue)
                {
                    // The edited value is replaced by the model's formatted display value for the
                    // same code, and the not-validated mark is cleared.
                    current.Value = Model.GetFormattedDisplayValue(info.Code);
                    current.ControlNotValidated = false;
                }
                return new SetInfoRsp(panelId) { InfoId = setInfo.InfoId, Success = current != null };
            }
            var action = request as PerformActionRqst;
            if (action != null)
            {
                // Result is whatever PerformAction returns, which is null for an unknown action
                // id.
                return new PerformActionRspExt(panelId) { Result = PerformAction(action.ActionId, action.Arguments) };
            }
            return null;
        }

        private object GetInfo(string infoId)
        {
            switch (infoId)
            {
                // The user is always reported as not an observer.
                case MessageIds.GetInfo.UserIsObserver: return false;
                case MessageIds.GetInfo.SupportedMonitoringParameters: return Model.GetSelectionEntries(Model.SupportedMonitoringParamList);
                case MessageIds.GetInfo.SupportedSettingParameters: return Model.GetSelectionEntries(Model.SupportedSettingParamList);
                case MessageIds.GetInfo.SupportedMotorSettingParameters: return Model.GetSelectionEntries(Model.SupportedMotorSettingParamList);
                case MessageIds.GetInfo.CurrentMonitoringParameters: return Model.CurrentMonitoringParameters.Values.ToList();
                case MessageIds.GetInfo.CurrentSettingParameters: return Model.CurrentSettingsParameters.Values.ToList();
                case MessageIds.GetInfo.CurrentMotorSettingParameters: return Model.CurrentMotorSettingsParameters.Values.ToList();
                case MessageIds.GetInfo.CurrentIOParameters: return Model.CurrentIOParameters.Values.ToList();
                // Group names for monitoring and for the current lists are fixed strings; only the
                // supported settings and motor group names come from the model.
                case MessageIds.GetInfo.SupportedMonitoringGroup: return "OperateMonitoringSupportedParameters";
                case MessageIds.GetInfo.CurrentMonitoringGroup: return "OperateMonitoringCurrentParameters";
                case MessageIds.GetInfo.SupportedSettingsGroup: return Model.SettingsGroupName;
                case MessageIds.GetInfo.CurrentSettingsGroup: return "OperateSettingsCurrentParameters";
                case MessageIds.GetInfo.SupportedMotorGroup: return Model.MotorSettingsGroupName;
                case MessageIds.GetInfo.CurrentdMotorGroup: return "OperateMotorCurrentParameters";
            }
            // An unknown InfoId yields a null value, but the response is still marked successful.
            return null;
        }

        private object PerformAction(string actionId, object arguments)
        {
            // All three views of the arguments are computed up front. Each case uses the one that
            // matches its expected argument type and dereferences it without a null check.
            var setting = arguments as SettingParamControlInfo;
            var monitoring = arguments as MonitoringParamControlInfo;
            var ids = (arguments as IList<string> ?? new List<string>()).Select(entry => entry.Split('\u00a7')[0].Trim()).ToList();
            switch (actionId)
            {
                case MessageIds.PerformAction.Initialize:
                    // The kernel is handed to the model before monitoring is switched on;
                    // ReleasePresenter switches it off again.
                    Model.Initialize(kernel);
                    Model.SetMonitoring(true);
                    return true;
                case MessageIds.PerformAction.GetEditModeValue:
                    return Model.GetEditModeValue(setting.Code);
                case MessageIds.PerformAction.GetIncrementedEditModeValue:
                case MessageIds.PerformAction.GetDecrementedEditModeValue:
                    // Increment and decrement share one model call, and the direction is chosen by
                    // comparing the action id.
                    return Model.GetIncDecrementedEditModeValue(setting.Code, setting.Value, actionId == MessageIds.PerformAction.GetIncrementedEditModeValue);
                case MessageIds.PerformAction.WriteEditModeValue:
                    // For this action the arguments are an object array whose first element is the
                    // edited setting.
                    var args = (object[])arguments;
                    return Model.WriteEditModeValue((SettingParamControlInfo)args[0]);
                case MessageIds.PerformAction.GetFormattedDisplayValue:
                    return Model.GetFormattedDisplayValue(monitoring.Code, monitoring.SelectedUnit);
                case MessageIds.PerformAction.PersistParametrUnit:
                    Model.PersistParameterForPercentageUnit(monitoring);
                    return true;
                case MessageIds.PerformAction.SetAddRemoveMode:
                    // Accepted and acknowledged without any change to the model.
                    return true;
                case MessageIds.PerformAction.SynchronizePercentageModeParametersGroup:
                    Model.SynchronizePercentageModeParametersGroup(arguments as IList<MonitoringParamControlInfo> ?? new List<MonitoringParamControlInfo>());
                    return true;
                case MessageIds.PerformAction.AddMonitoringParameters:
                    // Parameters already shown whose code is not in the new id list have their
                    // notifications unlinked before the add. The loop runs over a copied list, not
                    // over the dictionary itself.
                    foreach (var info in Model.CurrentMonitoringParameters.Values.Where(i => !ids.Contains(i.Code)).ToList())
                    {
                        Model.UnlinkMonitoringParameterNotifications(info.Id);
                    }
                    Model.AddMonitoringParameters(ids);
                    // Keys take the form "Monitoring_" plus the code, and codes that the model did
                    // not add are skipped. For example, ids ["A","B"] with only A present return
                    // one entry, for Monitoring_A, in request order.
                    return ids.Select(id => "Monitoring_" + id).Where(Model.CurrentMonitoringParameters.ContainsKey).Select(id => Model.CurrentMonitoringParameters[id]).ToList();
                case MessageIds.PerformAction.AddSettingParameters:
                    foreach (var info in Model.CurrentSettingsParameters.Values.Where(i => !ids.Contains(i.Code)).ToList())
                    {
                        Model.UnlinkSettingParameterNotifications(info.Id);
                    }
                    Model.AddSettingParameters(ids);
                    // Works like the monitoring case, with the key prefix "Setting_".
                    return ids.Select(id => "Setting_" + id).Where(Model.CurrentSettingsParameters.ContainsKey).Select(id => Model.CurrentSettingsParameters[id]).ToList();
                case MessageIds.PerformAction.AddMotorSettingParameters:
                    foreach (var info in Model.CurrentMotorSettingsParameters.Values.Where(i => !ids.Contains(i.Code)).ToList())
                    {
                        Model.UnlinkMotorSettingParameterNotifications(info.Id);
                    }
                    Model.AddMotorSettingParameters(ids);
                    // Works like the monitoring case, with the key prefix "MotorSetting_".
                    return ids.Select(id => "MotorSetting_" + id).Where(Model.CurrentMotorSettingsParameters.ContainsKey).Select(id => Model.CurrentMotorSettingsParameters[id]).ToList();
                case MessageIds.PerformAction.Unlink.MonitoringParameterNotifications:
                    Model.UnlinkMonitoringParameterNotifications(monitoring.Id);
                    return true;
                case MessageIds.PerformAction.Unlink.SettingParameterNotifications:
                    // Motor settings come through the same unlink request; the "MotorSetting_" id
                    // prefix routes them to the motor list, and all other ids go to the general
                    // settings list.
                    if (setting.Id.StartsWith("MotorSetting_"))
                    {
                        Model.UnlinkMotorSettingParameterNotifications(setting.Id);
                    }
                    else
                    {
                        Model.UnlinkSettingParameterNotifications(setting.Id);
                    }
                    return true;
                case MessageIds.PerformAction.Unlink.AllParameterNotifications:
                    UnlinkAll();
                    return true;
            }
            // An unknown action id returns null.
            return null;
        }

        /// <summary>
        /// Shared by ReleasePresenter and the unlink-all action; it does nothing when no model
        /// exists.
        /// </summary>
        private void UnlinkAll()
        {
            if (Model != null)
            {
                Model.UnlinkAllMonitoringParameterNotifications();
                Model.UnlinkAllSettingsParameterNotifications();
                Model.UnlinkAllMotorSettingsParameterNotifications();
            }
        }
    }
}
