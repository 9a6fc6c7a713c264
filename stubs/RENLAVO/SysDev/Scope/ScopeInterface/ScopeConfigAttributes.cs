// Stand-in for the missing device-architecture library: ScopeConfigAttributes, the scope configurations (fast / slow) and the selected one.
using System.Collections.Generic;

namespace RENLAVO.SysDev.Scope.ScopeInterface
{
    /// <summary>The scope configurations by name (e.g. "Fast", "Slow") and the selected one.</summary>
    public class ScopeConfigAttributes
    {
        public ScopeConfigAttributes()
        {
            SelectedScopeAttr = new ScopeInterfaceAttribute<string>();
            ScopeSubConfigDic = new Dictionary<string, ScopeSubConfigAttributes>();
        }

        public ScopeInterfaceAttribute<string> SelectedScopeAttr { get; set; }

        public Dictionary<string, ScopeSubConfigAttributes> ScopeSubConfigDic { get; set; }
    }
}
