// Stand-in for the missing device-architecture library: ScopeTriggersConfigAttributes, the trigger configurations of a scope configuration.
using System.Collections.Generic;

namespace RENLAVO.SysDev.Scope.ScopeInterface
{
    /// <summary>The trigger configurations of a scope configuration by name, and the one displayed (selected).</summary>
    public class ScopeTriggersConfigAttributes
    {
        public ScopeTriggersConfigAttributes()
        {
            SelectedDisplayAttr = new ScopeInterfaceAttribute<string>();
            TriggersSubConfigDic = new Dictionary<string, ScopeTriggersSubConfigAttributes>();
        }

        public ScopeInterfaceAttribute<string> SelectedDisplayAttr { get; set; }

        public Dictionary<string, ScopeTriggersSubConfigAttributes> TriggersSubConfigDic { get; set; }
    }
}
