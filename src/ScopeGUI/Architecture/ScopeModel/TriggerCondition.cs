/*
 * Wraps one condition parameter of a trigger configuration and exposes its string attributes as
 * typed properties. Every getter goes through Read and every setter through Write, so the values
 * live only in the parameter's attributes. A condition built without a parameter reads empty
 * values and ignores writes. Type and LinkType store only a code and turn it back into an entry of
 * the scope configuration's lists on each read. TriggerParameter is the one value held here rather
 * than in the parameter, and the owner of the condition fills it in.
 */
using System.Collections.Generic;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Parameters;
using ScopeCommon;

namespace ScopeGUI.Architecture.ScopeModel
{
    /// <summary>
    /// One condition of a trigger (a parameter of the trigger's configuration). Its attributes
    /// "Selected", "ParameterDeviceName", "ParameterPath", "Type" (condition type code), "Value1",
    /// "Value2" and "LinkWithNextCondition" (link code, empty when not linked) are read by the
    /// acquisition services.
    /// </summary>
    public class TriggerCondition
    {
        private readonly IParameter conditionParameter;
        private readonly IScopeConfiguration scopeConfiguration;

        public TriggerCondition(IParameter conditionParameter, IScopeConfiguration scopeConfiguration)
        {
            this.conditionParameter = conditionParameter;
            this.scopeConfiguration = scopeConfiguration;
            // With no parameter the Id is empty rather than null.
            this.Id = conditionParameter != null ? conditionParameter.Id : string.Empty;
        }

        public string Id { get; private set; }

        /// <summary>
        /// Resolved trigger parameter, null when the condition has no parameter.
        /// </summary>
        public TriggerParameterInfo TriggerParameter { get; set; }

        /// <summary>
        /// Code of the trigger parameter.
        /// </summary>
        public string ParameterId
        {
            get
            {
                // A resolved parameter wins; only otherwise is the code cut out of the stored
                // path.
                if (this.TriggerParameter != null)
                {
                    return this.TriggerParameter.Code;
                }

                string path = this.ParameterPath;
                // Ordinal search for the last "PRM#" marker; the code is what follows it up to the
                // next '|', so "A|PRM#X1|B" gives "X1". A path without the marker is returned
                // whole, and an empty path gives an empty code.
                int index = path.LastIndexOf("PRM#", System.StringComparison.Ordinal);
                return index >= 0 ? path.Substring(index + 4).Split('|')[0] : path;
            }
        }

        public bool Enabled
        {
            // Only "true" in any letter case counts as enabled; an empty or other value reads as
            // false.
            get { return string.Equals(this.Read("Selected"), "true", System.StringComparison.OrdinalIgnoreCase); }
            set { this.Write("Selected", value ? "true" : "false"); }
        }

        public string ParameterDeviceName
        {
            get { return this.Read("ParameterDeviceName"); }
            set { this.Write("ParameterDeviceName", value); }
        }

        public string ParameterPath
        {
            get { return this.Read("ParameterPath"); }
            set { this.Write("ParameterPath", value); }
        }

        public EnumDataObject Type
        {
            // Null when the configuration, its type list or the stored code is missing, or when no
            // entry has that code.
            get { return Find(this.scopeConfiguration != null ? this.scopeConfiguration.FmkTriggerConditionTypeList : null, this.Read("Type")); }
            set { this.Write("Type", value != null ? value.Id : string.Empty); }
        }

        public string Value1
        {
            get { return this.Read("Value1"); }
            set { this.Write("Value1", value); }
        }

        public string Value2
        {
            get { return this.Read("Value2"); }
            set { this.Write("Value2", value); }
        }

        public EnumDataObject LinkType
        {
            get { return Find(this.scopeConfiguration != null ? this.scopeConfiguration.FmkTriggerMultiConditionLinksList : null, this.Read("LinkWithNextCondition")); }
            set { this.Write("LinkWithNextCondition", value != null ? value.Id : string.Empty); }
        }

        /// <summary>
        /// Whether the condition is combined with the next one; clearing it clears the link type.
        /// </summary>
        public bool Linked
        {
            get
            {
                // Any non-empty link code counts as linked, even one absent from the links list.
                return !string.IsNullOrEmpty(this.Read("LinkWithNextCondition"));
            }
            set
            {
                // Setting true keeps an existing link and otherwise picks the first link type of
                // the list; with no list or an empty one nothing is written and Linked stays
                // false.
                if (!value)
                {
                    this.Write("LinkWithNextCondition", string.Empty);
                }
                else if (!this.Linked && this.scopeConfiguration != null && this.scopeConfiguration.FmkTriggerMultiConditionLinksList != null && this.scopeConfiguration.FmkTriggerMultiConditionLinksList.Count > 0)
                {
                    this.LinkType = this.scopeConfiguration.FmkTriggerMultiConditionLinksList[0];
                }
            }
        }

        /// <summary>
        /// Empties the condition.
        /// </summary>
        public void Clear()
        {
            // Dropped first so ParameterId no longer reports the old parameter's code and falls
            // back to the now empty path.
            this.TriggerParameter = null;
            this.ParameterDeviceName = string.Empty;
            this.ParameterPath = string.Empty;
            this.Enabled = false;
            this.Value1 = string.Empty;
            this.Value2 = string.Empty;
            this.Linked = false;
        }

        private static EnumDataObject Find(IEnumerable<EnumDataObject> list, string code)
        {
            if (list == null || string.IsNullOrEmpty(code))
            {
                return null;
            }

            foreach (EnumDataObject item in list)
            {
                // Plain ordinal comparison; the first entry with the code wins.
                if (item.Id == code)
                {
                    return item;
                }
            }

            return null;
        }

        private string Read(string attributeId)
        {
            IAttribute attribute = this.conditionParameter != null ? this.conditionParameter.GetAttribute(attributeId) : null;
            // A missing parameter, a missing attribute or a null value all read as an empty
            // string, so the getters never return null.
            return attribute != null ? attribute.AsString() ?? string.Empty : string.Empty;
        }

        private void Write(string attributeId, string value)
        {
            IAttribute attribute = this.conditionParameter != null ? this.conditionParameter.GetAttribute(attributeId) : null;
            // An attribute that does not exist is skipped silently, and null is written as an
            // empty string.
            if (attribute != null)
            {
                attribute.ChangeFromString(this, value ?? string.Empty, true);
            }
        }
    }
}
