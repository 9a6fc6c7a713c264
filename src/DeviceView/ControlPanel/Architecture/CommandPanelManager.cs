using System;
using System.Collections.Generic;
using ArchitectureLayer.Services;
using DeviceView.ControlPanel.Common;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using RENLAVO.SysDev.Architecture;

namespace DeviceView.ControlPanel.Architecture
{
    /// <summary>
    /// Runs the drive control panel: the zones register their states and commands here (the
    /// command panel presenter registers the manager as kernel element "CommandManager").
    /// A registered state raises its stateChanged event whenever its attribute changes; writing
    /// a registered command's attribute runs the command's device service and reports the
    /// result through the command's commandChanged event.
    /// </summary>
    public class CommandPanelManager : IAsynchronousServiceLauncher
    {
        /// <summary>
        /// Configuration of the extra-data model holding the control panel's commands and
        /// states.
        /// </summary>
        public const string CommandStateConfigurationPath = "MDL#Environment|CFG#ATVCommandState";

        /// <summary>
        /// Zones of the control panel, each with the parameter (of the ATVCommandState
        /// configuration) that a device needs to offer the zone. The zone ids are the names of
        /// the zone presenters without "BusinessPresenter".
        /// </summary>
        private static readonly string[,] ZoneParameters = new string[,]
        {
            { "ATVActiveZone", "Command_Connect" },
            { "ATVRunZone", "Command_Run" },
            { "ATVForwardZone", "Command_Forward" },
            { "ATVSpeedFrequencyZone", "Command_Value" },
            { "ATVAutotuneZone", "Command_Autotune" },
            { "ATVRecentFaultZone", "Command_Reset" },
            { "ATVCurrentValueZone", "State_MotorSpeedValue" },
            { "ATVStateZone", "State_StatusLabel" },
            { "ATVDeviceVisualLocalizationZone", "Command_DeviceVisualLocalization" },
        };

        private readonly object sync = new object();

        private readonly SystemDeviceBrick systemDevice;

        private readonly List<State> states = new List<State>();

        private readonly List<Command> commands = new List<Command>();

        private readonly Dictionary<State, IAttributeValueChangedHandler> stateHandlers = new Dictionary<State, IAttributeValueChangedHandler>();

        private readonly Dictionary<Command, IAttributeValueChangedHandler> commandHandlers = new Dictionary<Command, IAttributeValueChangedHandler>();

        /// <summary>
        /// Commands whose asynchronous service is running, by service id, in launch order.
        /// </summary>
        private readonly Dictionary<string, Queue<Command>> pendingCommands = new Dictionary<string, Queue<Command>>();

        /// <summary>
        /// Commands whose attribute is being reset by the manager itself (no service run).
        /// </summary>
        private readonly HashSet<Command> resetting = new HashSet<Command>();

        /// <summary>
        /// Creates the manager of the control panel of the given system device (may be null:
        /// commands then find no service and fail).
        /// </summary>
        public CommandPanelManager(SystemDeviceBrick systemDevice)
        {
            this.systemDevice = systemDevice;
        }

        /// <summary>
        /// The system device whose drives carry out the commands.
        /// </summary>
        public SystemDeviceBrick SystemDevice
        {
            get { return this.systemDevice; }
        }

        /// <summary>
        /// True once LaunchMonitoreService has run (until Release).
        /// </summary>
        public bool IsMonitoring { get; private set; }

        /// <summary>
        /// Registered states, in registration order.
        /// </summary>
        public IList<State> States
        {
            get
            {
                lock (this.sync)
                {
                    return this.states.ToArray();
                }
            }
        }

        /// <summary>
        /// Registered commands, in registration order.
        /// </summary>
        public IList<Command> Commands
        {
            get
            {
                lock (this.sync)
                {
                    return this.commands.ToArray();
                }
            }
        }

