// Stand-in for the missing device-architecture library: ScopeTraceAttributes, one trace (its recorded values).
namespace RENLAVO.SysDev.Scope.ScopeInterface
{
    /// <summary>One trace: TraceAttr holds its recorded values as text.</summary>
    public class ScopeTraceAttributes
    {
        public ScopeTraceAttributes()
        {
            TraceAttr = new ScopeInterfaceAttribute<string>();
        }

        public ScopeInterfaceAttribute<string> TraceAttr { get; set; }
    }
}
