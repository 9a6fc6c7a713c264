/*
 * Presents one connection state and one command to the HMI panel for this zone.
 * InitializePresenter stores the panel id and runs the base initialization. It then resolves the
 * state and the command from their model paths, subscribes handlers and registers both with the
 * command panel manager. Connection changes are pushed to the HMI as a boolean. An HMI write whose
 * id is the command path goes to the model through WriteCommand_StateInExtraPM, and
 * ReleasePresenter detaches the state handler before the base release.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DeviceView.ControlPanel.Common;
using ControlPanelBusinessPresenter.BaseZone;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace ControlPanelBusinessPresenter.ATVZones
{
    public class ATVDeviceVisualLocalizationZoneBusinessPresenter : ZoneBaseBusinessPresenter
    {
        // States
        State isConnected;
        // Commands
        Command reset;

        /// <summary>
        /// Key passed to SendInfoToHMI on each connection change.
        /// </summary>
        private const string IS_CONNECTED_VALUE_CHANGE = "IsConnectedValueChange";

        protected override List<State> StatesPathToRegister()
        {
            List<State> state = new List<State>();

            // A null result means the path did not resolve; the state is then neither subscribed
            // nor registered, and the returned list can be empty.
            isConnected = RetreiveStateFromPath("MDL#Environment|CFG#ATVCommandState|PRM#State_IsConnected|ATB#command.state");
            if (isConnected != null)
            {
                isConnected.stateChanged += new ZoneStateValueChangedHandler(NotifyConnectedStateChanged);
                state.Add(isConnected);
            }

            return state;
        }

        protected override List<Command> CommandsPathToRegister()
        {
            List<Command> commands = new List<Command>();

            reset = RetreiveCommandFromPath("MDL#Environment|CFG#ATVCommandState|PRM#Command_DeviceVisualLocalization|ATB#command.state");
            if (reset != null)
            {
                reset.commandChanged += new ZoneCommandValueChangedHandler(NotifyDeviceVisualLocalizationCommandSuccess);
                // The service id is the name under which RegisterServiceIdCommands records this
                // command.
                reset.ServiceId = "DeviceVisualLocalizationCommandService";
                commands.Add(reset);
            }

            return commands;
        }

        /// <summary>
        /// InitializePresenter method to init zone
        /// zone registration to the CommandPanelManager
        /// Register services which must be reveived from HMI
        /// </summary>
        public override bool InitializePresenter(string panelid)
        {
            bool initcorrect = false;
            // A null panel id returns false and skips base initialization and all resolving, so
            // the fields stay null.
            if (panelid != null)
            {
                //enregistre l'id du panel
                panelId = panelid;
                initcorrect = true;
                base.InitializePresenter(panelid);

                List<State> states = StatesPathToRegister();
                List<Command> commands = CommandsPathToRegister();
                // The manager is only tested after base initialization; if it is still null, the
                // state and command are resolved and subscribed but never registered.
                if (_commandPanelManager != null)
                {
                    _commandPanelManager.RegisterZoneIdStates(states);
                    _commandPanelManager.RegisterServiceIdCommands(commands);
                }
            }
            return initcorrect;
        }

        public override bool ReleasePresenter()
        {
            if (isConnected != null)
            {
                // Removing a newly created delegate works because delegate equality compares
                // target and method, so this undoes the subscription made in StatesPathToRegister.
                isConnected.stateChanged -= new ZoneStateValueChangedHandler(NotifyConnectedStateChanged);
            }

            return base.ReleasePresenter();
        }

        protected override UiResponseMessage SetInfoIdValue(string infoId, object newValue)
        {
            SetInfoRsp retVal = new SetInfoRsp(infoId);
            if (!string.IsNullOrEmpty(infoId))
            {
                // Only this exact path is handled; any other id, empty or null, returns the
                // response as constructed.
                if (infoId == "MDL#Environment|CFG#ATVCommandState|PRM#Command_DeviceVisualLocalization|ATB#command.state")
                {
                    // DeviceVisualLocalization command
                    retVal.Success = WriteCommand_StateInExtraPM("MDL#Environment|CFG#ATVCommandState|PRM#Command_DeviceVisualLocalization|ATB#command.state", newValue);
                }
            }
            return retVal;
        }

        #region Notify HMI

        /// <summary>
        /// Model values are strings, and == is an ordinal, case-sensitive match with
        /// Boolean.TrueString ("True"), so "true" or null send false.
        /// </summary>
        private void NotifyConnectedStateChanged(Object sender)
        {
            // sends the new info
            SendInfoToHMI(IS_CONNECTED_VALUE_CHANGE, isConnected.value == Boolean.TrueString);
        }

        private void NotifyDeviceVisualLocalizationCommandSuccess(object sender, object[] serviceresult)
        {
        }

        #endregion
    }
}