        /// <summary>
        /// Starts following the given states: from now on each change of a state's attribute
        /// raises the state's stateChanged event. Null entries, states without attribute and
        /// states already registered are skipped. When monitoring has already started, each new
        /// state is notified once at once so its zone shows the current value.
        /// </summary>
        public void RegisterZoneIdStates(List<State> zoneIdStates)
        {
            if (zoneIdStates == null)
            {
                return;
            }

            List<State> added = new List<State>();
            lock (this.sync)
            {
                foreach (State state in zoneIdStates)
                {
                    if (state == null || state.attribute == null || this.stateHandlers.ContainsKey(state))
                    {
                        continue;
                    }

                    State registered = state;
                    IAttributeValueChangedHandler handler = (sender, attribute) => registered.NotifyStateChanged();
                    state.attribute.ValueChanged += handler;
                    this.stateHandlers.Add(state, handler);
                    this.states.Add(state);
                    added.Add(state);
                }
            }

            if (this.IsMonitoring)
            {
                foreach (State state in added)
                {
                    state.NotifyStateChanged();
                }
            }
        }

        /// <summary>
        /// Starts carrying out the given commands: from now on writing a command's attribute runs
        /// its service (see <see cref="ExecuteCommand"/>). Null entries, commands without
        /// attribute and commands already registered are skipped.
        /// </summary>
        public void RegisterServiceIdCommands(List<Command> serviceIdCommands)
        {
            if (serviceIdCommands == null)
            {
                return;
            }

            lock (this.sync)
            {
                foreach (Command command in serviceIdCommands)
                {
                    if (command == null || command.attribute == null || this.commandHandlers.ContainsKey(command))
                    {
                        continue;
                    }

                    Command registered = command;
                    IAttributeValueChangedHandler handler = (sender, attribute) => this.OnCommandAttributeChanged(registered);
                    command.attribute.ValueChanged += handler;
                    this.commandHandlers.Add(command, handler);
                    this.commands.Add(command);
                }
            }
        }

        /// <summary>
        /// Starts monitoring: every registered state is notified once, so that every zone shows
        /// the current values; later changes are notified as they happen.
        /// </summary>
        public void LaunchMonitoreService()
        {
            this.IsMonitoring = true;
            foreach (State state in this.States)
            {
                state.NotifyStateChanged();
            }
        }

        /// <summary>
        /// Stops following every state and command and forgets them (the panel is closed).
        /// </summary>
        public void Release()
        {
            lock (this.sync)
            {
                foreach (KeyValuePair<State, IAttributeValueChangedHandler> pair in this.stateHandlers)
                {
                    pair.Key.attribute.ValueChanged -= pair.Value;
                }

                foreach (KeyValuePair<Command, IAttributeValueChangedHandler> pair in this.commandHandlers)
                {
                    pair.Key.attribute.ValueChanged -= pair.Value;
                }

                this.stateHandlers.Clear();
                this.commandHandlers.Clear();
                this.states.Clear();
                this.commands.Clear();
                this.pendingCommands.Clear();
                this.resetting.Clear();
            }

            this.IsMonitoring = false;
        }

        /// <summary>
        /// Ids of the zones a device offers, in display order: a zone is offered when the
        /// device's extra-data model holds the zone's parameter in the ATVCommandState
        /// configuration. Returns an empty list for a device without extra-data model.
        /// </summary>
        public List<string> RetreiveDicoZoneIDControl(IParametersManagerPort extraDataParametersManager)
        {
            List<string> zoneIds = new List<string>();
            if (extraDataParametersManager == null)
            {
                return zoneIds;
            }

            for (int i = 0; i < ZoneParameters.GetLength(0); i++)
            {
                string parameterPath = CommandStateConfigurationPath + "|PRM#" + ZoneParameters[i, 1];
                if (extraDataParametersManager.GetElement(parameterPath) != null)
                {
                    zoneIds.Add(ZoneParameters[i, 0]);
                }
            }

            return zoneIds;
        }

