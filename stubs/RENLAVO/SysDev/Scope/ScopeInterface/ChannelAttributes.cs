// Stand-in for the missing device-architecture library: ChannelAttributes, one scope channel (the parameter it records).
namespace RENLAVO.SysDev.Scope.ScopeInterface
{
    /// <summary>One scope channel: the path of the parameter it records and the device it belongs to (empty: unused).</summary>
    public class ChannelAttributes
    {
        public ChannelAttributes()
        {
            ParameterPath = new ScopeInterfaceAttribute<string>();
            ParameterDeviceName = new ScopeInterfaceAttribute<string>();
        }

        public ScopeInterfaceAttribute<string> ParameterPath { get; set; }

        public ScopeInterfaceAttribute<string> ParameterDeviceName { get; set; }
    }
}
