/*
 * Presents the connect/disconnect zone of a control panel to the HMI, backed by attributes in the
 * system device's extra parameter model. On initialization it resolves three states and two
 * commands from that model, subscribes to their change events and registers them with the command
 * panel manager. HMI set requests write command attributes. Command results then start or stop the
 * asynchronous "CommandBackGroundManager" service and update the stored connected state. State
 * changes are pushed back to the HMI as info events, and ReleasePresenter removes every
 * subscription made at initialization.
 */
using System;
using System.Collections.Generic;
using ParametersManager.Architecture;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using KernelInterfaces.Techno;
using GUILibraryInterfaces.UIPresenter;
using ArchitectureLayer.Services;
using UIMessagesLibrary.UISpecificMessages;
using RENLAVO.SysDev.Architecture;
using DeviceView.ControlPanel.BaseZone;
using DeviceView.ControlPanel.Common;
using DeviceView.ControlPanel.Architecture;
using ControlPanelBusinessPresenter.BaseZone;

namespace ControlPanelBusinessPresenter.ATVZones
{
    public class ATVActiveZoneBusinessPresenter : ZoneBaseBusinessPresenter, IAsynchronousServiceLauncher
    {
        /// <summary>
        /// The first four ids are accepted by SetInfoIdValue, IS_CONNECTED_STATUS, SAFETY_DIALOG
        /// and SERVICE_BACKGROUND_RUN by GetInfoIdValue, and the rest are only sent to the HMI
        /// through SendInfoToHMI.
        /// </summary>
        private const string COMMAND_CONNECT = "COMMAND_CONNECT";
        private const string COMMAND_DISCONNECT = "COMMAND_DISCONNECT";
        private const string STATE_IS_CONNECTED = "STATE_IS_CONNECTED";
        private const string STOP_BACKGROUND_SERVICE = "STOP_BACKGROUND_SERVICE";
        private const string INITIALIZE = "INITIALIZE";
        private const string ALLOWED_ZONE = "ALLOWED_ZONE";
        private const string UPDATE_ZONE_BUTTONS = "UPDATE_ZONE_BUTTONS";
        private const string ENABLED_ZONE = "ENABLED_ZONE";
        private const string IS_CONNECTED_STATUS = "IS_CONNECTED_STATUS";
        private const string SAFETY_DIALOG = "SAFETY_DIALOG";
        private const string SERVICE_BACKGROUND_RUN = "SERVICE_BACKGROUND_RUN";
        private const string DISABLE_INACTIVATE_BTN = "DISABLE_INACTIVATE_BTN";


        /// <summary>
        /// Each state or command stays null when its path is missing from the model, so every
        /// subscribe and unsubscribe is guarded by a null check.
        /// </summary>
        private State isConnected;
        private State isRunning;
        private State activateIsAllowed;
        private Command connect;
        private Command disconnect;
        /// <summary>
        /// Holds what ExecuteAsynchronousDeviceService returned when the background service was
        /// started. It is cleared when a service other than "DtmSutService" reports that it
        /// finished.
        /// </summary>
        private bool serviceBackgroundRun = false;
        readonly DisplaySafetyDialogBox displaySafetyDialogBox= new DisplaySafetyDialogBox();
        /// <summary>
        /// Resolved lazily by SutControlPanelCount and cached there, apart from the base class's
        /// _systemDevice, although both use the same element path.
        /// </summary>
        SystemDeviceBrick systemDevice;

        /// <summary>
        /// Only states whose attribute exists are subscribed and returned, so the list may hold
        /// zero to three entries.
        /// </summary>
        protected override List<State> StatesPathToRegister()
        {
            List<State> states = new List<State>();



            //Command State

            isConnected = RetreiveStateFromPath("MDL#Environment|CFG#ATVCommandState|PRM#State_IsConnected|ATB#command.state");

            if (null != isConnected)
            {
                isConnected.stateChanged += NotifyConnectedStateChanged;
                states.Add(isConnected);
            }


            isRunning = RetreiveStateFromPath("MDL#Environment|CFG#ATVCommandState|PRM#State_Running|ATB#command.state");

            if (null != isRunning)
            {
                isRunning.stateChanged += NotifyMotorRunningStateChanged;
                states.Add(isRunning);

            }



            activateIsAllowed = RetreiveStateFromPath("MDL#Environment|CFG#ATVCommandState|PRM#State_ActiveCommandAllowed|ATB#command.state");

            if (null != activateIsAllowed)
            {
                activateIsAllowed.stateChanged += NotifyActivateAllowedStateChanged;
                states.Add(activateIsAllowed);
            }

            return states;
        }

