// Stand-in for the missing device-architecture library: ScopeTriggersSubConfigAttributes, one trigger configuration (mode, start and stop triggers).
namespace RENLAVO.SysDev.Scope.ScopeInterface
{
    /// <summary>One trigger configuration: the acquisition mode and the triggers (0: start, 1: stop).</summary>
    public class ScopeTriggersSubConfigAttributes
    {
        public ScopeTriggersSubConfigAttributes()
            : this(2, 0)
        {
        }

        public ScopeTriggersSubConfigAttributes(int numberOfTriggers, int conditionsPerTrigger)
        {
            SelectedModeAttr = new ScopeInterfaceAttribute<eCommandOption>();
            ScopeTriggersArray = new ScopeTriggerAttributes[numberOfTriggers];
            for (int index = 0; index < numberOfTriggers; index++)
            {
                ScopeTriggersArray[index] = new ScopeTriggerAttributes(conditionsPerTrigger);
            }
        }

        public ScopeInterfaceAttribute<eCommandOption> SelectedModeAttr { get; set; }

        public ScopeTriggerAttributes[] ScopeTriggersArray { get; set; }
    }
}
