/*
 * Acts as the dialog presenter that passes grid updates on to the presenter of the
 * "AlarmSettingsPanel" panel and reports whether the motor is running. SetInfo requests named
 * "UpdateGridTable" or "UpdateParamModel" are looked up through the GUI manager's panel data and
 * handed to that panel's AlarmGrpSettingsGridBusinessPresenter. A GetInfo request named
 * "MotorRunning" finds a parameters manager brick, subscribes to the motor running attribute and
 * replies with its boolean value. Later changes to that attribute are pushed to the HMI as events.
 * InitializePresenter must run first so the GUI manager is available, and ReleasePresenter
 * detaches the change handler.
 */
using System;
using KernelInterfaces.Techno;
using GUILibraryInterfaces.UIPresenter;
using UIMessagesLibrary;
using UIMessagesLibrary.UISpecificMessages;
using FortisDriveCommon;
using GUIManager.Architecture;
using GUIManager.Common;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Architecture;

namespace ValdaDor.Diagnostics
{
    public class AlarmGrpSettingsBusinessPresenter : PSDialogBoxGenericPresenter
    {
        private GUIManagerBrick _guiManager;

        private const string AlarmSettingsPanel = "AlarmSettingsPanel";
        /// <summary>
        /// Holds the last known motor state; it stays true when the attribute cannot be found, so
        /// the reply then reports the motor as running.
        /// </summary>
        private bool _runningState = true;
        /// <summary>
        /// Appended to the kernel domain id with a "#" separator to build the parameters manager
        /// brick key.
        /// </summary>
        private const string ExtraDataPath = "SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
        private const string MotorRunningParamPath = "MDL#Environment|CFG#States|CFG#DeviceStates|PRM#MotorRunning|ATB#value";
        /// <summary>
        /// Kept in a field so ReleasePresenter can detach the handler added in
        /// SubscribeToMotorRunning.
        /// </summary>
        protected IAttribute MotorRunningAttribute;
        public override bool InitializePresenter(string panelId)
        {
            bool inited = false;
            this.panelId = panelId;

            _guiManager = kernel.ElementsProvider.GetElements<GUIManagerBrick>()[0];
            if (_guiManager != null)
            { 
                inited = true;
            }

            // Because && short-circuits, base initialization runs only when a GUI manager was
            // found.
            return inited && base.InitializePresenter(panelId);
        }

        public override bool ReleasePresenter()
        {            
            // Null when no MotorRunning request was handled or when the attribute lookup failed,
            // so there is nothing to detach.
            if (MotorRunningAttribute != null)            
                MotorRunningAttribute.ValueChanged -= MotorRunningChanged;
           
            return base.ReleasePresenter();
        }

        public override UiResponseMessage TreatCurrentExternalRequest(UiRequestMessage request)
        {
            // Any request other than the two SetInfo ids and the MotorRunning GetInfo leaves this
            // null, and null is returned.
            UiResponseMessage response = null;
            var setInfoRqst = request as SetInfoRqst;

            if (setInfoRqst != null)
            {
                if (setInfoRqst.InfoId == "UpdateGridTable")
                {
                    UpdateGridTable(setInfoRqst.InfoId, setInfoRqst.Value as AlarmGrpSetting);
                }
                else if (setInfoRqst.InfoId == "UpdateParamModel")
                {
                    UpdateParamModel();
                }
            }
            else
            {
                var infoRqst = request as GetInfoRqst;
                if (infoRqst != null)
                {
                    if (infoRqst.InfoId == "MotorRunning")
                    {
                        _runningState = SubscribeToMotorRunning();
                        return new GetInfoRsp(panelId) { InfoId = infoRqst.InfoId, Value = _runningState };
                    }
                }
            }
            return response;
        }

        private bool SubscribeToMotorRunning()
        {
            // For example, a domain id "X" yields the key
            // "X#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel".
            var uiKey = kernel.DomainId + "#" + ExtraDataPath;
            var ParametersManager = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(uiKey);
            if (ParametersManager != null)
            {
                MotorRunningAttribute = ParametersManager.parameterManagerPort.GetAttribute(MotorRunningParamPath);
                if (MotorRunningAttribute != null)
                {
                    MotorRunningAttribute.ValueChanged += MotorRunningChanged;
                    _runningState = MotorRunningAttribute.AsBoolean();
                }
            }
            return _runningState;
        }

        /// <summary>
        /// Each change is sent as an EventInfo with InfoId "MotorRunning", the same id the GetInfo
        /// request uses, carrying the attribute's new boolean value.
        /// </summary>
        private void MotorRunningChanged(object sender, IAttribute attribute)
        {
            if (attribute != null)
            {
                var evt = new EventInfo(panelId) { InfoId = "MotorRunning", Value = attribute.AsBoolean() };
                NotifyHMIEventOccured(new UiEventMessage[] { evt });
            }
        }

        private void UpdateParamModel()
        {
            if (_guiManager != null)
            {
                // If the panel is not known to the GUI manager, the update is silently skipped.
                PanelData panelData = _guiManager.GetPanelData(AlarmSettingsPanel);
                if (panelData != null)
                {
                    ((AlarmGrpSettingsGridBusinessPresenter)panelData.Presenter).UpdateParamModel();
                }
            }
        }
        private void UpdateGridTable(string infoId, AlarmGrpSetting value)
        {
            if (_guiManager != null)
            {
                // The value is null when the request's Value is not an AlarmGrpSetting, because
                // the "as" cast yields null in that case.
                PanelData panelData = _guiManager.GetPanelData(AlarmSettingsPanel);
                if (panelData != null)
                {
                    ((AlarmGrpSettingsGridBusinessPresenter)panelData.Presenter).UpdateGridData(value);
                }
            }
        }
    }
}
