using System;
using System.Globalization;
using ParametersManager.Architecture;
using ScopeCommon;

namespace ScopeGUI.Architecture.ScopeModel
{
    /// <summary>
    /// Sampling of one scope: rate and duration (attributes "SelectedRate" and
    /// "SelectedDuration" of the scope's configuration) and the preset rate chosen by the user
    /// ("SelectedPresetRate").
    /// </summary>
    public class SamplingData
    {
        private readonly ScopeModelAttributes attributes;
        private readonly ScopeType scopeType;

        public SamplingData(ScopeType scopeType, IParametersManagerPort scopeParameter)
        {
            this.scopeType = scopeType;
            this.attributes = new ScopeModelAttributes(scopeType, scopeParameter);
        }

        /// <summary>
        /// Sampling rate (period between two samples).
        /// </summary>
        public double Rate
        {
            get { return ParseDouble(this.attributes.Read("SelectedRate")); }
            set { this.attributes.Write("SelectedRate", value.ToString("R", CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// Recording duration.
        /// </summary>
        public double Duration
        {
            get { return ParseDouble(this.attributes.Read("SelectedDuration")); }
            set { this.attributes.Write("SelectedDuration", value.ToString("R", CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// Rate written while the view loads: the value is stored without being applied.
        /// </summary>
        public double PersistedRate
        {
            get { return this.Rate; }
            set { this.Rate = value; }
        }

        /// <summary>
        /// Duration written while the view loads.
        /// </summary>
        public double PersistedDuration
        {
            get { return this.Duration; }
            set { this.Duration = value; }
        }

        public string PresetRate
        {
            get { return this.attributes.Read("SelectedPresetRate"); }
            set { this.attributes.Write("SelectedPresetRate", value); }
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}: rate {1}, duration {2}", this.scopeType, this.Rate, this.Duration);
        }

        private static double ParseDouble(string text)
        {
            double value;
            return double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out value) ? value : 0;
        }
    }
}