        /// <summary>
        /// The ServiceId set on each command is the service name under which the command panel
        /// manager registers it.
        /// </summary>
        protected override List<Command> CommandsPathToRegister()
        {
            List<Command> commands = new List<Command>();


            //Command 

            connect = RetreiveCommandFromPath("MDL#Environment|CFG#ATVCommandState|PRM#Command_Connect|ATB#command.state");
            if (null != connect)
            {
                connect.commandChanged += this.NotifyWriteConnectCommandSuccess;
                connect.ServiceId = "ConnectCommandService";
                commands.Add(connect);
            }

            disconnect = RetreiveCommandFromPath("MDL#Environment|CFG#ATVCommandState|PRM#Command_Disconnect|ATB#command.state");
            if (null != disconnect)
            {
                disconnect.commandChanged += this.NotifyWriteDisonnectCommandSuccess;
                disconnect.ServiceId = "DisconnectCommandService";
                commands.Add(disconnect);
            }

            return commands;
        }



        /// <summary>
        /// A null panelId returns false without touching the base. An empty one passes this check,
        /// but the base call then throws.
        /// </summary>
        public override bool InitializePresenter(string panelId)
        {
            bool result = false;

            if (panelId != null)
            {
                this.panelId = panelId;
                result = true;

                // Must come before the registration calls below, because the base call loads the
                // extra parameter model that RetreiveStateFromPath and RetreiveCommandFromPath
                // read.
                base.InitializePresenter(panelId);

                List<State> states = StatesPathToRegister();
                List<Command> commands = CommandsPathToRegister();

                // When no command manager was found, the handlers stay subscribed but nothing is
                // registered.
                if (null != _commandPanelManager)
                {
                    _commandPanelManager.RegisterZoneIdStates(states);
                    _commandPanelManager.RegisterServiceIdCommands(commands);
                }
            }
            return result;
        }

        public override bool ReleasePresenter()
        {


            if (null != isConnected)
            {
                isConnected.stateChanged -= NotifyConnectedStateChanged;
            }
            if (null != connect)
            {
                connect.commandChanged -= this.NotifyWriteConnectCommandSuccess;
            }
            if (null != disconnect)
            {
                disconnect.commandChanged -= this.NotifyWriteDisonnectCommandSuccess;
            }

            if (null != isRunning)
            {
                isRunning.stateChanged -= NotifyMotorRunningStateChanged;
            }
            if (null != activateIsAllowed)
            {
                activateIsAllowed.stateChanged -= NotifyActivateAllowedStateChanged;
            }

            return true;
        }




        #region IAsynchronousServiceLauncher

        public void NotifyAsynchronousServiceExecutionFinished(string serviceId, IServiceOwner owner, object[] result)
        {
            // "DtmSutService" is the counter launched by SutControlPanelCount, and its completion
            // is ignored. Any other completion, such as the background service, clears the run
            // flag and asks the HMI to reinitialize if still connected.
            if (serviceId != "DtmSutService")
            {
                serviceBackgroundRun = false;
                if (isConnected.value == bool.TrueString)
                {
                    SendInfoToHMI(INITIALIZE);

                }

            }
        }

        #endregion

        /// <summary>
        /// Null, empty or unknown ids do nothing and return an empty SetInfoRsp.
        /// </summary>
        protected override UiResponseMessage SetInfoIdValue(string infoId, object newValue)
        {
            SetInfoRsp rsp = new SetInfoRsp(infoId);

            if (!string.IsNullOrEmpty(infoId))
            {
                switch (infoId)
                {
                    case COMMAND_CONNECT:
                        WriteCommand_StateInExtraPM("MDL#Environment|CFG#ATVCommandState|PRM#Command_Connect|ATB#command.state", newValue);
                        // Each connect request also launches the counter service, whatever value
                        // was written.
                        SutControlPanelCount();
                        break;

                    case COMMAND_DISCONNECT:
                        WriteCommand_StateInExtraPM("MDL#Environment|CFG#ATVCommandState|PRM#Command_Disconnect|ATB#command.state", newValue);

                        break;

                    case STATE_IS_CONNECTED:
                        WriteCommand_StateInExtraPM("MDL#Environment|CFG#ATVCommandState|PRM#State_IsConnected|ATB#command.state", newValue);

                        break;

                    case STOP_BACKGROUND_SERVICE:
                        StopBackgroundService();
                        break;
                }
            }

            return rsp;
        }

        /// <summary>
        /// Runs the "DtmSutService" device service with the "ControlPanelCounter" argument, but
        /// only when the system device resolves and exposes that service. Otherwise it does
        /// nothing.
        /// </summary>
        private void SutControlPanelCount()
        {
            if (systemDevice == null && kernel != null)
                systemDevice = kernel.ElementsProvider.GetElement<DeviceBrick>(kernel.DomainId + "#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice") as SystemDeviceBrick;
            if (systemDevice != null && systemDevice.AsynchronousServiceExists("DtmSutService"))
                systemDevice.ExecuteAsynchronousDeviceService("DtmSutService", this, new Object[] { "ControlPanelCounter" });
        }

