using System.Collections.Generic;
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
        private const string Unassigned = "0";
        private readonly List<KeyValuePair<IAttribute, IAttributeValueChangedHandler>> assignmentHandlers = new List<KeyValuePair<IAttribute, IAttributeValueChangedHandler>>();
        private IModel safetyModel;

        public override bool InitializePresenter(string id)
        {
            safetyModel = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(kernel.DomainId + "#DEV#Drive$DEV#OB3#DeviceModule.CD.ParameterModel")?.GetModel("DeviceParameters");
            foreach (IParameter pin in Pins())
            {
                string pinId = pin.Id;
                IAttribute value = pin.GetAttribute("Value");
                IAttributeValueChangedHandler handler = (sender, attribute) => NotifyHMIEventOccured(
                    new EventInfo(panelId) { InfoId = "UpdateSafetyInputAssignmentStatusToHmi", Value = new List<string> { pinId, attribute.AsString() } });
                value.ValueChanged += handler;
                assignmentHandlers.Add(new KeyValuePair<IAttribute, IAttributeValueChangedHandler>(value, handler));
            }
            return base.InitializePresenter(id);
        }

        public override bool ReleasePresenter()
        {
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
                    value = safetyModel?.GetConfiguration("SafetyParameters")?.GetParameter("SC13")?.GetAttribute("FactoryValue")?.AsDisplayedValue();
                    break;
                case "GetSiDefaultValues":
                    value = Unassigned;
                    break;
                case "GetSoDefaultValues":
                    value = new Dictionary<string, string> { { "SQ1", Unassigned }, { "SQ2_A", Unassigned }, { "SQ2_B", Unassigned }, { "SQ3", Unassigned } };
                    break;
                case "UpdateSafetyInputOutputAssignmentStatus":
                    var assignments = new Dictionary<string, string>();
                    foreach (IParameter pin in Pins())
                    {
                        assignments[pin.Id] = pin.GetAttributeValue("Value");
                    }
                    value = assignments;
                    break;
                default:
                    return base.TreatCurrentRequest(request);
            }
            return new GetInfoRsp(panelId) { InfoId = info.InfoId, Value = value };
        }

        private IList<IParameter> Pins()
        {
            return safetyModel?.GetConfiguration("SIOParams")?.GetParameters() ?? new List<IParameter>();
        }
    }
}
