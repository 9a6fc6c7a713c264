/*
 * Backs a dialog that discards safety parameter edits. A SetInfoRqst with info id
 * "ResetSafetyMode" copies each parameter's FactoryValue attribute into its Value across the
 * DeviceParameters model's SafetyConfigParameters group. Other set and get requests go to the
 * generic dialog presenter, and any other request type gets null.
 */
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Parameters;
using UIMessagesLibrary;
using UIMessagesLibrary.UISpecificMessages;
using ParametersManager.Tools;
using KernelInterfaces.Techno;

namespace CommonSafetyPresenter.Dialogs
{
    public class CancelSafetyParameterChangesDialogBusinessPresenter : GUILibraryInterfaces.UIPresenter.PSDialogBoxGenericPresenter
    {
        #region Fields

        protected const string SafetyDeviceParametersModelPath = "#DEV#Drive$DEV#OB3#DeviceModule.CD.ParameterModel";
        ParametersManager.Valorizations.Model.IModel _safetydeviceParametersModel;
      
        /// <summary>
        /// A single copier is reused for every parameter and reset before each copy, so only the
        /// FactoryValue-to-Value mapping applies.
        /// </summary>
        private readonly ParametersManagerElementCopier _modelCopier = new ParametersManagerElementCopier();

        #endregion

        #region Override implementation

        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            UiResponseMessage message = null;
            if (request is SetInfoRqst)
            {
                SetInfoRqst asvReq = request as SetInfoRqst;

                // Only this info id is handled locally; any other SetInfoRqst falls through to the
                // base dialog presenter.
                if (asvReq.InfoId == "ResetSafetyMode")
                {
                    message = this.SetInfo(asvReq.InfoId, asvReq.Value);
                }
                else
                {
                    message = base.TreatCurrentRequest(request);
                }
            }
            else if (request is GetInfoRqst)
            {
                message = base.TreatCurrentRequest(request);
            }
            else
            {
                // Stay silent
            }
            return message;
        }

        #endregion Override implementation

        #region Public functions

        public virtual UiResponseMessage SetInfo(string infoId, object arguments)
        {
            SetInfoRsp message = new SetInfoRsp(panelId);
            switch (infoId)
            {
                // Success is set only for "ResetSafetyMode"; other ids return the response without
                // touching it.
                case "ResetSafetyMode":
                    message.Success = this.ResetSafetyParameters();
                    break;
                default:
                    break;
            }

            return message;
        }

        #endregion

        #region Private function

        private bool ResetSafetyParameters()
        {
            // Source and target are the same parameter, so each one is restored in place. A
            // missing group skips the loop, and the method still returns true.
            IGroup wizardParametersGroup = _safetydeviceParametersModel.GetGroup("SafetyConfigParameters");

            if (wizardParametersGroup != null)
            {
                foreach (IParameter columnParameter in wizardParametersGroup.GetParameters())
                {
                    _modelCopier.Reset();
                    _modelCopier.AddAttributeToCopy("FactoryValue", "Value");
                    _modelCopier.CopyParameter(columnParameter, columnParameter, true);
                }
            }
            return true;
        }

        #endregion

        #region Unused implementation


        /// <summary>
        /// External requests are never answered.
        /// </summary>
        public override UiResponseMessage TreatCurrentExternalRequest(UiRequestMessage request)
        {
            return null;
        }

        #endregion Unused implementation

        #region PSDialog Presenter implementation

        public override bool InitializePresenter(string Id)
        {
            bool succeeded = false;
            ParametersManager.Architecture.ParametersManagerBrick ParametersManagerBrick = this.kernel.ElementsProvider.GetElement<ParametersManager.Architecture.ParametersManagerBrick>(this.kernel.DomainId + SafetyDeviceParametersModelPath);
            // The model is looked up before base.InitializePresenter because ResetSafetyParameters
            // dereferences it once requests arrive.
            _safetydeviceParametersModel = ParametersManagerBrick.GetModel("DeviceParameters");
            succeeded = base.InitializePresenter(Id);
            return succeeded;
        }
        public override bool ReleasePresenter()
        {
            return true;
        }
        #endregion

    }
}
