/*
 * Finds one scope configuration of the "ScopeDataPM" model once, in the constructor, and then
 * gives string access to its attributes that tolerates anything being absent. A missing port,
 * model or configuration leaves the configuration null, so Get returns null, Read returns an empty
 * string and Write does nothing. SplitList and JoinList turn a delimited string into a list and
 * back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ScopeCommon;

namespace ScopeGUI.Architecture.ScopeModel
{
    /// <summary>
    /// Reads and writes the attributes of one scope's configuration in the scope data model
    /// ("MDL#ScopeDataPM|CFG#&lt;Slow|Fast&gt;"), and the parallel lists kept there (items separated by ";", as a list-of-strings attribute keeps them; "," is read too).
    /// </summary>
    internal sealed class ScopeModelAttributes
    {
        private readonly IConfiguration configuration;

        public ScopeModelAttributes(ScopeType scopeType, IParametersManagerPort scopeParameter)
        {
            var model = scopeParameter != null ? scopeParameter.GetModel("ScopeDataPM") : null;
            if (model != null)
            {
                // The enum member name is tried first; any type other than Fast falls back to
                // "SlowScope".
                this.configuration = model.GetConfiguration(scopeType.ToString());
                if (this.configuration == null)
                {
                    // Older models name the configuration after the long enum name.
                    this.configuration = model.GetConfiguration(scopeType == ScopeType.Fast ? "FastScope" : "SlowScope");
                }
            }
        }

        public IConfiguration Configuration
        {
            get { return this.configuration; }
        }

        public IAttribute Get(string attributeId)
        {
            return this.configuration != null ? this.configuration.GetAttribute(attributeId) : null;
        }

        public string Read(string attributeId)
        {
            IAttribute attribute = this.Get(attributeId);
            // A missing attribute and a null AsString result both read as an empty string.
            return attribute != null ? attribute.AsString() ?? string.Empty : string.Empty;
        }

        public void Write(string attributeId, string value)
        {
            IAttribute attribute = this.Get(attributeId);
            if (attribute != null)
            {
                // A null value is written as an empty string, never as null.
                attribute.ChangeFromString(this, value ?? string.Empty, true);
            }
        }

        public static List<string> SplitList(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return new List<string>();
            }

            // Empty items are kept: "a;;b" gives "a", "", "b". An item that contains a comma is
            // split in two.
            return text.Split(new[] { ',', ';' }).ToList();
        }

        public static string JoinList(IEnumerable<string> items)
        {
            // Null items become empty strings, so ["a", null] gives "a;". A list holding one empty
            // item joins to "", which SplitList reads back as an empty list.
            return string.Join(";", items.Select(i => i ?? string.Empty).ToArray());
        }
    }
}