        /// <summary>
        /// Runs the service of a command with the attribute's value as argument and reports the
        /// result through the command's commandChanged event. The service is looked up on the
        /// drives of the system device first, then on the system device itself; a synchronous
        /// service reports at once, an asynchronous one when it has finished. A command whose
        /// service is found nowhere, or fails to start or throws, reports { false, reason }.
        /// </summary>
        public void ExecuteCommand(Command command)
        {
            if (command == null)
            {
                return;
            }

            object[] arguments = new object[] { command.attribute != null ? command.attribute.AsObject() : null };
            object[] result;
            try
            {
                IDeviceBrick owner = this.FindServiceOwner(command.ServiceId, true);
                if (owner != null)
                {
                    result = owner.ExecuteSynchronousDeviceService(command.ServiceId, arguments);
                }
                else
                {
                    owner = this.FindServiceOwner(command.ServiceId, false);
                    if (owner != null)
                    {
                        lock (this.sync)
                        {
                            Queue<Command> queue;
                            if (!this.pendingCommands.TryGetValue(command.ServiceId, out queue))
                            {
                                queue = new Queue<Command>();
                                this.pendingCommands.Add(command.ServiceId, queue);
                            }

                            queue.Enqueue(command);
                        }

                        if (owner.ExecuteAsynchronousDeviceService(command.ServiceId, this, arguments))
                        {
                            // Reported by NotifyAsynchronousServiceExecutionFinished.
                            return;
                        }

                        this.TakePending(command.ServiceId);
                        result = new object[] { false, "The service " + command.ServiceId + " could not be started." };
                    }
                    else
                    {
                        result = new object[] { false, "No device offers the service " + command.ServiceId + "." };
                    }
                }
            }
            catch (Exception exception)
            {
                result = new object[] { false, exception.Message };
            }

            this.EndCommand(command, result);
        }

        /// <summary>
        /// End of an asynchronous command service: reports the result to the oldest command
        /// waiting for that service.
        /// </summary>
        public void NotifyAsynchronousServiceExecutionFinished(string serviceId, IServiceOwner owner, object[] result)
        {
            Command command = this.TakePending(serviceId);
            if (command != null)
            {
                this.EndCommand(command, result);
            }
        }

        private Command TakePending(string serviceId)
        {
            lock (this.sync)
            {
                Queue<Command> queue;
                if (serviceId != null && this.pendingCommands.TryGetValue(serviceId, out queue) && queue.Count > 0)
                {
                    return queue.Dequeue();
                }
            }

            return null;
        }

        /// <summary>
        /// A flag command (the attribute holds True/False) is given by writing True: once done,
        /// the flag goes back to False without running the service again, so the next press
        /// writes True again. A value command keeps its value.
        /// </summary>
        private void EndCommand(Command command, object[] result)
        {
            bool flag;
            if (command.attribute != null && bool.TryParse(command.attribute.AsString(), out flag) && flag)
            {
                lock (this.sync)
                {
                    this.resetting.Add(command);
                }

                try
                {
                    command.attribute.ChangeFrom(this, false, false);
                }
                finally
                {
                    lock (this.sync)
                    {
                        this.resetting.Remove(command);
                    }
                }
            }

            command.NotifyCommandExecuted(result);
        }

        /// <summary>
        /// A written flag command runs only when set to True; a value command runs on every
        /// change.
        /// </summary>
        private void OnCommandAttributeChanged(Command command)
        {
            lock (this.sync)
            {
                if (this.resetting.Contains(command) || !this.commandHandlers.ContainsKey(command))
                {
                    return;
                }
            }

            bool flag;
            if (bool.TryParse(command.attribute.AsString(), out flag) && !flag)
            {
                return;
            }

            this.ExecuteCommand(command);
        }

        /// <summary>
        /// Device offering the service (synchronous or asynchronous as asked): a drive of the
        /// system device first, then the system device; null when none does.
        /// </summary>
        private IDeviceBrick FindServiceOwner(string serviceId, bool synchronous)
        {
            if (string.IsNullOrEmpty(serviceId) || this.systemDevice == null)
            {
                return null;
            }

            List<IDeviceBrick> candidates = new List<IDeviceBrick>();
            if (this.systemDevice.SubDevices != null)
            {
                candidates.AddRange(this.systemDevice.SubDevices.Values);
            }

            candidates.Add(this.systemDevice);
            foreach (IDeviceBrick device in candidates)
            {
                if (device == null)
                {
                    continue;
                }

                bool offers = synchronous ? device.SynchronousServiceExists(serviceId) : device.AsynchronousServiceExists(serviceId);
                if (offers)
                {
                    return device;
                }
            }

            return null;
        }
    }
}
