/*
 * Holds one decoded extended fault record as display strings plus its numeric index.
 * ExtendedErrorHistoryDecoder sets every member, and the dictionary keys each context parameter
 * code to its label and values.
 */
using ParametersManager.Valorizations.Attributes.Enum;
using ParametersManager.Architecture;
using ArchitectureLayer.Architecture;
using System.Collections.Generic;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Parameters;
using static DiagnosticCommon.FaultInfo;
using ValriZo.Common;
using ParametersManager.Services;
using CalveRen;

namespace EvlaFen.Services
{
    public class ExtendedErrorHistory
    {
        public string Code
        {
            get;
            set;
        }

        public string LongLabel
        {
            get;
            set;
        }

        public string OccuredTime
        {
            get;
            set;
        }

        public string OccuredDate
        {
            get;
            set;
        }

        public string HmiStatusCode
        {
            get;
            set;
        }

        public int ErrorIndex
        {
            get;
            set;
        }

        /// <summary>
        /// Null until decoded. The decoder fills it with 14 entries: HS plus the thirteen context
        /// codes EP through SFP.
        /// </summary>
        public Dictionary<string, CurrentFaultParameters> contextParameterAndValuesDict;
    }
}
