/*
 * Wraps the direction, frequency and speed attributes of the extra-data parameter model as states.
 * It subscribes to each one that resolves and registers them with the panel manager after base
 * initialization. Each change is sent to the screen as a one-element event, with direction as a
 * boolean and frequency and speed as their raw text. ReleasePresenter removes the three
 * subscriptions.
 */
using System.Collections.Generic;
using KernelInterfaces.Techno;
using GUILibraryInterfaces.UIPresenter;
using ControlPanelBusinessPresenter.BaseZone;
using DeviceView.ControlPanel.Common;
using RENLAVO.SysDev.Architecture;

namespace ControlPanelBusinessPresenter.ATVZones
{
    /// <summary>
    /// Read-only zone: it only forwards direction, frequency and speed changes to the screen and
    /// registers no commands.
    /// </summary>
    public class ATVCurrentValueZoneBusinessPresenter : ZoneBaseBusinessPresenter
    {
        /// <summary>
        /// The screen gets these exact strings, such as "ForwardStateChnage", as info ids, so the
        /// matching screen-side handling must use the same spelling.
        /// </summary>
        private const string UPDATE_FORWARD_STATE = "ForwardStateChnage";
        private const string UPDATE_FREQUENCY_VALUE = "FrequencyValueChange";
        private const string UPDATE_MOTOR_SPEED_VALUE = "MotorSpeedValueChange";

        State isForwarding;
        State frequencyValue;
        State motorSpeed;

        protected override List<State> StatesPathToRegister()
        {
            List<State> states = new List<State>();

            // Direction comes from the device states' value attribute, not from ATVCommandState.
            this.isForwarding = RetreiveStateFromPath("MDL#Environment|CFG#States|CFG#DeviceStates|PRM#RunningForward|ATB#value");
            if (null != isForwarding)
            {
                isForwarding.stateChanged += this.NotifyForwardingStateChanged;

                states.Add(isForwarding);
            }

            // Frequency is read from its frequency.value attribute, while speed below uses
            // command.value.
            this.frequencyValue = RetreiveStateFromPath("MDL#Environment|CFG#ATVCommandState|PRM#State_FrequencyValue|ATB#frequency.value");
            if (null != frequencyValue)
            {
                frequencyValue.stateChanged += this.NotifyMotorFrequencyChnaged;
                states.Add(frequencyValue);
            }

            this.motorSpeed = RetreiveStateFromPath("MDL#Environment|CFG#ATVCommandState|PRM#State_MotorSpeedValue|ATB#command.value");
            if (null != motorSpeed)
            {
                motorSpeed.stateChanged += this.NotifyMotorSpeedChnaged;
                states.Add(motorSpeed);
            }


            // Only states whose path resolved are returned; a missing one is neither subscribed
            // nor registered, and its changes never reach the screen.
            return states;
        }

        protected override List<Command> CommandsPathToRegister()
        {
            return new List<Command>();
        }

        /// <summary>
        /// A null id returns false; an empty id or a missing kernel makes the base call throw
        /// before any state is looked up.
        /// </summary>
        public override bool InitializePresenter(string panelid)
        {
            bool result = false;

            if (panelid != null)
            {
                this.panelId = panelid;
                result = true;

                base.InitializePresenter(panelid);

                // No commands are registered, since CommandsPathToRegister returns an empty list.
                List<State> states = StatesPathToRegister();

                if (null != _commandPanelManager)
                {
                    _commandPanelManager.RegisterZoneIdStates(states);
                }
            }
            return result;
        }


        public override bool ReleasePresenter()
        {
            if (null != isForwarding)
            {
                isForwarding.stateChanged -= NotifyForwardingStateChanged;
            }

            if (null != frequencyValue)
            {
                frequencyValue.stateChanged -= NotifyMotorFrequencyChnaged;
            }

            if (null != motorSpeed)
            {
                motorSpeed.stateChanged -= NotifyMotorSpeedChnaged;
            }

            // Returns the base result, which is always true.
            return base.ReleasePresenter();
        }


        #region Notify Methods


        /// <summary>
        /// Only the text "True" gives true, so not forwarding, unknown text and null all reach the
        /// screen as false.
        /// </summary>
        private void NotifyForwardingStateChanged(object sender)
        {

            SendInfoToHMI(UPDATE_FORWARD_STATE, (isForwarding.value == bool.TrueString));


        }
        private void NotifyMotorFrequencyChnaged(object sender)
        {


            // The raw state text is sent with no conversion, unlike the boolean states, which are
            // compared with bool.TrueString.
            SendInfoToHMI(UPDATE_FREQUENCY_VALUE, frequencyValue.value);

        }
        private void NotifyMotorSpeedChnaged(object sender)
        {


            // No range or format is applied; whatever text the attribute holds, possibly null, is
            // passed on.
            SendInfoToHMI(UPDATE_MOTOR_SPEED_VALUE, motorSpeed.value);

        }


        #endregion

    }
}
