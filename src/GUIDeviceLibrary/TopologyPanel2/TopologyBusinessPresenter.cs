/*
 * Drives a topology edition dialog around the system device brick. InitializePresenter finds the
 * system device and, when it is a SystemDeviceBrick, prepares it for editing. TreatCurrentRequest
 * lets the base handle each request, then applies the topology once a DialogResult SetInfo leaves
 * an answer of 1 in Result. External GetInfo requests are answered from the system device and two
 * environment attributes, while PerformAction and SetInfo requests are refused unless a subclass
 * overrides SetInfoIdValue.
 */
using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces.Techno;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using RENLAVO.SysDev.Architecture;
using UIMessagesLibrary.UISpecificMessages;

namespace GUIDeviceLibrary.TopologyPanel2
{
    /// <summary>
    /// Business side of a topology edition dialog. Opening it prepares the edition (the applied
    /// topology is copied into the edited one); GetInfo/SetInfo requests go to GetInfoIdValue /
    /// SetInfoIdValue; closing the dialog with OK applies the edited topology on the system device.
    /// </summary>
    public class TopologyBusinessPresenter : PSDialogBoxGenericPresenter
    {
        /// <summary>
        /// Element ids relative to the domain: they are appended to kernel.DomainId before lookup.
        /// </summary>
        private const string SYSTEM_DEVICE_PATH = "#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice";
        private const string EXTRADATA_PATH = "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
        private const string CONNEXION_PATH = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#ConnexionStatus|ATB#value";
        private const string EXPERT_LEVEL_PATH = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#ServicePasswordLevel|ATB#ServiceExpertLevel";

        protected DeviceBrick systemDevice;

        public override bool InitializePresenter(string panelId)
        {
            // The base result is not used; the method returns true even when no kernel or system
            // device is found, which leaves systemDevice null and every system-dependent answer at
            // its default branch.
            base.InitializePresenter(panelId);
            if (kernel != null)
            {
                systemDevice = kernel.ElementsProvider.GetElement(kernel.DomainId + SYSTEM_DEVICE_PATH) as DeviceBrick;
                SystemDeviceBrick system = systemDevice as SystemDeviceBrick;
                if (system != null)
                {
                    system.PrepareForEditTopology(false);
                }
            }
            return true;
        }

        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            UiResponseMessage response = base.TreatCurrentRequest(request);
            SetInfoRqst setInfo = request as SetInfoRqst;
            SystemDeviceBrick system = systemDevice as SystemDeviceBrick;
            // The topology is applied only after the base has handled the request, and only when
            // Result[0] is a DialogBoxResult or an int that converts to 1; an answer of 0 leaves
            // the edited topology unapplied.
            if (setInfo != null && setInfo.InfoId == "DialogResult" && system != null && Result != null && Result.Length > 0
                && (Result[0] is GUILibraryInterfaces.DialogBox.DialogBoxResult || Result[0] is int) && System.Convert.ToInt32(Result[0]) == 1)
            {
                system.ApplyTopology(true);
            }
            return response;
        }

        public override UiResponseMessage TreatCurrentExternalRequest(UiRequestMessage request)
        {
            GetInfoRqst getInfo = request as GetInfoRqst;
            if (getInfo != null)
            {
                return GetInfoIdValue(getInfo.InfoId);
            }
            PerformActionRqst action = request as PerformActionRqst;
            if (action != null)
            {
                // Actions reuse SetInfoIdValue with the action id and its arguments, so a subclass
                // handles both request kinds in one place; any other request kind gets null.
                return SetInfoIdValue(action.ActionId, action.Arguments);
            }
            SetInfoRqst setInfo = request as SetInfoRqst;
            return setInfo != null ? SetInfoIdValue(setInfo.InfoId, setInfo.Value) : null;
        }

        /// <summary>IsPS3FDT, CreationModeActivated (true while no topology was created), ONLINE_STATUS (connected) and
        /// IsExpertLevel (the services password level is Expert).</summary>
        protected virtual UiResponseMessage GetInfoIdValue(string infoId)
        {
            GetInfoRsp response = new GetInfoRsp(panelId) { InfoId = infoId };
            SystemDeviceBrick system = systemDevice as SystemDeviceBrick;
            // Without a SystemDeviceBrick, IsPS3FDT is false and CreationModeActivated is true; an
            // unknown id returns the response with Value left unset.
            if (infoId == "IsPS3FDT")
            {
                response.Value = system != null && system.IsPS3FDT();
            }
            else if (infoId == "CreationModeActivated")
            {
                response.Value = system == null || !system.TopologyCreated;
            }
            else if (infoId == "ONLINE_STATUS" || infoId == "IsExpertLevel")
            {
                ParametersManagerBrick environment = kernel.ElementsProvider.GetElement(kernel.DomainId + EXTRADATA_PATH) as ParametersManagerBrick;
                IAttribute attribute = environment == null ? null : environment.GetElement(infoId == "IsExpertLevel" ? EXPERT_LEVEL_PATH : CONNEXION_PATH) as IAttribute;
                string value = attribute == null ? string.Empty : attribute.AsString();
                // A missing manager or attribute reads as an empty string, so both answers are
                // false. ONLINE_STATUS is true for the values "1" and "2", and IsExpertLevel only
                // for exactly "Expert".
                response.Value = infoId == "IsExpertLevel" ? value == "Expert" : value == "1" || value == "2";
            }
            return response;
        }

        /// <summary>Ids the dialog does not handle are refused.</summary>
        protected virtual UiResponseMessage SetInfoIdValue(string infoId, object newValue)
        {
            return new SetInfoRsp(panelId) { InfoId = infoId, Success = false };
        }
    }
}
