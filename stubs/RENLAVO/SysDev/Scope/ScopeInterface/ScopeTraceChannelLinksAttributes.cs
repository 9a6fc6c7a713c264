// Stand-in for the missing device-architecture library: ScopeTraceChannelLinksAttributes, the channel-to-trace links of the oscilloscope.
namespace RENLAVO.SysDev.Scope.ScopeInterface
{
    /// <summary>The link of each channel (by channel number) to its traces.</summary>
    public class ScopeTraceChannelLinksAttributes
    {
        public ScopeTraceChannelLinksAttributes()
            : this(0)
        {
        }

        public ScopeTraceChannelLinksAttributes(int numberOfChannels)
        {
            ChannelsLinksArray = new ScopeTraceChannelLinkAttributes[numberOfChannels];
            for (int index = 0; index < numberOfChannels; index++)
            {
                ChannelsLinksArray[index] = new ScopeTraceChannelLinkAttributes();
            }
        }

        public ScopeTraceChannelLinkAttributes[] ChannelsLinksArray { get; set; }
    }
}
