using ParametersManager.Valorizations.Attributes;

namespace DeviceView.ControlPanel.Common
{
    /// <summary>
    /// A command of a control panel zone: an attribute of the extra-data model that the zone
    /// writes when the user presses a button or enters a value, and the id of the device service
    /// that carries the command out. Once the command is registered with the command panel
    /// manager, writing the attribute runs the service, and <see cref="commandChanged"/> reports
    /// its result.
    /// </summary>
    public class Command
    {
        /// <summary>
        /// Creates a command for the attribute found at path; id is the id of the attribute's
        /// parameter.
        /// </summary>
        public Command(string id, IAttribute attribute, string path)
        {
            this.Id = id;
            this.attribute = attribute;
            this.Path = path;
        }

        /// <summary>
        /// Handlers called after the service of the command has run, with the service's result.
        /// A public delegate field: zones add and remove handlers and test it for null.
        /// </summary>
        public ZoneCommandValueChangedHandler commandChanged;

        /// <summary>
        /// Id of the parameter holding the attribute.
        /// </summary>
        public string Id { get; private set; }

        /// <summary>
        /// Path of the attribute in the extra-data model.
        /// </summary>
        public string Path { get; private set; }

        /// <summary>
        /// The attribute the zone writes.
        /// </summary>
        public IAttribute attribute { get; private set; }

        /// <summary>
        /// Id of the device service run when the command is given (for example
        /// "RunCommandService").
        /// </summary>
        public string ServiceId { get; set; }

        /// <summary>
        /// Current value of the attribute as text; empty when there is no attribute.
        /// </summary>
        public string value
        {
            get { return this.attribute != null ? this.attribute.AsString() : string.Empty; }
        }

        /// <summary>
        /// Raises <see cref="commandChanged"/> with the result of the service.
        /// </summary>
        public void NotifyCommandExecuted(object[] result)
        {
            ZoneCommandValueChangedHandler handler = this.commandChanged;
            if (handler != null)
            {
                handler(this, result);
            }
        }

        public override string ToString()
        {
            return this.Path + " -> " + this.ServiceId;
        }
    }
}
