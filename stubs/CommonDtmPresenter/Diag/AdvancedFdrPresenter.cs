// Stand-in for the missing common presenters library: AdvancedFdrPresenter, the business side of the FDR (device replacement) diagnostic page.
namespace CommonDtmPresenter.Diag
{
    /// <summary>
    /// Diagnostic presenter of the FDR page. Its values are the parameters the ethernet
    /// diagnostics service decodes into the "DiagAdvancedFDR" configuration of the drive's
    /// DeviceParameters model (DiagFDRStatus, DiagFDRError, ...); a control sent without a
    /// configuration name is looked up there.
    /// </summary>
    public class AdvancedFdrPresenter : DiagCommonPresenter
    {
        public const string FdrDiagnosticConfiguration = "DiagAdvancedFDR";

        protected override string GetParameterPath(string configurationName, string parameterName)
        {
            return base.GetParameterPath(string.IsNullOrEmpty(configurationName) ? FdrDiagnosticConfiguration : configurationName, parameterName);
        }
    }
}
