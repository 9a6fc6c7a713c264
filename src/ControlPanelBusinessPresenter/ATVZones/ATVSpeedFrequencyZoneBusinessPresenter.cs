/*
 * Bridges one drive speed setpoint zone between the device model and the HMI. InitializePresenter
 * stores panelId and initialises the base. It then resolves eight state paths and one command path
 * under CFG#ATVCommandState and hands them to _commandPanelManager. Each resolved state gets a
 * handler that forwards its value, or a true/false flag, to the HMI under a fixed message id. A
 * COMMAND_VALUE set request writes the new value back to the Command_Value path, and
 * ReleasePresenter detaches every handler that registration attached.
 */
using System.Collections.Generic;
using ControlPanelBusinessPresenter.BaseZone;
using UIMessagesLibrary.UISpecificMessages;
using DeviceView.ControlPanel.Common;

namespace ControlPanelBusinessPresenter.ATVZones
{
    /// <summary>
    /// Relays the speed setpoint of the drive to the HMI, together with its minimum, maximum and
    /// labels. Setpoint writes from the HMI go to the Command_Value path.
    /// </summary>
    public class ATVSpeedFrequencyZoneBusinessPresenter : ZoneBaseBusinessPresenter
    {
        /// <summary>
        /// A field that stays null because its path did not resolve never gets a handler, so each
        /// handler below only runs for a resolved state.
        /// </summary>
        private State minValue;
        private State minValueLabel;
        private State maxValue;
        private State maxValueLabel;
        private State valueLabel;
        private State isConnected;
        private State valueAllowed;
        private State value;

        /// <summary>
        /// Command handle for Command_Value, resolved in CommandsPathToRegister and unhooked in
        /// ReleasePresenter.
        /// </summary>
        private Command valueCommand;

        /// <summary>
        /// Message ids sent to the HMI by the state handlers. ALLOWED_ZONE and ENABLED_ZONE carry a
        /// bool; the others carry the raw state value.
        /// </summary>
        private const string ALLOWED_ZONE = "ALLOWED_ZONE";
        private const string ENABLED_ZONE = "ENABLED_ZONE";
        private const string MIN_VALUE_CHANGED = "MIN_VALUE_CHANGED";
        private const string MAX_VALUE_CHANGED = "MAX_VALUE_CHANGED";
        private const string MIN_VALUE_LABEL_CHANGED = "MIN_VALUE_LABEL_CHANGED";
        private const string MAX_VALUE_LABEL_CHANGED = "MAX_VALUE_LABEL_CHANGED";
        private const string VALUE_LABEL_CHANGED = "VALUE_LABEL_CHANGED";
        /// <summary>
        /// The only infoId that SetInfoIdValue acts on when the HMI writes a setpoint.
        /// </summary>
        private const string COMMAND_VALUE = "COMMAND_VALUE";
        private const string COMMAND_VALUE_CHANGED = "COMMAND_VALUE_CHANGED";
        /// <summary>
        /// Builds the list handed to RegisterZoneIdStates. A path that resolves to null is left out
        /// and gets no handler, so the list may hold fewer than eight states, or none.
        /// </summary>
        protected override List<State> StatesPathToRegister()
        {
            #region Infos registerd
            var states = new List<State>();

            isConnected =
                RetreiveStateFromPath("MDL#Environment|CFG#ATVCommandState|PRM#State_IsConnected|ATB#command.state");
            if (isConnected != null)
            {
                // The handler is attached before InitializePresenter registers the list, so it is
                // already in place once the state is registered.
                isConnected.stateChanged += NotifyConnectedStateChanged;
                states.Add(isConnected);
            }
            minValue =
                RetreiveStateFromPath("MDL#Environment|CFG#ATVCommandState|PRM#State_MinValue|ATB#command.value");
            if (minValue != null)
            {
                minValue.stateChanged += MinValueChanged;
                states.Add(minValue);
            }
            maxValue =
                RetreiveStateFromPath("MDL#Environment|CFG#ATVCommandState|PRM#State_MaxValue|ATB#command.value");
            if (maxValue != null)
            {
                maxValue.stateChanged += MaxValueChanged;
                states.Add(maxValue);
            }
            maxValueLabel =
                RetreiveStateFromPath(
                    "MDL#Environment|CFG#ATVCommandState|PRM#State_MaxValueLabel|ATB#command.label");
            if (maxValueLabel != null)
            {
                maxValueLabel.stateChanged += MaxValueLabelChanged;
                states.Add(maxValueLabel);
            }
            minValueLabel =
                RetreiveStateFromPath(
                    "MDL#Environment|CFG#ATVCommandState|PRM#State_MinValueLabel|ATB#command.label");
            if (minValueLabel != null)
            {
                minValueLabel.stateChanged += MinValueLabelChanged;
                states.Add(minValueLabel);
            }
            valueLabel =
                RetreiveStateFromPath("MDL#Environment|CFG#ATVCommandState|PRM#State_ValueLabel|ATB#command.label");
            if (valueLabel != null)
            {
                valueLabel.stateChanged += ValueLabelChanged;
                states.Add(valueLabel);
            }
            valueAllowed =
                RetreiveStateFromPath(
                    "MDL#Environment|CFG#ATVCommandState|PRM#State_ValueAllowed|ATB#command.state");
            if (valueAllowed != null)
            {
                valueAllowed.stateChanged += NotifyValueAllowedStateChanged;
                states.Add(valueAllowed);
            }
            // The same Command_Value path is read here as a state and also registered as a
            // command. A value change is therefore echoed to the HMI as COMMAND_VALUE_CHANGED.
            value =
                RetreiveStateFromPath("MDL#Environment|CFG#ATVCommandState|PRM#Command_Value|ATB#command.value");
            if (value != null)
            {
                value.stateChanged += CommandValueChanged;
                states.Add(value);
            }
            return states;
            #endregion
        }

