/*
 * Reads the firmware version parameter from the device's RAM configuration when the presenter is
 * initialized, and hides the FRES control once that version parses to 1 or more.
 */
using CommonDtmPresenter.ParameterLayout.DigitalEncoder;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using RENLAVO.SysDev;

namespace ValdaDor.Resolver
{
    /// <summary>
    /// Digital encoder ResolverFRES presenter class
    /// </summary>
    public class DigitalEncoderResolverBusiness : DigitalEncoderBusiness
    {
        /// <summary>
        /// Stays empty until InitializePresenter runs, and becomes null if any step of the
        /// parameter lookup chain is missing.
        /// </summary>
        private string firmwareVersion = string.Empty;

        /// <summary>
        /// Initializes the presenter
        /// </summary>
        /// <returns></returns>
        public override bool InitializePresenter(string id)
        {
            var pm = this.kernel?.ElementsProvider?.GetElement<ParametersManagerBrick>(this.kernel.DomainId + end_ParameterModule);

            ramConfiguration = pm?.GetModel(mdl_DeviceParameters)?.GetConfiguration(cfg_Ram);

            firmwareVersion = ramConfiguration?.GetParameter(prm_VersionFirmware)?.GetAttribute(AttributesTypes.Value)?.AsObject()?.ToString();

            return base.InitializePresenter(id);
        }

        /// <summary>
        /// Check Firmware Revision
        /// </summary>
        /// <returns></returns>
        public override bool ShowFRESControl()
        {
            // An unparsable, null or empty version leaves iFrwVersion at 0, so the control is
            // shown; for example "2" hides it and "0" shows it.
            int.TryParse(firmwareVersion, out int iFrwVersion);
            if (iFrwVersion >= 1)
            {
                return false;
            }
            return true;
        }
    }
}
