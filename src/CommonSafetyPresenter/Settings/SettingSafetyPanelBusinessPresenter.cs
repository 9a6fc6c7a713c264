/*
 * Answers settings-panel queries about the safety I/O machine mapping from the DeviceParameters
 * model, which InitializePresenter resolves before base initialization. Get requests for
 * "IsPS3FDT" and "IsOnline" are answered by the base presenter. "IOMACHINE_MAPPING" returns the
 * code value behind the mapping's displayed enumeration text, and every other request yields null
 * or an empty response.
 */
using RENLAVO.SysDev.Architecture;
using GUIDeviceLibrary.SketchView;
using KernelInterfaces.Architecture;
using KernelInterfaces.Techno;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Enum;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using UIMessagesLibrary.UISpecificMessages;

namespace CommonSafetyPresenter.Settings
{
    public class SettingSafetyPanelBusinessPresenter : SketchViewBaseBusinessPresenter
    {

        #region Fields
        protected const string SafetyDeviceParametersModelPath = "#DEV#Drive$DEV#OB3#DeviceModule.CD.ParameterModel";
        IModel _safetydeviceParametersModel;
        
        #endregion

        #region Override implementation.

        public override bool InitializePresenter(string Id)
        {
            bool result = false;

            ParametersManagerBrick parameterManagerBrick = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(kernel.DomainId + SafetyDeviceParametersModelPath);
            // Fetched before base.InitializePresenter; GetInfoIdValues dereferences this model.
            this._safetydeviceParametersModel = parameterManagerBrick.GetModel("DeviceParameters");

            result = base.InitializePresenter(Id);

            return result;
        }



        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            UiResponseMessage message = null;
            // Set requests and any request that is not a GetInfoRqst return null.
            if (!(request is SetInfoRqst))
            {
                GetInfoRqst asvReq = request as GetInfoRqst;
                if (asvReq != null)
                {

                    if (asvReq.InfoId == "IsPS3FDT" || asvReq.InfoId == "IsOnline")
                    {
                        message = base.GetInfoIdValue(asvReq.InfoId);
                    }
                    else
                    {
                        message = this.GetInfoIdValues(asvReq.InfoId);
                    }
                }

            }
            return message;
        }

        private UiResponseMessage GetInfoIdValues(string infoId)
        {
            GetInfoRsp messageElem = new GetInfoRsp(this.panelId);
            switch (infoId)
            {
                case "IOMACHINE_MAPPING":
                    // Remains the reply when the Value attribute is not an enumerable attribute.
                    string displayedValue = "NOT_CONFIGURED";
                    IParameter parameter = _safetydeviceParametersModel.GetGroup("SafetyConfigParameters").GetParameter("SFTYA_PARAM_IOMACHINE_MAPPING");
                    IExtendedAttribute extendedAttribute = parameter.GetAttribute("Value");
                    //casting the extended attribute into enum attribute
                    var enumAttribute = extendedAttribute as IEnumerableAttribute;
                    if (enumAttribute != null)
                    {
                        // Maps the currently displayed enumeration text back to its code value, so
                        // the panel receives the code rather than the displayed label.
                        displayedValue = enumAttribute.GetCodeValueFromDisplayedValue(((IAttribute)extendedAttribute).AsDisplayedValue());
                    }

                    messageElem.InfoId = infoId;
                    messageElem.Value = displayedValue;
                    break;
            }
            // Any other info id returns a GetInfoRsp with InfoId and Value left unset.
            return messageElem;
        }

        #endregion Override implementation.

        #region IBusinessPresenter

        /// <summary>
        /// Nothing to release, since this presenter subscribes to no events.
        /// </summary>
        public override bool ReleasePresenter()
        {
            return true;
        }
        #endregion
    }
}
