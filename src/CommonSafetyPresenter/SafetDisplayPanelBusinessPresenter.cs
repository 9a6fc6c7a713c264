/*
 * Redirects value lookups for the SafetyParameters configuration to one fixed parameter path and
 * leaves every other configuration to the diagnostic base presenter.
 */
using CommonDtmPresenter.Diag;

namespace CommonSafetyPresenter
{
    public partial class SafetDisplayPanelBusinessPresenter : DiagCommonPresenter
    {
        protected override string GetParameterPath(string configurationName, string parameterName)
        {
            // parameterName is not used here: every parameter of this configuration resolves to
            // the Value of SFTYA_PARAM_IOMACHINE_MAPPING.
            if (configurationName == "SafetyParameters")
            {
                var path = string.Format("{0}#DEV#Drive$DEV#OB3#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#SafetyParameters|PRM#{1}|ATB#Value", this.kernel.DomainId, "SFTYA_PARAM_IOMACHINE_MAPPING");
                return path;
            }
            else
            {
                return base.GetParameterPath(configurationName, parameterName);
            }


        }
    }
}
