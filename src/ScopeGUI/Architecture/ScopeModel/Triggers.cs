/*
 * Builds the standard and the expert trigger sets of one scope from its data model and tells which
 * one is in use. LoadFromModel wraps the scope's parameters in a ScopeModelAttributes view, which
 * both the sets and SelectedDisplay read through. It runs once in the constructor and can be
 * called again to rebuild both sets from fresh model data. The list methods turn the active set's
 * conditions into parameter descriptions for the screen.
 */
using System;
using System.Collections.Generic;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ScopeCommon;
using ScopeGUI.Services;

namespace ScopeGUI.Architecture.ScopeModel
{
    /// <summary>
    /// Triggers of one scope: the standard and the expert trigger sets (sub-configurations
    /// "&lt;Slow|Fast&gt;StandardTriggers" / "...ExpertTriggers" of the scope's configuration) and the
    /// view in use (attribute "SelectedTriggerView": Standard or Expert).
    /// </summary>
    public class Triggers
    {
        private readonly ScopeType scopeType;
        private readonly IParametersManagerPort scopeParameter;
        private readonly ServiceManager servicesManager;
        private ScopeModelAttributes attributes;

        public Triggers(ScopeType scopeType, IParametersManagerPort scopeParameter, ServiceManager servicesManager)
        {
            this.scopeType = scopeType;
            this.scopeParameter = scopeParameter;
            this.servicesManager = servicesManager;
            // Must run before SelectedDisplay is used, since it creates the attributes view.
            this.LoadFromModel();
        }

        public StandardExpertTrigger Standard { get; private set; }

        public StandardExpertTrigger Expert { get; private set; }

        public TriggerType SelectedDisplay
        {
            get
            {
                TriggerType type;
                string text = this.attributes.Read("SelectedTriggerView");
                // Parsing ignores case; an empty or unknown text falls back to Standard.
                return !string.IsNullOrEmpty(text) && Enum.TryParse(text, true, out type) ? type : TriggerType.Standard;
            }
            set
            {
                this.attributes.Write("SelectedTriggerView", value == TriggerType.Expert ? "Expert" : "Standard");
            }
        }

        /// <summary>
        /// The trigger set of the view in use.
        /// </summary>
        public StandardExpertTrigger ActiveTrigger
        {
            // Falls back to Standard when Expert is missing; both are null when the model had no
            // configuration at the first load.
            get { return this.SelectedDisplay == TriggerType.Expert && this.Expert != null ? this.Expert : this.Standard; }
        }

        /// <summary>
        /// (Re)reads both trigger sets from the scope data model.
        /// </summary>
        public void LoadFromModel()
        {
            // Always replaced, even when the load stops early below.
            this.attributes = new ScopeModelAttributes(this.scopeType, this.scopeParameter);
            if (this.attributes.Configuration == null)
            {
                // The previous Standard and Expert sets are left as they were.
                return;
            }

            this.Standard = new StandardExpertTrigger(this.scopeType, "Standard", this.attributes.Configuration, this.servicesManager);
            // Both sets come from the same configuration and differ only by the "Standard" or
            // "Expert" name passed in.
            this.Expert = new StandardExpertTrigger(this.scopeType, "Expert", this.attributes.Configuration, this.servicesManager);
        }

        /// <summary>
        /// Trigger parameters used by the active trigger set (first trigger), as control infos.
        /// </summary>
        public List<ParamControlInfo> GetSelectedParameterList()
        {
            List<ParamControlInfo> list = new List<ParamControlInfo>();
            StandardExpertTrigger active = this.ActiveTrigger;
            // Empty list when there is no active set or it holds no trigger.
            if (active == null || active.TriggerList.Count == 0)
            {
                return list;
            }

            // Only the first trigger of the set is read, and each entry is marked as a start
            // trigger parameter.
            foreach (TriggerCondition condition in active.TriggerList[0].Conditions)
            {
                if (string.IsNullOrEmpty(condition.ParameterPath))
                {
                    // Free slots are skipped, so the list holds only used conditions, in slot
                    // order.
                    continue;
                }

                list.Add(new TriggerParamControlInfo
                {
                    DeviceName = condition.ParameterDeviceName,
                    Path = condition.ParameterPath,
                    Code = condition.ParameterId,
                    LongLabel = condition.TriggerParameter != null ? condition.TriggerParameter.LongLabel : condition.ParameterId,
                    Enabled = condition.Enabled,
                    Type = condition.Type,
                    HighLevel = condition.Value1,
                    LowLevel = condition.Value2,
                    ConditionLinkWithNext = condition.LinkType,
                    TriggerList = TriggersList.TriggerStart
                });
            }

            return list;
        }

        /// <summary>
        /// Parameters of the first condition of the start and of the stop trigger.
        /// </summary>
        public List<ParameterInfo> GetSelectedStartStopParameterList()
        {
            List<ParameterInfo> list = new List<ParameterInfo>();
            StandardExpertTrigger active = this.ActiveTrigger;
            if (active == null)
            {
                return list;
            }

            foreach (TriggerData trigger in active.TriggerList)
            {
                // At most one entry per trigger: only a first condition whose parameter was
                // resolved is taken, so an unresolved start trigger moves the stop trigger's
                // parameter to the front of the list.
                if (trigger.Conditions.Count > 0 && trigger.Conditions[0].TriggerParameter != null)
                {
                    list.Add(trigger.Conditions[0].TriggerParameter);
                }
            }

            return list;
        }
    }
}
