// Stand-in for the missing common presenters library: DigitalEncoderBusiness, the business side of the digital encoder option card page.
using CommonDtmPresenter.Common;
using KernelInterfaces.Techno;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;
using UIMessagesLibrary.UISpecificMessages;

namespace CommonDtmPresenter.ParameterLayout.DigitalEncoder
{
    /// <summary>
    /// Sketch view presenter of the digital encoder page. Besides the common parameter controls it
    /// answers GetInfoRqst "ShowFRESControl" (whether the encoder resolution control is shown,
    /// decided by ShowFRESControl) and keeps the RAM configuration of the device model in
    /// ramConfiguration for subclasses.
    /// </summary>
    public class DigitalEncoderBusiness : SketchViewCommonBusinessPresenter
    {
        public const string INFO_SHOW_FRES_CONTROL = "ShowFRESControl";

        protected const string end_ParameterModule = "#DEV#Drive#DeviceModule.CD.ParameterModel";
        protected const string mdl_DeviceParameters = "DeviceParameters";
        protected const string cfg_Ram = "RAM";

        /// <summary>Firmware version parameter of the encoder option card.</summary>
        protected const string prm_VersionFirmware = "O1SV";

        /// <summary>RAM configuration of the DeviceParameters model (null when not found).</summary>
        protected IConfiguration ramConfiguration;

        public override bool InitializePresenter(string id)
        {
            bool result = base.InitializePresenter(id);
            if (ramConfiguration == null)
            {
                ParametersManagerBrick pm = kernel.ElementsProvider != null ? kernel.ElementsProvider.GetElement<ParametersManagerBrick>(kernel.DomainId + end_ParameterModule) : null;
                IModel model = pm != null ? pm.GetModel(mdl_DeviceParameters) : null;
                ramConfiguration = model != null ? model.GetConfiguration(cfg_Ram) : null;
            }
            return result;
        }

        public override bool ReleasePresenter()
        {
            ramConfiguration = null;
            return base.ReleasePresenter();
        }

        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            GetInfoRqst info = request as GetInfoRqst;
            if (info != null && info.InfoId == INFO_SHOW_FRES_CONTROL)
            {
                return new GetInfoRsp(panelId) { InfoId = INFO_SHOW_FRES_CONTROL, Value = ShowFRESControl() };
            }
            return base.TreatCurrentRequest(request);
        }

        /// <summary>
        /// True when the page shows the encoder resolution (FRES) control; shown when the RAM
        /// configuration has such a parameter.
        /// </summary>
        public virtual bool ShowFRESControl()
        {
            return ramConfiguration != null && ramConfiguration.GetParameter("FRES") != null;
        }
    }
}
