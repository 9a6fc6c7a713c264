// Stand-in for the missing device-architecture library: ScopeTracesAttributes, the traces of the oscilloscope by name.
using System.Collections.Generic;

namespace RENLAVO.SysDev.Scope.ScopeInterface
{
    /// <summary>The traces of the oscilloscope by trace name.</summary>
    public class ScopeTracesAttributes
    {
        public ScopeTracesAttributes()
        {
            TracesDic = new Dictionary<string, ScopeTraceAttributes>();
        }

        public Dictionary<string, ScopeTraceAttributes> TracesDic { get; set; }
    }
}
