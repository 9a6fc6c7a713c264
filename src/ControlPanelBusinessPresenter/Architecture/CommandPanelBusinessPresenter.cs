/*
 * Routes the HMI's set, get and perform-action requests to a command panel manager, which is
 * created only when the HMI asks for the "InitCommandManager" info. InitializePresenter must run
 * first: it stores the panel id, looks up the system device through the kernel and takes a
 * snapshot of the AllowModification attribute. Building the command panel registers the
 * Synchronized and LocalForcingActive states, and both are hooked to NotifyStopAllCommandPanel.
 * That handler answers their changes by pushing ZoneInitialise or EnableControlPanel events back
 * to the HMI. ReleasePresenter unhooks the synchronization handler, releases and unregisters the
 * manager and drops the cached device.
 */
using System;
using System.Collections.Generic;
using DeviceView.ControlPanel.Architecture;
using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces.Architecture;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;
using ParametersManager.Valorizations.Attributes;
using DeviceView.ControlPanel.Common;
using RENLAVO.SysDev.Architecture;
using DeviceView.ControlPanel.BaseZone;

namespace ControlPanelBusinessPresenter.Architecture
{
    public class CommandPanelBusinessPresenter : FunctionalBusinessPresenter
    {
        #region Attributes

        /// <summary>
        /// Watched synchronization state, created in AddCommandPanelStates; its value is compared
        /// with "NO", "YES" and Boolean.TrueString when it changes.
        /// </summary>
        private State _isSynchronized = null;

        /// <summary>
        /// Watched local forcing state, created in AddCommandPanelStates; a value of
        /// Boolean.TrueString triggers the safety dialog.
        /// </summary>
        private State _isInLocalForcing = null;

        /// <summary>
        /// Stays null until InitializeCommnadPanel runs; while it is null, SetInfoIdValue registers
        /// nothing.
        /// </summary>
        private CommandPanelManager _commandManager = null;

        /// <summary>
        /// Kept so NotifyStopAllCommandPanel reads the attribute's current value, while the
        /// AllowModification property holds the value read during initialization.
        /// </summary>
        private IAttribute _allowModification = null;

        private SystemDeviceBrick _systemDevice = null;

        #endregion Attributes

        #region Public methods

        /// <summary>
        /// Dispatches on the runtime type of the request; a request of any other type gets a null
        /// response.
        /// </summary>
        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            UiResponseMessage uiResponseMessage = null;

            var setInfoRequest = request as SetInfoRqst;
            if (setInfoRequest != null)
            {
                uiResponseMessage = SetInfoIdValue(setInfoRequest.InfoId, setInfoRequest.Value);
            }
            else
            {
                var getInfoRequest = request as GetInfoRqst;
                if (getInfoRequest != null)
                {
                    uiResponseMessage = GetInfoIdValue(getInfoRequest.InfoId);
                }
                else
                {
                    var triggerActionRequest = request as PerformActionRqst;
                    if (triggerActionRequest != null)
                    {
                        uiResponseMessage = PerformAction(triggerActionRequest.ActionId, triggerActionRequest.Arguments);
                    }
                }
            }

            return uiResponseMessage;
        }

        private UiResponseMessage GetInfoIdValue(string infoId)
        {
            var response = new GetInfoRsp(panelId) { InfoId = infoId };
            // An unknown infoId still gets a response carrying the InfoId, with Value left unset.
            switch (infoId)
            {
                case "CheckCommandManager":
                    response.Value = IsCommandManagerExist();
                    break;
                case "InitCommandManager":
                    // Asking for this info creates and registers the manager as a side effect, and
                    // returns the display descriptor.
                    response.Value = InitializeCommnadPanel();
                    break;
                case "AllowModification":
                    response.Value = AllowModification;
                    break;
            }

            return response;
        }

        public bool AllowModification { get; private set; }


        private UiResponseMessage SetInfoIdValue(string infoId, object newValue)
        {
            var response = new SetInfoRsp(panelId);
            response.InfoId = infoId;
            // Success stays false on every path; the value is registered only when the manager
            // exists and the value is a List<State> or a List<Command>.
            response.Success = false;

            if (_commandManager != null)
            {
                var zoneIdStateValues = newValue as List<State>;
                if (zoneIdStateValues != null)
                {
                    _commandManager.RegisterZoneIdStates(zoneIdStateValues);
                }
            }

            if (_commandManager != null)
            {
                var serviceIdCommandValues = newValue as List<Command>;
                if (serviceIdCommandValues != null)
                {
                    _commandManager.RegisterServiceIdCommands(serviceIdCommandValues);
                }
            }

            return response;
        }

        private UiResponseMessage PerformAction(string actionId, object arguments)
        {
            var response = new PerformActionRspExt(panelId);

            // The comparison is ordinal and case-sensitive; any other action id returns an empty
            // response and does nothing.
            if (String.Equals(actionId, "LaunchMonitoreService"))
            {
                _commandManager.LaunchMonitoreService();
            }

            return response;
        }

        public override bool InitializePresenter(string panelId)
        {
            this.panelId = panelId;

            bool intializeDone = false;

            if (kernel != null)
            {
                if (_systemDevice == null)
                {
                    // The lookup runs only while no device is cached; the key is the kernel's
                    // DomainId followed by a fixed module path, and the cast yields null if the
                    // element is not a SystemDeviceBrick.
                    _systemDevice = kernel.ElementsProvider.GetElement<DeviceBrick>(kernel.DomainId + "#SystemDeviceModule" + "#SystemDeviceModule.DD.SystemDevice") as SystemDeviceBrick;
                }

                if (_systemDevice != null)
                {
                    _allowModification = _systemDevice.extraDataParametersManager.GetElement("MDL#Environment|CFG#ApplicativeStates|ATB#AllowModification") as IAttribute;
                    if (_allowModification != null)
                    {
                        AllowModification = _allowModification.AsBoolean();
                    }
                }

                // Initialization is reported as done whenever a kernel exists, even if the device
                // or the attribute was not found.
                intializeDone = true;
            }
            return intializeDone;
        }