        /// <summary>
        /// Unlike the base, the response carries the requested InfoId. Ids not listed here fall
        /// through to the base implementation.
        /// </summary>
        protected override UiResponseMessage GetInfoIdValue(string infoId)
        {
            GetInfoRsp rsp = new GetInfoRsp(this.panelId);
            rsp.InfoId = infoId;

            if (!string.IsNullOrEmpty(infoId))
            {
                switch (infoId)
                {
                    case IS_CONNECTED_STATUS:
                        rsp.Value = (isConnected.value == bool.TrueString);
                        break;

                    case SAFETY_DIALOG:
                        rsp.Value = displaySafetyDialogBox.DisplayDangerScreen(kernel);                      
                        break;

                    case SERVICE_BACKGROUND_RUN:
                        rsp.Value = serviceBackgroundRun;
                        break;
                    default:
                        return base.GetInfoIdValue(infoId);

                }
            }


            return rsp;
        }

        /// <summary>
        /// Arguments may be null when the connect result carried none.
        /// </summary>
        private void StartBackGroundService(object[] arguments)
        {
            serviceBackgroundRun = _systemDevice.ExecuteAsynchronousDeviceService("CommandBackGroundManager", this, arguments);

        }

        private void StopBackgroundService()
        {

            _systemDevice.StopAsynchronousDeviceService("CommandBackGroundManager");
        }

        #region Notify Methods

        /// <summary>
        /// These handlers compare against bool.TrueString because writes go through
        /// value.ToString(). Writing true stores "True", which is the exact text checked here.
        /// </summary>
        public void NotifyActivateAllowedStateChanged(object sender)
        {

            SendInfoToHMI(ALLOWED_ZONE, activateIsAllowed.value == bool.TrueString);
        }

        public void NotifyConnectedStateChanged(object sender)
        {

            SendInfoToHMI(UPDATE_ZONE_BUTTONS, isConnected.value == bool.TrueString);


        }
        /// <summary>
        /// While the motor runs, the zone and the inactivate button are disabled. When it stops,
        /// they are re-enabled only if the device is online; when offline, no event is sent.
        /// </summary>
        public void NotifyMotorRunningStateChanged(object sender)
        {
            if (isRunning.value == bool.TrueString)
            {
                SendInfoToHMI(DISABLE_INACTIVATE_BTN, false);
                SendInfoToHMI(ENABLED_ZONE, false);
               
            }
            else
            {

                if (IsOnline()){
                 SendInfoToHMI(DISABLE_INACTIVATE_BTN, true);
                 SendInfoToHMI(ENABLED_ZONE, true);

                }

            }
        }
        /// <summary>
        /// The zone is re-enabled first in every case. A result whose first element is the boolean
        /// true counts as success. For example, {true, new object[]{5}} marks the state connected
        /// and starts the background service with {5}, while {true} starts it with null. Any other
        /// result only resends the current connected state so the HMI buttons match it.
        /// </summary>
        public void NotifyWriteConnectCommandSuccess(object sender, object[] result)
        {
            object[] arguments = null;
            SendInfoToHMI(ENABLED_ZONE, true);

            if (null != result && result[0] is bool && (bool)result[0] == true)
            {

                if (result.Length > 1 && result[1] is object[]) { arguments = (object[])result[1]; }
                WriteCommand_StateInExtraPM("MDL#Environment|CFG#ATVCommandState|PRM#State_IsConnected|ATB#command.state", true);

                StartBackGroundService(arguments);

            }
            else
            {

                SendInfoToHMI(UPDATE_ZONE_BUTTONS, isConnected.value == bool.TrueString);

            }
        }

        /// <summary>
        /// Re-enables the zone only when online. On success it marks the state disconnected and
        /// stops the background service if it was started. Otherwise it resends the current
        /// connected state to the HMI buttons.
        /// </summary>
        public void NotifyWriteDisonnectCommandSuccess(object sender, object[] result)
        {

            if (IsOnline())
            {

                SendInfoToHMI(ENABLED_ZONE, true);

            }



            if (null != result && result[0] is bool && (bool)result[0] == true)
            {

                WriteCommand_StateInExtraPM("MDL#Environment|CFG#ATVCommandState|PRM#State_IsConnected|ATB#command.state", false);
          

                if (serviceBackgroundRun)
                {
                    StopBackgroundService();
                }


            }
            else
            {


                SendInfoToHMI(UPDATE_ZONE_BUTTONS, isConnected.value == bool.TrueString);
            }
        }

        #endregion

    }


}
