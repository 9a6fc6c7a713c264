/*
 * Builds the attribute set the acquisition services read and write, from the "ScopeDataPM" model
 * of the scope parameter port. Build resolves the selected scope, then each slow or fast
 * configuration through BuildScope, which in turn builds every trigger through BuildTrigger, and
 * finally the trace pool and channel-trace links. Every field goes through Bind, which wraps the
 * model attribute when it exists and gives an unbound default when it does not. Channel and
 * condition arrays always have at least DeviceSlots entries, with unused slots carrying empty
 * names, so the services can walk a fixed number of slots. A missing model or configuration leaves
 * that part at its default rather than failing.
 */
using System.Collections.Generic;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using RENLAVO.SysDev.Scope.ScopeInterface;

namespace ScopeGUI.Architecture
{
    /// <summary>
    /// Builds the view of the scope data model ("ScopeDataPM") handed to the device's acquisition
    /// services: acquisition state, the slow and fast configurations (rate, duration, channels,
    /// standard and expert triggers, captured data), the trace pool and the channel-trace links.
    /// Every typed attribute is bound to the model attribute, so what the services write lands in
    /// the model the scope screen reads.
    /// </summary>
    public static class ScopeInterfaceBuilder
    {
        /// <summary>
        /// Short names used to find configurations; the result dictionary is keyed by the long
        /// "SlowScope"/"FastScope" names instead.
        /// </summary>
        private static readonly string[] ScopeNames = { "Slow", "Fast" };
        /// <summary>
        /// Both names take part in sub-configuration names, and TriggersSubConfigDic is keyed by
        /// them.
        /// </summary>
        private static readonly string[] TriggerViews = { "Standard", "Expert" };

