// Stand-in for the missing device-architecture library: TriggerConditionAttributes, one trigger condition (parameter, type, levels, state).
namespace RENLAVO.SysDev.Scope.ScopeInterface
{
    /// <summary>
    /// One trigger condition: whether it is selected, the parameter watched, its type (rising
    /// edge, window, ...), its levels, how it links with the next condition (AND / OR) and
    /// whether it has triggered.
    /// </summary>
    public class TriggerConditionAttributes
    {
        public TriggerConditionAttributes()
        {
            SelectedAttr = new ScopeInterfaceAttribute<bool>();
            ParameterPath = new ScopeInterfaceAttribute<string>();
            ParameterDeviceName = new ScopeInterfaceAttribute<string>();
            TypeAttr = new ScopeInterfaceAttribute<eCommandOption>();
            Value1Attr = new ScopeInterfaceAttribute<string>();
            Value2Attr = new ScopeInterfaceAttribute<string>();
            LinkWithNextConditionAttr = new ScopeInterfaceAttribute<string>();
            TriggeredAttr = new ScopeInterfaceAttribute<bool>();
        }

        public ScopeInterfaceAttribute<bool> SelectedAttr { get; set; }

        public ScopeInterfaceAttribute<string> ParameterPath { get; set; }

        /// <summary>Device of the condition's parameter (e.g. "DEV#Drive").</summary>
        public ScopeInterfaceAttribute<string> ParameterDeviceName { get; set; }

        public ScopeInterfaceAttribute<eCommandOption> TypeAttr { get; set; }

        public ScopeInterfaceAttribute<string> Value1Attr { get; set; }

        public ScopeInterfaceAttribute<string> Value2Attr { get; set; }

        public ScopeInterfaceAttribute<string> LinkWithNextConditionAttr { get; set; }

        public ScopeInterfaceAttribute<bool> TriggeredAttr { get; set; }
    }
}
