/*
 * Reads the channel capabilities of one scope, fast or slow, from the device parameter model in a
 * single LoadFromModel call. The call finds the scope group, parses the channel count with a
 * fallback of 0, and builds a parameter info for each supported channel parameter. It then fills
 * four lists from the prefixed subgroups, where each child subgroup of a list group stands for one
 * entry. A missing list group only leaves its list unchanged, through the Subgroups helper. All
 * lists are created in the constructor and only appended to, so they keep whatever earlier loads
 * added.
 */
using System.Collections.Generic;
using System.Globalization;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Parameters;
using ScopeCommon;
using ScopeGUI.Architecture.ScopeModel;
using ScopeGUI.Services;

namespace ScopeGUI.Architecture
{
    /// <summary>
    /// Channel capabilities of one scope of a device, read from the device parameter model
    /// (group "Scope" / "Slow|Fast"): the parameters a channel can record (subgroup
    /// "&lt;Slow|Fast&gt;SupportedChannelParameters"), the number of channels (attribute
    /// "MaxSupportedChannels"), and the rates, durations, preset rates and rate/duration pairs
    /// (subgroups "&lt;Slow|Fast&gt;Rate", "...Duration", "...PresetRate" and "...Rdc", one subgroup per
    /// entry).
    /// </summary>
    public class ChannelSettings : IParameterModelAware
    {
        private readonly ScopeType scopeType;
        private readonly string deviceName;
        private readonly DeviceScopeAttributeMapping scopeMapping;

        public ChannelSettings(ScopeType scopeType, string deviceName, DeviceScopeAttributeMapping scopeMapping)
        {
            this.scopeType = scopeType;
            this.deviceName = deviceName;
            this.scopeMapping = scopeMapping;
            // The lists start empty and never become null, so callers can enumerate them before
            // any load or after a failed one.
            this.ChannelParameters = new List<IParameterInfo>();
            this.SupportedRates = new List<RateDuration>();
            this.SupportedDurations = new List<RateDuration>();
            this.SupportedPresetRates = new List<Preset>();
            this.SupportedRdc = new List<Rdc>();
        }

        public List<IParameterInfo> ChannelParameters { get; private set; }

        public int MaxSupportedChannels { get; set; }

        public List<RateDuration> SupportedRates { get; private set; }

        public List<RateDuration> SupportedDurations { get; private set; }

        public List<Preset> SupportedPresetRates { get; private set; }

        public List<Rdc> SupportedRdc { get; private set; }

        public bool LoadFromModel(IParametersManagerPort parametersManagerPort, ServiceManager servicesManager)
        {
            IGroup scope = Utility.GetScopeGroup(parametersManagerPort, this.scopeType);
            if (scope == null)
            {
                // With no scope group, nothing is read and every property keeps its earlier value.
                return false;
            }

            // Every subgroup name below uses this prefix; only ScopeType.Fast selects "Fast", and
            // any other type selects "Slow".
            string prefix = this.scopeType == ScopeType.Fast ? "Fast" : "Slow";
            IAttribute max = scope.GetAttribute("MaxSupportedChannels");
            int maxChannels;
            // Same parsing as the capture count: an invariant-culture integer, or 0 when the
            // attribute is missing or unparseable, so "4" gives 4 and "four" gives 0.
            this.MaxSupportedChannels = max != null && int.TryParse(max.AsString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out maxChannels) ? maxChannels : 0;

            IGroup parameters = scope.GetSubgroup(prefix + "SupportedChannelParameters");
            if (parameters != null)
            {
                foreach (IParameter parameter in parameters.GetParameters())
                {
                    // The stored item is the value returned by Utility._GetParameterInfoFromModel
                    // for a new ChannelParameterInfo built from the parameter and mapping.
                    this.ChannelParameters.Add(Utility._GetParameterInfoFromModel(new ChannelParameterInfo(parameter.Id, parameter, this.scopeMapping), this.deviceName, parameter, this.scopeMapping));
                }
            }

            // Each child subgroup of the Rate group becomes one entry, in the order GetSubgroups
            // returns them.
            foreach (IGroup group in Subgroups(scope.GetSubgroup(prefix + "Rate")))
            {
                this.SupportedRates.Add(Utility.GetRateDurationFromGroup(group));
            }

            foreach (IGroup group in Subgroups(scope.GetSubgroup(prefix + "Duration")))
            {
                this.SupportedDurations.Add(Utility.GetRateDurationFromGroup(group));
            }

            foreach (IGroup group in Subgroups(scope.GetSubgroup(prefix + "PresetRate")))
            {
                RateDuration rate = Utility.GetRateDurationFromGroup(group);
                // Label and value come from the same rate reading as the other lists, the duration
                // is read from the group's "Duration" entry, and the final constructor argument is
                // always false.
                this.SupportedPresetRates.Add(new Preset(rate.Label, rate.Value, Utility.GetDouble(group, "Duration"), false));
            }

            foreach (IGroup group in Subgroups(scope.GetSubgroup(prefix + "Rdc")))
            {
                // Each rate/duration pair is read from the child group's "Rate" and "Duration"
                // entries.
                this.SupportedRdc.Add(new Rdc(Utility.GetDouble(group, "Rate"), Utility.GetDouble(group, "Duration")));
            }

            // Returns true whenever the scope group exists, even if every list stayed empty.
            return true;
        }

        private static IEnumerable<IGroup> Subgroups(IGroup group)
        {
            // An empty array stands in for a missing group, so the loops above simply run zero
            // times instead of failing.
            return group != null ? (IEnumerable<IGroup>)group.GetSubgroups() : new IGroup[0];
        }
    }
}
