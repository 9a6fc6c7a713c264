namespace CommonDtmShared.Diag
{
    using System;

    /// <summary>
    /// One value shown on a diagnostic page: which parameter it shows (ConfigurationName and
    /// ParameterName) and the displayed text of its current value. Exchanged between the page and
    /// its diagnostic presenter, and sent again each time the value changes.
    /// </summary>
    [Serializable]
    public class DiagControlInfo
    {
        public DiagControlInfo()
        {
        }

        public DiagControlInfo(string id, string configurationName, string parameterName)
        {
            Id = id;
            ConfigurationName = configurationName;
            ParameterName = parameterName;
        }

        /// <summary>Key of the control on the page.</summary>
        public string Id { get; set; }

        /// <summary>Configuration of the parameter (e.g. "RAM").</summary>
        public string ConfigurationName { get; set; }

        /// <summary>Parameter (or diagnostic value) name.</summary>
        public string ParameterName { get; set; }

        /// <summary>Label shown beside the value.</summary>
        public string Label { get; set; }

        /// <summary>Displayed text of the value; null until it is read.</summary>
        public string Value { get; set; }

        /// <summary>False when the parameter path did not resolve.</summary>
        public bool IsAvailable { get; set; }
    }
}
