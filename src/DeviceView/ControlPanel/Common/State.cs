using ParametersManager.Valorizations.Attributes;

namespace DeviceView.ControlPanel.Common
{
    /// <summary>
    /// A state shown by a control panel zone: an attribute of the extra-data model (for example
    /// "MDL#Environment|CFG#ATVCommandState|PRM#State_Running|ATB#command.state"). Once the
    /// state is registered with the command panel manager, every change of the attribute raises
    /// <see cref="stateChanged"/>.
    /// </summary>
    public class State
    {
        /// <summary>
        /// Creates a state for the attribute found at path; id is the id of the attribute's
        /// parameter.
        /// </summary>
        public State(string id, IAttribute attribute, string path)
            : this(id, attribute, path, null)
        {
        }

        /// <summary>
        /// Creates a state for the attribute found at path, belonging to the given zone (null
        /// when the state belongs to the whole panel).
        /// </summary>
        public State(string id, IAttribute attribute, string path, string zoneId)
        {
            this.Id = id;
            this.attribute = attribute;
            this.Path = path;
        }

        /// <summary>
        /// Handlers called after the value of the attribute changed. A public delegate field:
        /// zones add and remove handlers and test it for null.
        /// </summary>
        public ZoneStateValueChangedHandler stateChanged;

        /// <summary>
        /// Id of the parameter holding the attribute.
        /// </summary>
        public string Id { get; private set; }

        /// <summary>
        /// Path of the attribute in the extra-data model.
        /// </summary>
        public string Path { get; private set; }

        /// <summary>
        /// The attribute holding the state.
        /// </summary>
        public IAttribute attribute { get; private set; }

        /// <summary>
        /// Current value as text ("True"/"False" for a flag, "YES"/"NO" for the synchronised
        /// state, the label text, ...); empty when there is no attribute.
        /// </summary>
        public string value
        {
            get { return this.attribute != null ? this.attribute.AsString() : string.Empty; }
        }

        /// <summary>
        /// Raises <see cref="stateChanged"/> (the command panel manager calls it when the
        /// attribute changed, and once for every state when monitoring starts).
        /// </summary>
        public void NotifyStateChanged()
        {
            ZoneStateValueChangedHandler handler = this.stateChanged;
            if (handler != null)
            {
                handler(this);
            }
        }

        public override string ToString()
        {
            return this.Path + " = " + this.value;
        }
    }
}