        private void SendInfoToHMI(string infoId, Object newValue)
        {
            var event1 = new EventInfo(panelId) { InfoId = infoId, Value = newValue };
            UiEventMessage[] events = { event1 };
            NotifyHMIEventOccured(events);
        }

        public override bool ReleasePresenter()
        {
            // Always reports success, since UnloadCommandPanel returns true.
            UnloadCommandPanel();
            return true;
        }

        public bool UnloadCommandPanel()
        {
            if (_isSynchronized != null)
            {
                // Detaches the handler attached in AddCommandPanelStates so a later state change
                // no longer notifies this presenter.
                _isSynchronized.stateChanged -= new ZoneStateValueChangedHandler(NotifyStopAllCommandPanel);
            }

            if (_commandManager != null)
            {
                _commandManager.Release();
                if (kernel != null)
                {
                    // Removes the entry that InitializeCommnadPanel registered under the same key.
                    kernel.ElementsProvider.UnregisterElement("CommandManager");
                }

                _commandManager = null;
            }

            _systemDevice = null;
            return true;
        }

        private bool IsCommandManagerExist()
        {
            if (_commandManager == null)
            {
                return false;
            }
            return true;
        }

        private List<State> AddCommandPanelStates()
        {
            var zoneIdStateValueList = new List<State>();
            if (_systemDevice != null)
            {
                var attribute = _systemDevice.extraDataParametersManager.GetElement("MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value") as IAttribute;
                if (attribute != null)
                {
                    // Throws if the attribute's parent has no id, before the state is created or
                    // subscribed.
                    var id = attribute.Parent.Id ?? throw new ArgumentNullException("id");

                    _isSynchronized = new State(id, attribute, "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value", null);
                    // Both states share this handler, so a change in either one re-evaluates the
                    // whole panel status.
                    _isSynchronized.stateChanged += new ZoneStateValueChangedHandler(NotifyStopAllCommandPanel);
                    zoneIdStateValueList.Add(_isSynchronized);
                }

                attribute = _systemDevice.extraDataParametersManager.GetElement("MDL#Environment|CFG#ATVCommandState|PRM#State_LocalForcingActive|ATB#command.state") as IAttribute;
                if (attribute != null)
                {
                    var id = attribute.Parent.Id ?? throw new ArgumentNullException("id");
                    _isInLocalForcing = new State(id, attribute, "MDL#Environment|CFG#ATVCommandState|PRM#State_LocalForcingActive|ATB#command.state", null);
                    _isInLocalForcing.stateChanged += new ZoneStateValueChangedHandler(NotifyStopAllCommandPanel);
                    zoneIdStateValueList.Add(_isInLocalForcing);
                }
            }

            return zoneIdStateValueList;
        }

        private List<string> InitializeCommnadPanel()
        {
            if (_commandManager == null)
            {
                _commandManager = new CommandPanelManager(_systemDevice);

                if (kernel != null)
                {
                    kernel.ElementsProvider.RegisterElement("CommandManager", _commandManager);
                }

            }

            List<string> displayDescriptor = null;
            if (_systemDevice != null)
            {
                // States and descriptors are set up only when the device has at least one sub
                // device.
                if (_systemDevice.SubDevices != null && _systemDevice.SubDevices.Count >= 1)
                {
                    _commandManager.RegisterZoneIdStates(AddCommandPanelStates());

                    // Each iteration replaces displayDescriptor, so with three sub devices the
                    // list returned comes from the third one only.
                    foreach (var deviceBrickInList in _systemDevice.SubDevices.Values)
                    {
                        displayDescriptor = _commandManager.RetreiveDicoZoneIDControl(deviceBrickInList.ExtraDataParametersManager);
                    }
                }
            }
            // Null when no device is cached or it has no sub devices.
            return displayDescriptor;
        }

        public void NotifyStopAllCommandPanel(object sender)
        {
            // Local forcing shows the dialog and sends ZoneInitialise, then falls through to the
            // synchronization checks, so a second ZoneInitialise can follow.
            if (_isInLocalForcing != null && _isInLocalForcing.value == Boolean.TrueString)
            {
                var safetyDialogBox = new DisplaySafetyDialogBox();
                safetyDialogBox.DisplayLocalForcingScreen(kernel);
                SendInfoToHMI("ZoneInitialise", null);
            }
            // "NO" or Boolean.TrueString resets the zones and stops; EnableControlPanel is never
            // sent in this case.
            if (_isSynchronized.value == "NO" || _isSynchronized.value == Boolean.TrueString)
            {
                SendInfoToHMI("ZoneInitialise", null);
                return;
            }
            // The panel is enabled only when synchronization reads "YES", the user is above
            // Operator level and the AllowModification attribute exists and reads true; otherwise
            // nothing is sent.
            if (_isSynchronized.value == "YES" && kernel.UserLevel != UserLevel.Operator && _allowModification != null && _allowModification.AsBoolean())
            {
                SendInfoToHMI("EnableControlPanel", null);
            }
        }
        #endregion
    }
}
