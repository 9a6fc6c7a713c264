/*
 * Serializable record of one configuration code with its current value and current code, a status
 * string, and a list of possible values.
 */
using System;
using System.Collections.Generic;

namespace CommonDtmShared.MultiConfiguration
{
    [Serializable]
    public class MultiConfigData
    {
        public string Code { get; set; }
        public string CurrentValue { get; set; }
        public string CurrentCode { get; set; }
        public string CodeStatus { get; set; }
        public List<string> PossibleValues { get; set; }
    }
}
