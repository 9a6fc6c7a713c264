/*
 * Tells the panel whether either of two option boards is named "EtherNet/IP - ModbusTCP" and
 * pushes an event when a board name changes. InitializePresenter looks up both name attributes in
 * the system module. The first IsEthernetOptionCardPresent query attaches the change handler,
 * which then recomputes presence and sends EthernetOptionCardPresentChange. ReleasePresenter
 * detaches the handler and clears both attributes.
 */
using GUIDeviceLibrary.SketchView;
using KernelInterfaces.Techno;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using UIMessagesLibrary.UISpecificMessages;

namespace EvlaFen.ParameterList.Ethernet
{
    public class GenericEmbedEthernetBusiness : SketchViewBaseBusinessPresenter
    {
        const string GetIsEthernetOptionCardPresent = "IsEthernetOptionCardPresent";
        const string EventIdEthernetOptionCardPresent = "EthernetOptionCardPresentChange";
        const string SystemModuleElementId = "#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel";
        private const string OB1_NAME_PATH = "MDL#Topology|CFG#System_Current|CFG#Drive_Current|CFG#OB1_Current|PRM#OB1_Identification|ATB#OB1_Name";
        private const string OB2_NAME_PATH = "MDL#Topology|CFG#System_Current|CFG#Drive_Current|CFG#OB2_Current|PRM#OB2_Identification|ATB#OB2_Name";
        IAttribute _optionBoard1NameAttr;
        IAttribute _optionBoard2NameAttr;

        /// <summary>
        /// Only looks up the two name attributes; change handlers are attached later, by the first
        /// presence query.
        /// </summary>
        public override bool InitializePresenter(string id)
        {
            var res = false;
            panelId = id;
            if (kernel == null)
            {
                return false;
            }
            var sysModule = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(kernel.DomainId + SystemModuleElementId);
            
            if (sysModule != null)
            {
                _optionBoard1NameAttr = sysModule.GetElement(OB1_NAME_PATH) as IAttribute;
                _optionBoard2NameAttr = sysModule.GetElement(OB2_NAME_PATH) as IAttribute;
                res = true;
            }
          
            // Non-short-circuit &, so base initialization runs even when the system module is
            // missing; the result is true only if both succeed.
            return res & base.InitializePresenter(id);
        }

        public override bool ReleasePresenter()
        {
            if (_optionBoard1NameAttr != null)
            {
                _optionBoard1NameAttr.ValueChanged-= OptionBoardNameAttrOnValueChanged;
            }
            if (_optionBoard2NameAttr != null)
            {
                _optionBoard2NameAttr.ValueChanged -= OptionBoardNameAttrOnValueChanged;
            }
            _optionBoard1NameAttr = null;
            _optionBoard2NameAttr = null;
            return base.ReleasePresenter();
        }

        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            UiResponseMessage res = null;
            if (request != null)
            {
                var infoRqst = request as GetInfoRqst;
                if (infoRqst != null)
                {
                    // Any non-null id except IsPS3FDT is answered by this class; a null id leaves
                    // the response null.
                    if (infoRqst.InfoId != null && infoRqst.InfoId != "IsPS3FDT")
                    {
                        res = GetInfoIdValue(infoRqst.InfoId);
                    }
                    else if (infoRqst.InfoId != null && infoRqst.InfoId == "IsPS3FDT")
                    {
                        res = base.GetInfoIdValue(infoRqst.InfoId);
                    }
                }
            }


            return res;
        }

        protected override UiResponseMessage GetInfoIdValue(string infoId)
        {
            // A null or empty id gives no response at all, and an unknown id gives a response
            // without a Value.
            if (string.IsNullOrEmpty(infoId))
                return null;

            var res = new GetInfoRsp(panelId) { InfoId = infoId };

            if (infoId == GetIsEthernetOptionCardPresent)
            {
                res.Value = IsEthernetOptionCardPresent();
            }

            return res;
        }

        private bool IsEthernetOptionCardPresent()
        {
            // Removing before adding keeps a single handler per attribute however often the panel
            // asks.
            if (_optionBoard1NameAttr != null)
            {
                _optionBoard1NameAttr.ValueChanged -= OptionBoardNameAttrOnValueChanged;
                _optionBoard1NameAttr.ValueChanged += OptionBoardNameAttrOnValueChanged;
            }
            if (_optionBoard2NameAttr != null)
            {
                _optionBoard2NameAttr.ValueChanged -= OptionBoardNameAttrOnValueChanged;
                _optionBoard2NameAttr.ValueChanged += OptionBoardNameAttrOnValueChanged;
            }
            // Either board counts; the name match is exact and case-sensitive, and a null
            // attribute counts as no card.
            return ((_optionBoard1NameAttr != null && _optionBoard1NameAttr.AsString().Equals("EtherNet/IP - ModbusTCP"))
                    || (_optionBoard2NameAttr != null && _optionBoard2NameAttr.AsString().Equals("EtherNet/IP - ModbusTCP")));
        }

        private void OptionBoardNameAttrOnValueChanged(object sender, IAttribute attribute)
        {
            // Recomputes presence from both attributes, not just the sender, and notifies the
            // panel even when the result is unchanged.
            bool res = ((_optionBoard1NameAttr != null && _optionBoard1NameAttr.AsString().Equals("EtherNet/IP - ModbusTCP"))
                        || (_optionBoard2NameAttr != null && _optionBoard2NameAttr.AsString().Equals("EtherNet/IP - ModbusTCP")));
            NotifyHMIEventOccured(new HMIEventMessage(panelId, EventIdEthernetOptionCardPresent, res));
        }
    }
}