        /// <summary>
        /// Always returns a result built on the port, even when the model cannot be found, so
        /// callers get default attributes rather than null.
        /// </summary>
        public static ScopeInterfaceAttributes Build(IParametersManagerPort scopeParameter)
        {
            ScopeInterfaceAttributes result = new ScopeInterfaceAttributes(scopeParameter);
            // A null port and a port without the model both end in the empty result.
            IModel model = scopeParameter != null ? scopeParameter.GetModel("ScopeDataPM") : null;
            if (model == null)
            {
                return result;
            }

            IConfiguration scopeConfig = model.GetConfiguration("ScopeConfig");
            // The scope screen keeps the selected scope as "Slow"/"Fast" (ScopeType names); the
            // acquisition services name the configurations "SlowScope"/"FastScope". The selection
            // cannot change while an acquisition runs, so it is read once here.
            IAttribute selected = scopeConfig != null ? scopeConfig.GetAttribute("SelectedScopeType") : null;
            // A missing attribute or a null string becomes empty, which ServiceScopeName maps to
            // "SlowScope". This attribute is a fixed value, not a binding.
            string selectedName = selected != null ? selected.AsString() ?? string.Empty : string.Empty;
            result.ScopeConfig.SelectedScopeAttr = new ScopeInterfaceAttribute<string>(ServiceScopeName(selectedName));

            foreach (string name in ScopeNames)
            {
                // Accepts either naming, trying "Slow" before "SlowScope"; a scope with neither is
                // simply absent from ScopeSubConfigDic.
                IConfiguration scope = model.GetConfiguration(name) ?? model.GetConfiguration(name + "Scope");
                if (scope != null)
                {
                    result.ScopeConfig.ScopeSubConfigDic[ServiceScopeName(name)] = BuildScope(name, scope);
                }
            }

            IConfiguration traces = model.GetConfiguration("ScopeTraces");
            if (traces != null)
            {
                foreach (IParameter trace in traces.GetParameters())
                {
                    // Keyed by the trace parameter's Id; a trace without a "Trace" attribute still
                    // gets an entry, holding an unbound attribute.
                    result.ScopeTraces.TracesDic[trace.Id] = new ScopeTraceAttributes { TraceAttr = Bind<string>(trace.GetAttribute("Trace")) };
                }
            }

            IConfiguration links = model.GetConfiguration("ScopeTraceChannelLinks");
            if (links != null)
            {
                IList<IParameter> linkParameters = links.GetParameters();
                // One link per parameter, in the configuration's parameter order, so array index n
                // is link parameter n.
                result.ScopeTraceChannelLinks = new ScopeTraceChannelLinksAttributes(linkParameters.Count);
                for (int index = 0; index < linkParameters.Count; index++)
                {
                    ScopeTraceChannelLinkAttributes link = result.ScopeTraceChannelLinks.ChannelsLinksArray[index];
                    link.ActiveTraceAttr = Bind<int>(linkParameters[index].GetAttribute("ActiveTrace"));
                    // Trace slots are numbered 1 to 4; slots whose attribute is missing get no
                    // dictionary entry at all.
                    for (int slot = 1; slot <= 4; slot++)
                    {
                        IAttribute trace = linkParameters[index].GetAttribute("Trace" + slot);
                        if (trace != null)
                        {
                            link.TracesAttrsDic[slot] = Bind<string>(trace);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// "SlowScope" or "FastScope" for a scope type name ("Slow", "Fast", or already the long name).
        /// </summary>
        public static string ServiceScopeName(string scopeTypeName)
        {
            // Case-insensitive prefix test. Example: "Fast", "fast" and "FastScope" give
            // "FastScope"; null, "", "Slow" or any other text give "SlowScope".
            return (scopeTypeName ?? string.Empty).StartsWith("Fast", System.StringComparison.OrdinalIgnoreCase) ? "FastScope" : "SlowScope";
        }

        /// <summary>Slots of the drive's scope interface: its services walk 10 channels and 10 conditions per trigger (unused: empty names).</summary>
        private const int DeviceSlots = 10;

        /// <summary>
        /// The name ("Slow" or "Fast") prefixes every sub-configuration name, for example
        /// "SlowChannels" or "FastStandardTriggers".
        /// </summary>
        private static ScopeSubConfigAttributes BuildScope(string name, IConfiguration scope)
        {
            ScopeSubConfigAttributes sub = new ScopeSubConfigAttributes();
            sub.SelectedRateAttr = Bind<double>(scope.GetAttribute("SelectedRate"));
            sub.SelectedDurationAttr = Bind<double>(scope.GetAttribute("SelectedDuration"));
            sub.CaptureDataEnabledAttr = Bind<bool>(scope.GetAttribute("CaptureDataEnabled"));
            // The as-cast keeps the default list attribute from the constructor when the model
            // attribute is missing or of another type; these are not wrapped by Bind.
            sub.CaptureDataValuesAttr = scope.GetAttribute("CaptureDataValues") as ListOfStringsAttribute ?? sub.CaptureDataValuesAttr;
            sub.CaptureDataPathsAttr = scope.GetAttribute("CaptureDataPaths") as ListOfStringsAttribute ?? sub.CaptureDataPathsAttr;
            sub.CaptureDataDeviceNamesAttr = scope.GetAttribute("CaptureDataDeviceNames") as ListOfStringsAttribute ?? sub.CaptureDataDeviceNamesAttr;

            IConfiguration channels = scope.GetSubConfiguration(name + "Channels");
            if (channels != null)
            {
                IList<IParameter> channelParameters = channels.GetParameters();
                // Example: 3 channel parameters give an array of 10 with the first 3 bound; 12
                // parameters give an array of 12.
                sub.ChannelsConfig = new ChannelsConfigAttributes(System.Math.Max(DeviceSlots, channelParameters.Count));
                // Every slot first gets empty names, so the slots the loop below does not reach
                // still read as unused.
                foreach (ChannelAttributes unused in sub.ChannelsConfig.ChannelsArray)
                {
                    unused.ParameterPath = new ScopeInterfaceAttribute<string>(string.Empty);
                    unused.ParameterDeviceName = new ScopeInterfaceAttribute<string>(string.Empty);
                }

                for (int index = 0; index < channelParameters.Count; index++)
                {
                    sub.ChannelsConfig.ChannelsArray[index].ParameterPath = Bind<string>(channelParameters[index].GetAttribute("ParameterPath"));
                    sub.ChannelsConfig.ChannelsArray[index].ParameterDeviceName = Bind<string>(channelParameters[index].GetAttribute("ParameterDeviceName"));
                }
            }

            sub.TriggersConfig.SelectedDisplayAttr = Bind<string>(scope.GetAttribute("SelectedTriggerView"));
            // Bind leaves Attribute null when the model has no such attribute; the view then falls
            // back to a fixed "Standard".
            if (sub.TriggersConfig.SelectedDisplayAttr.Attribute == null)
            {
                sub.TriggersConfig.SelectedDisplayAttr = new ScopeInterfaceAttribute<string>("Standard");
            }

            foreach (string view in TriggerViews)
            {
                // Example: for "Slow" and "Expert" this looks up "SlowExpertTriggers", then
                // "SlowExpertTrigger1" and "SlowExpertTrigger2" inside it.
                IConfiguration triggerSet = scope.GetSubConfiguration(name + view + "Triggers");
                if (triggerSet == null)
                {
                    continue;
                }

                IConfiguration first = triggerSet.GetSubConfiguration(name + view + "Trigger1");
                IConfiguration second = triggerSet.GetSubConfiguration(name + view + "Trigger2");
                // Room for two triggers, filled from Trigger1 and Trigger2; a missing one still
                // becomes an all-empty trigger through BuildTrigger.
                ScopeTriggersSubConfigAttributes set = new ScopeTriggersSubConfigAttributes(2, 0);
                set.SelectedModeAttr = Bind<eCommandOption>(triggerSet.GetAttribute("SelectedMode"));
                set.ScopeTriggersArray[0] = BuildTrigger(first);
                set.ScopeTriggersArray[1] = BuildTrigger(second);
                sub.TriggersConfig.TriggersSubConfigDic[view] = set;
            }

            return sub;
        }

        private static ScopeTriggerAttributes BuildTrigger(IConfiguration trigger)
        {
            // A missing trigger configuration is treated as having no conditions, so it still gets
            // DeviceSlots empty condition slots.
            IList<IParameter> conditions = trigger != null ? trigger.GetParameters() : new List<IParameter>();
            ScopeTriggerAttributes result = new ScopeTriggerAttributes(System.Math.Max(DeviceSlots, conditions.Count));
            foreach (TriggerConditionAttributes unused in result.TriggerConditionsArray)
            {
                unused.ParameterPath = new ScopeInterfaceAttribute<string>(string.Empty);
                unused.ParameterDeviceName = new ScopeInterfaceAttribute<string>(string.Empty);
            }

            if (trigger == null)
            {
                // Delay and filter stay at their defaults for a missing trigger.
                return result;
            }

            result.SelectedDelayAttr = Bind<double>(trigger.GetAttribute("SelectedDelay"));
            result.SelectedFilterAttr = Bind<double>(trigger.GetAttribute("SelectedFilter"));
            // Conditions fill slots in parameter order; the remaining slots keep the empty names
            // set above.
            for (int index = 0; index < conditions.Count; index++)
            {
                IParameter condition = conditions[index];
                TriggerConditionAttributes attributes = result.TriggerConditionsArray[index];
                attributes.SelectedAttr = Bind<bool>(condition.GetAttribute("Selected"));
                attributes.ParameterPath = Bind<string>(condition.GetAttribute("ParameterPath"));
                attributes.ParameterDeviceName = Bind<string>(condition.GetAttribute("ParameterDeviceName"));
                attributes.TypeAttr = Bind<eCommandOption>(condition.GetAttribute("Type"));
                attributes.Value1Attr = Bind<string>(condition.GetAttribute("Value1"));
                attributes.Value2Attr = Bind<string>(condition.GetAttribute("Value2"));
                attributes.LinkWithNextConditionAttr = Bind<string>(condition.GetAttribute("LinkWithNextCondition"));
                attributes.TriggeredAttr = Bind<bool>(condition.GetAttribute("Triggered"));
            }

            return result;
        }

        private static ScopeInterfaceAttribute<T> Bind<T>(IAttribute attribute)
        {
            // The default-constructed attribute is unbound, which is what the check on
            // SelectedDisplayAttr.Attribute relies on.
            return attribute != null ? new ScopeInterfaceAttribute<T>(attribute) : new ScopeInterfaceAttribute<T>();
        }
    }
}
