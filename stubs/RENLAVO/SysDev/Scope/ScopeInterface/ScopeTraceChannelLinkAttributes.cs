// Stand-in for the missing device-architecture library: ScopeTraceChannelLinkAttributes, the traces of one channel and the active one.
using System.Collections.Generic;

namespace RENLAVO.SysDev.Scope.ScopeInterface
{
    /// <summary>The traces of one channel by trace number (their names) and the number of the active one.</summary>
    public class ScopeTraceChannelLinkAttributes
    {
        public ScopeTraceChannelLinkAttributes()
        {
            ActiveTraceAttr = new ScopeInterfaceAttribute<int>();
            TracesAttrsDic = new Dictionary<int, ScopeInterfaceAttribute<string>>();
        }

        public ScopeInterfaceAttribute<int> ActiveTraceAttr { get; set; }

        public Dictionary<int, ScopeInterfaceAttribute<string>> TracesAttrsDic { get; set; }
    }
}
