// Stand-in for the missing device-architecture library: ScopeTriggerAttributes, one trigger (delay, filter, conditions).
namespace RENLAVO.SysDev.Scope.ScopeInterface
{
    /// <summary>One trigger: its delay, its filter and its conditions.</summary>
    public class ScopeTriggerAttributes
    {
        public ScopeTriggerAttributes()
            : this(0)
        {
        }

        public ScopeTriggerAttributes(int numberOfConditions)
        {
            SelectedDelayAttr = new ScopeInterfaceAttribute<double>();
            SelectedFilterAttr = new ScopeInterfaceAttribute<double>();
            TriggerConditionsArray = new TriggerConditionAttributes[numberOfConditions];
            for (int index = 0; index < numberOfConditions; index++)
            {
                TriggerConditionsArray[index] = new TriggerConditionAttributes();
            }
        }

        public ScopeInterfaceAttribute<double> SelectedDelayAttr { get; set; }

        public ScopeInterfaceAttribute<double> SelectedFilterAttr { get; set; }

        public TriggerConditionAttributes[] TriggerConditionsArray { get; set; }
    }
}
