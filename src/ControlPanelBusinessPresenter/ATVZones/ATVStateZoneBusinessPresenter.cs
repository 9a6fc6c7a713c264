/*
 * Shows the drive's status label in the HMI. It binds the current and main status label states,
 * and a change in either sends the current label's value as UPDATE_STATUS. No commands are bound,
 * so the panel manager receives an empty command list. InitializePresenter must run before any
 * update can be sent.
 */
using System.Collections.Generic;
using ControlPanelBusinessPresenter.BaseZone;
using DeviceView.ControlPanel.Common;

namespace ControlPanelBusinessPresenter.ATVZones
{
    public class ATVStateZoneBusinessPresenter : ZoneBaseBusinessPresenter
    {
        private State statusLabel;
        private State mainStatusLabel;

        private const string UPDATE_STATUS = "UPDATE_STATUS";
        /// <summary>
        /// Both labels share one handler, so a change in the main label re-sends the current
        /// label's value rather than its own.
        /// </summary>
        protected override List<State> StatesPathToRegister()
        {
            var states = new List<State>();

            statusLabel = RetreiveStateFromPath("MDL#Environment|CFG#ATVCommandState|PRM#State_CurrentStatusLabel|ATB#command.label");
            if (statusLabel != null)
            {
                statusLabel.stateChanged += NotifyCurrentStatusStateChanged;
                states.Add(statusLabel);
            }

            mainStatusLabel = RetreiveStateFromPath("MDL#Environment|CFG#ATVCommandState|PRM#State_StatusLabel|ATB#command.label");
            if (mainStatusLabel != null)
            {
                mainStatusLabel.stateChanged += NotifyCurrentStatusStateChanged;
                states.Add(mainStatusLabel);
            }
            return states;
        }

        protected override List<Command> CommandsPathToRegister()
        {
            var commands = new List<Command>();
            return commands;
        }
        /// <summary>
        /// Returns false for a null panelId. Otherwise it stores the id, initializes the base,
        /// binds the label states and registers them with the panel manager when one exists.
        /// </summary>
        public override bool InitializePresenter(string panelId)
        {
            var result = false;
            if (panelId != null)
            {
                this.panelId = panelId;
                result = true;

                base.InitializePresenter(panelId);
                {
                    #region Retrieve State/Command via binding reference

                    var states = StatesPathToRegister();
                    var commands = CommandsPathToRegister();

                    #endregion

                    #region Register state and Command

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
        /// Removes the handler from statusLabel when that state is bound and has subscribers. It
        /// always returns true.
        /// </summary>
        public override bool ReleasePresenter()
        {
            if (statusLabel != null && statusLabel.stateChanged != null)
            {
                statusLabel.stateChanged -= NotifyCurrentStatusStateChanged;
            }
            return true;
        }

        /// <summary>
        /// Nothing is sent while statusLabel is unbound. The value goes out wrapped in a
        /// one-element array.
        /// </summary>
        public void NotifyCurrentStatusStateChanged(object sender)
        {
            if (statusLabel != null)
            {
                SendInfoToHMI(UPDATE_STATUS, new object[] { statusLabel.value });
            }
        }
    }
}
