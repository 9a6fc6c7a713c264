/*
 * Mirrors the safety board's SIOParams pin assignments on the safety display. Initialization
 * resolves the board's parameter model and attaches one handler per pin's Value, each pushing {
 * pin id, new value } to the panel; release detaches exactly those handlers. Info requests answer
 * the default values and the current map from pin id to value. The two monitoring actions fill the
 * panel's dictionary with On or Off and each assignment.
 */
using System.Collections.Generic;
using System.Linq;
using CommonDtmShared.SafetyModule;
using KernelInterfaces.Techno;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using UIMessagesLibrary.UISpecificMessages;

namespace CommonSafetyPresenter
{
    /// <summary>
    /// The safety display's I/O assignments: the safety board's SIOParams (a pin's function code, "0" when none is
    /// assigned; SI7 falls back to SC13's factory value), answered on request and pushed when one changes.
    /// </summary>
    public partial class SafetDisplayPanelBusinessPresenter
    {
        /// <summary>
        /// A pin with this value has no function assigned; it is also every default answered here.
        /// </summary>
        private const string Unassigned = "0";
        /// <summary>
        /// Pairs each attribute with the exact delegate attached to it, because removing a handler
        /// needs the same instance.
        /// </summary>
        private readonly List<KeyValuePair<IAttribute, IAttributeValueChangedHandler>> assignmentHandlers = new List<KeyValuePair<IAttribute, IAttributeValueChangedHandler>>();
        private IModel safetyModel;

        public override bool InitializePresenter(string id)
        {
            // Resolved once here. If the element or model is missing, Pins() is empty and no
            // handler is attached.
            safetyModel = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(kernel.DomainId + "#DEV#Drive$DEV#OB3#DeviceModule.CD.ParameterModel")?.GetModel("DeviceParameters");
            foreach (IParameter pin in Pins())
            {
                string pinId = pin.Id;
                IAttribute value = pin.GetAttribute("Value");
                // Each handler captures its own pin id and sends the attribute's new text with it.
                IAttributeValueChangedHandler handler = (sender, attribute) => NotifyHMIEventOccured(
                    new EventInfo(panelId) { InfoId = "UpdateSafetyInputAssignmentStatusToHmi", Value = new List<string> { pinId, attribute.AsString() } });
                // Attached before base initialization. Initializing twice without a release in
                // between would attach a second set of handlers.
                value.ValueChanged += handler;
                assignmentHandlers.Add(new KeyValuePair<IAttribute, IAttributeValueChangedHandler>(value, handler));
            }
            return base.InitializePresenter(id);
        }

        public override bool ReleasePresenter()
        {
            // Detaches with the stored delegates and empties the list, so a later initialization
            // starts from nothing.
            assignmentHandlers.ForEach(pair => pair.Key.ValueChanged -= pair.Value);
            assignmentHandlers.Clear();
            return base.ReleasePresenter();
        }

        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            object value;
            GetInfoRqst info = request as GetInfoRqst;
            switch (info?.InfoId)
            {
                case "GetSc13DefaultValue":
                    // Null when the model, SC13 or its FactoryValue is missing; the response then
                    // carries a null value.
                    value = safetyModel?.GetConfiguration("SafetyParameters")?.GetParameter("SC13")?.GetAttribute("FactoryValue")?.AsDisplayedValue();
                    break;
                case "GetSiDefaultValues":
                    value = Unassigned;
                    break;
                case "GetSoDefaultValues":
                    value = new Dictionary<string, string> { { "SQ1", Unassigned }, { "SQ2_A", Unassigned }, { "SQ2_B", Unassigned }, { "SQ3", Unassigned } };
                    break;
                case "UpdateSafetyInputOutputAssignmentStatus":
                    // Every SIOParams pin by id with its current Value text; a repeated id keeps
                    // the last value.
                    var assignments = new Dictionary<string, string>();
                    foreach (IParameter pin in Pins())
                    {
                        assignments[pin.Id] = pin.GetAttributeValue("Value");
                    }
                    value = assignments;
                    break;
                default:
                    // Anything not handled here, including requests that are not GetInfoRqst, goes
                    // to the base presenter.
                    return base.TreatCurrentRequest(request);
            }
            return new GetInfoRsp(panelId) { InfoId = info.InfoId, Value = value };
        }

        /// <summary>
        /// The ISM display's inputs (SI1..SI7) and outputs (SQ1, SQ2_A, SQ2_B, SQ3): { "On" when assigned else "Off", assignment },
        /// filled into the dictionary the panel sends; a pin the board's model lacks shows as unassigned.
        /// </summary>
        public override PerformActionRspExt ExecuteAction(string actionId, object arguments)
        {
            string[] ids = actionId == "SetSafetyMonitoringInputParameters" ? new[] { "SI1", "SI2", "SI3", "SI4", "SI5", "SI6", "SI7" }
                : actionId == "SetSafetyMonitoringOutputParameters" ? new[] { "SQ1", "SQ2_A", "SQ2_B", "SQ3" } : null;
            if (ids == null)
            {
                return base.ExecuteAction(actionId, arguments);
            }
            // A dictionary sent by the panel is filled in place and returned as both Result and
            // Value; otherwise a new one is made.
            var assignments = arguments as Dictionary<string, string[]> ?? new Dictionary<string, string[]>();
            foreach (string id in ids)
            {
                // Example: SI3 with value "5" gives { "On", "5" }, and a pin missing from the
                // model gives { "Off", "0" }.
                string value = Pins().FirstOrDefault(pin => pin.Id == id)?.GetAttributeValue("Value") ?? Unassigned;
                assignments[id] = new[] { (value == Unassigned ? DisplayConfiguredStatus.Off : DisplayConfiguredStatus.On).ToString(), value };
            }
            return new PerformActionRspExt(panelId) { ActionId = actionId, Success = true, Result = assignments, Value = assignments };
        }

        private IList<IParameter> Pins()
        {
            return safetyModel?.GetConfiguration("SIOParams")?.GetParameters() ?? new List<IParameter>();
        }
    }
}