        /// <summary>
        /// Resolves the same Command_Value path as the value state, this time as a command. Returns
        /// an empty list when it cannot be resolved.
        /// </summary>
        protected override List<Command> CommandsPathToRegister()
        {
            var commands = new List<Command>();

            valueCommand =
                RetreiveCommandFromPath("MDL#Environment|CFG#ATVCommandState|PRM#Command_Value|ATB#command.value");
            if (valueCommand != null)
            {
                valueCommand.commandChanged += NotifyWriteValueCommandSuccess;
                // ServiceId is set here, before InitializePresenter passes the list to
                // RegisterServiceIdCommands.
                valueCommand.ServiceId = "CommandValueService";
                commands.Add(valueCommand);
            }
            return commands;
        }

        /// <summary>
        /// Only COMMAND_VALUE is handled, and newValue is written as it is. Other infoIds return
        /// the response without writing anything.
        /// </summary>
        protected override KernelInterfaces.Techno.UiResponseMessage SetInfoIdValue(string infoId, object newValue)
        {
            // The response is built from infoId alone and returned whatever the switch does, so an
            // unknown, null or empty infoId still gets a SetInfoRsp.
            var re = new SetInfoRsp(infoId);
            if (!string.IsNullOrEmpty(infoId))
            {
                switch (infoId)
                {
                    case COMMAND_VALUE:
                        {
                            // The value goes out by path, not through the valueCommand field.
                            WriteCommand_StateInExtraPM("MDL#Environment|CFG#ATVCommandState|PRM#Command_Value|ATB#command.value", newValue);
                            break;
                        }
                }
            }
            return re;
        }
        /// <summary>
        /// Returns false and registers nothing when panelId is null. The base is initialised before
        /// the states and commands are resolved.
        /// </summary>
        public override bool InitializePresenter(string panelId)
        {
            var result = false;
            // The result becomes true as soon as panelId is non-null. It does not depend on
            // whether any path resolved or whether the manager exists.
            if (panelId != null)
            {
                this.panelId = panelId;
                result = true;

                base.InitializePresenter(panelId);
                {
                    #region Retrieve State/Command via binding reference

                    // States are resolved before commands. Both lists are built even when the
                    // manager is null, so the state handlers are attached regardless.
                    var states = StatesPathToRegister();
                    var commands = CommandsPathToRegister();

                    #endregion

                    #region Register state and Command
                    // Without a manager the states keep their handlers, but nothing is registered.
                    if (_commandPanelManager != null)
                    {
                        _commandPanelManager.RegisterZoneIdStates(states);
                        _commandPanelManager.RegisterServiceIdCommands(commands);
                    }
                    #endregion
                }

            }
            return result;
        }
        /// <summary>
        /// Only detaches handlers and always returns true.
        /// </summary>
        public override bool ReleasePresenter()
        {
            #region supression Event (Zone Enabled/Zone Alowed etc..._m)
            // suppress every Event Handler that can have been connected

            if (isConnected != null) isConnected.stateChanged -= NotifyConnectedStateChanged;
            // Each field is null-checked. Any path that failed to resolve during
            // registration is skipped here.
            if (minValue != null) minValue.stateChanged -= MinValueChanged;
            if (maxValue != null) maxValue.stateChanged -= MaxValueChanged;
            if (maxValueLabel != null) maxValueLabel.stateChanged -= MaxValueLabelChanged;
            if (minValueLabel != null) minValueLabel.stateChanged -= MinValueLabelChanged;
            if (valueLabel != null) valueLabel.stateChanged -= ValueLabelChanged;
            if (valueAllowed != null) valueAllowed.stateChanged -= NotifyValueAllowedStateChanged;
            if (valueCommand != null) valueCommand.commandChanged -= NotifyWriteValueCommandSuccess;
            if (value != null) value.stateChanged -= CommandValueChanged;
            #endregion

            return true;
        }

        // State has changed our action
        public void NotifyValueAllowedStateChanged(object sender)
        {
            // true.ToString() is "True", so the flag sent is true only when the state's value
            // equals that text. Any other value sends false.
            SendInfoToHMI(ALLOWED_ZONE, valueAllowed.value == true.ToString());
        }
        public void NotifyWriteValueCommandSuccess(object sender, object[] result)
        {
          
        }
        // State has changed our action
        public void NotifyConnectedStateChanged(object sender)
        {
            // Same test as ALLOWED_ZONE: ENABLED_ZONE follows State_IsConnected and is true only
            // for a value equal to "True".
            SendInfoToHMI(ENABLED_ZONE, isConnected.value == true.ToString());
        }
        /// <summary>
        /// Each handler forwards the raw state value to the HMI under its own message id.
        /// </summary>
        public void MinValueChanged(object sender)
        {
            SendInfoToHMI(MIN_VALUE_CHANGED, minValue.value);
        }
        public void MaxValueChanged(object sender)
        {
            SendInfoToHMI(MAX_VALUE_CHANGED, maxValue.value);
        }
        public void MinValueLabelChanged(object sender)
        {
            SendInfoToHMI(MIN_VALUE_LABEL_CHANGED, minValueLabel.value);
        }
        public void MaxValueLabelChanged(object sender)
        {
            SendInfoToHMI(MAX_VALUE_LABEL_CHANGED, maxValueLabel.value);
        }
        public void ValueLabelChanged(object sender)
        {
            SendInfoToHMI(VALUE_LABEL_CHANGED, valueLabel.value);
        }
        public void CommandValueChanged(object sender)
        {
            SendInfoToHMI(COMMAND_VALUE_CHANGED, value.value);
        }

    }
}
