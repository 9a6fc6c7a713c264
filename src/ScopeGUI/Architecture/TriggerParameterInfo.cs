using ParametersManager.Valorizations.Parameters;
using ScopeGUI.Architecture.ScopeModel;

namespace ScopeGUI.Architecture
{
    /// <summary>
    /// A device parameter usable in a trigger condition, with its range.
    /// </summary>
    public class TriggerParameterInfo : DeviceParameterInfo
    {
        public TriggerParameterInfo(string id, IParameter parameter, DeviceScopeAttributeMapping scopeMapping)
            : base(id, parameter, scopeMapping)
        {
        }

        /// <summary>
        /// Lowest level of the trigger (edit text); by default the minimum of the value attribute.
        /// </summary>
        public string LowLevel
        {
            get
            {
                if (this.lowLevel != null)
                {
                    return this.lowLevel;
                }

                var attribute = this.EditValueAttribute;
                return attribute != null && attribute.Range != null && !attribute.Range.IsEmpty
                    ? attribute.Range.Min.ToString(System.Globalization.CultureInfo.InvariantCulture)
                    : string.Empty;
            }
            set
            {
                this.lowLevel = value;
            }
        }

        /// <summary>
        /// Highest level of the trigger (edit text); by default the maximum of the value attribute.
        /// </summary>
        public string HighLevel
        {
            get
            {
                if (this.highLevel != null)
                {
                    return this.highLevel;
                }

                var attribute = this.EditValueAttribute;
                return attribute != null && attribute.Range != null && !attribute.Range.IsEmpty
                    ? attribute.Range.Max.ToString(System.Globalization.CultureInfo.InvariantCulture)
                    : string.Empty;
            }
            set
            {
                this.highLevel = value;
            }
        }

        private string lowLevel;
        private string highLevel;
    }
}
