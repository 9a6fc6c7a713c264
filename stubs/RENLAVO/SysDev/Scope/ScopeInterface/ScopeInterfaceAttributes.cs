// Stand-in for the missing device-architecture library: ScopeInterfaceAttributes, the whole scope data (acquisition, configurations, traces, channel links) handed to the scope services.
using ParametersManager.Architecture;

namespace RENLAVO.SysDev.Scope.ScopeInterface
{
    /// <summary>
    /// What the scope services work on: the acquisition state, the scope configurations, the
    /// traces and the channel-to-trace links. Built by the scope brick (or from a parameters
    /// manager holding the ScopeDataPM model) and passed as the first service argument.
    /// </summary>
    public class ScopeInterfaceAttributes
    {
        public ScopeInterfaceAttributes()
        {
            ScopeAcquisition = new ScopeAcquisitionAttributes();
            ScopeConfig = new ScopeConfigAttributes();
            ScopeTraces = new ScopeTracesAttributes();
            ScopeTraceChannelLinks = new ScopeTraceChannelLinksAttributes();
        }

        /// <summary>Binds the acquisition state to the ScopeDataPM model of the parameters manager.</summary>
        public ScopeInterfaceAttributes(IParametersManagerPort scopeDataParametersManager)
            : this()
        {
            if (scopeDataParametersManager != null)
            {
                ScopeAcquisition = new ScopeAcquisitionAttributes(scopeDataParametersManager.GetAttribute);
            }
        }

        public ScopeAcquisitionAttributes ScopeAcquisition { get; set; }

        public ScopeConfigAttributes ScopeConfig { get; set; }

        public ScopeTracesAttributes ScopeTraces { get; set; }

        public ScopeTraceChannelLinksAttributes ScopeTraceChannelLinks { get; set; }
    }
}
