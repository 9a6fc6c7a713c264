// Stand-in for the missing device-architecture library: ChannelsConfigAttributes, the channels of a scope configuration.
namespace RENLAVO.SysDev.Scope.ScopeInterface
{
    /// <summary>The channels of a scope configuration, by channel number.</summary>
    public class ChannelsConfigAttributes
    {
        public ChannelsConfigAttributes()
            : this(0)
        {
        }

        public ChannelsConfigAttributes(int numberOfChannels)
        {
            ChannelsArray = new ChannelAttributes[numberOfChannels];
            for (int index = 0; index < numberOfChannels; index++)
            {
                ChannelsArray[index] = new ChannelAttributes();
            }
        }

        public ChannelAttributes[] ChannelsArray { get; set; }
    }
}
