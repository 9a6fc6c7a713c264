// Stand-in for the missing device-architecture library: ScopeSubConfigAttributes, one scope configuration (rate, duration, channels, triggers, captured data).
using ParametersManager.Valorizations.Attributes;

namespace RENLAVO.SysDev.Scope.ScopeInterface
{
    /// <summary>One scope configuration: sampling rate and duration, channels, triggers and the captured data.</summary>
    public class ScopeSubConfigAttributes
    {
        public ScopeSubConfigAttributes()
        {
            SelectedRateAttr = new ScopeInterfaceAttribute<double>();
            SelectedDurationAttr = new ScopeInterfaceAttribute<double>();
            ChannelsConfig = new ChannelsConfigAttributes();
            TriggersConfig = new ScopeTriggersConfigAttributes();
            CaptureDataEnabledAttr = new ScopeInterfaceAttribute<bool>();
            CaptureDataValuesAttr = new ListOfStringsAttribute("CaptureDataValues", null);
            CaptureDataPathsAttr = new ListOfStringsAttribute("CaptureDataPaths", null);
            CaptureDataDeviceNamesAttr = new ListOfStringsAttribute("CaptureDataDeviceNames", null);
        }

        /// <summary>Sampling period.</summary>
        public ScopeInterfaceAttribute<double> SelectedRateAttr { get; set; }

        /// <summary>Recording duration.</summary>
        public ScopeInterfaceAttribute<double> SelectedDurationAttr { get; set; }

        public ChannelsConfigAttributes ChannelsConfig { get; set; }

        public ScopeTriggersConfigAttributes TriggersConfig { get; set; }

        /// <summary>True when extra data are captured with the trace.</summary>
        public ScopeInterfaceAttribute<bool> CaptureDataEnabledAttr { get; set; }

        public ListOfStringsAttribute CaptureDataValuesAttr { get; set; }

        public ListOfStringsAttribute CaptureDataPathsAttr { get; set; }

        public ListOfStringsAttribute CaptureDataDeviceNamesAttr { get; set; }
    }
}
