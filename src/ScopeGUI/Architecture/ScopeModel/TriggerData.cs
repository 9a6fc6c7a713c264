/*
 * Holds one trigger of a configuration: its delay and filter, stored as attributes of the
 * configuration, and one TriggerCondition per parameter, in the order the configuration returns
 * them. The constructor resolves each used condition's parameter against the device model, and
 * Fill repeats that whenever a condition gets a new parameter, so TriggerParameter stays in step
 * with the stored path. A parameter is identified by its path plus its device name. The add,
 * remove and modify methods locate conditions with Find and write through Fill or Clear, so slots
 * are reused in place and the number of conditions never changes.
 */
using System.Collections.Generic;
using System.Globalization;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Parameters;
using ScopeCommon;
using ScopeGUI.Services;

namespace ScopeGUI.Architecture.ScopeModel
{
    /// <summary>
    /// One trigger of the scope data model (e.g. "SlowStandardTrigger1"): its delay and filter
    /// (attributes "SelectedDelay" and "SelectedFilter") and its conditions (the parameters of the
    /// configuration).
    /// </summary>
    public class TriggerData
    {
        private readonly IConfiguration triggerConfiguration;
        private readonly ServiceManager serviceManager;
        private readonly ScopeType scopeType;
        private readonly List<TriggerCondition> conditions = new List<TriggerCondition>();

        public TriggerData(IConfiguration triggerConfiguration, ServiceManager serviceManager, ScopeType scopeType)
        {
            this.triggerConfiguration = triggerConfiguration;
            this.serviceManager = serviceManager;
            this.scopeType = scopeType;
            // Both services are optional; without the parameter service conditions keep a null
            // TriggerParameter and ParameterId is taken from the path.
            IScopeConfiguration scopeConfiguration = serviceManager != null ? serviceManager.GetService<IScopeConfiguration>() : null;
            IDeviceParameterService parameterService = serviceManager != null ? serviceManager.GetService<IDeviceParameterService>() : null;
            if (triggerConfiguration != null)
            {
                foreach (IParameter parameter in triggerConfiguration.GetParameters())
                {
                    TriggerCondition condition = new TriggerCondition(parameter, scopeConfiguration);
                    // Empty conditions are not resolved, so TriggerParameter stays null for them.
                    if (parameterService != null && !string.IsNullOrEmpty(condition.ParameterPath))
                    {
                        condition.TriggerParameter = Utility.GetParameterInfoFromDeviceModel<TriggerParameterInfo>(parameterService.RootDeviceModel, scopeType, condition.ParameterDeviceName, condition.ParameterPath);
                    }

                    this.conditions.Add(condition);
                }
            }
        }

        public List<TriggerCondition> Conditions
        {
            // The live list, not a copy: callers see later changes to the conditions.
            get { return this.conditions; }
        }

        public double Delay
        {
            get { return this.ReadDouble("SelectedDelay"); }
            // "R" with the invariant culture writes text that parses back to the same double, e.g.
            // 0.1 is stored as "0.1" whatever the user's locale.
            set { this.Write("SelectedDelay", value.ToString("R", CultureInfo.InvariantCulture)); }
        }

        public double Filter
        {
            get { return this.ReadDouble("SelectedFilter"); }
            set { this.Write("SelectedFilter", value.ToString("R", CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// Puts the parameter into the first free condition.
        /// </summary>
        public bool AddParameter(TriggerParamControlInfo parameterInfo)
        {
            // A parameter already held by some condition is refused, so this overload never makes
            // duplicates.
            if (parameterInfo == null || this.Find(parameterInfo) != null)
            {
                return false;
            }

            // The first condition with an empty path is free; when every slot is used the call
            // returns false.
            foreach (TriggerCondition condition in this.conditions)
            {
                if (string.IsNullOrEmpty(condition.ParameterPath))
                {
                    this.Fill(condition, parameterInfo);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Puts the parameter into the condition at that position (replacing its parameter).
        /// </summary>
        public bool AddParameter(TriggerParamControlInfo parameterInfo, int index)
        {
            if (parameterInfo == null || index < 0 || index >= this.conditions.Count)
            {
                return false;
            }

            // Overwrites whatever the slot held and does not look for the parameter in other
            // conditions.
            this.Fill(this.conditions[index], parameterInfo);
            return true;
        }

        public bool RemoveParameter(TriggerParamControlInfo parameterInfo)
        {
            TriggerCondition condition = this.Find(parameterInfo);
            if (condition == null)
            {
                return false;
            }

            // The slot stays in the list, emptied, so AddParameter can use it again.
            condition.Clear();
            return true;
        }

        public bool ModifyParameter(TriggerParamControlInfo oldParameter, TriggerParamControlInfo newParameter)
        {
            TriggerCondition condition = this.Find(oldParameter);
            if (condition == null || newParameter == null)
            {
                return false;
            }

            // The condition keeps its position; its parameter, levels and enabled flag are
            // replaced.
            this.Fill(condition, newParameter);
            return true;
        }

        private TriggerCondition Find(TriggerParamControlInfo parameterInfo)
        {
            if (parameterInfo == null)
            {
                return null;
            }

            foreach (TriggerCondition condition in this.conditions)
            {
                // A null device name counts as empty, matching Read, which returns empty for an
                // unset name.
                if (condition.ParameterPath == parameterInfo.Path && condition.ParameterDeviceName == (parameterInfo.DeviceName ?? string.Empty))
                {
                    return condition;
                }
            }

            return null;
        }

        private void Fill(TriggerCondition condition, TriggerParamControlInfo parameterInfo)
        {
            condition.ParameterDeviceName = parameterInfo.DeviceName;
            condition.ParameterPath = parameterInfo.Path;
            condition.Enabled = true;
            // A null type leaves the condition's current type in place.
            if (parameterInfo.Type != null)
            {
                condition.Type = parameterInfo.Type;
            }

            // HighLevel goes to Value1 and LowLevel to Value2.
            condition.Value1 = parameterInfo.HighLevel;
            condition.Value2 = parameterInfo.LowLevel;
            IDeviceParameterService parameterService = this.serviceManager != null ? this.serviceManager.GetService<IDeviceParameterService>() : null;
            // Resolved again for the new path, and null when the parameter service is missing.
            condition.TriggerParameter = parameterService != null
                ? Utility.GetParameterInfoFromDeviceModel<TriggerParameterInfo>(parameterService.RootDeviceModel, this.scopeType, parameterInfo.DeviceName, parameterInfo.Path)
                : null;
        }

        private double ReadDouble(string attributeId)
        {
            IAttribute attribute = this.triggerConfiguration != null ? this.triggerConfiguration.GetAttribute(attributeId) : null;
            double value;
            // A missing attribute or unparsable text reads as 0; NumberStyles.Any with the
            // invariant culture accepts e.g. "1,000.5" as 1000.5.
            return attribute != null && double.TryParse(attribute.AsString(), NumberStyles.Any, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        private void Write(string attributeId, string value)
        {
            IAttribute attribute = this.triggerConfiguration != null ? this.triggerConfiguration.GetAttribute(attributeId) : null;
            if (attribute != null)
            {
                attribute.ChangeFromString(this, value, true);
            }
        }
    }
}
