/*
 * Holds one fault as serializable string data: its identity, label, value, probable cause and
 * troubleshooting section, plus two lists of parameter entries whose types are nested here.
 */
namespace DiagnosticCommon
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class FaultInfo
    {
        /// <summary>
        /// Neither list is created here, so both stay null until a caller assigns them.
        /// </summary>
        public List<CurrentFaultParameters> currentFaultParametersList { get; set; }

        public string Code { get; set; }

        public string Id { get; set; }

        public string LongLabel { get; set; }

        public List<FaultParameters> ParameterList { get; set; }

        public string ProbableCauseForFault { get; set; }

        public string TimeStamp { get; set; }

        public string TroubleshootSection { get; set; }

        public string Value { get; set; }

        /// <summary>
        /// Each entry pairs a code and label with a Value and ten more values named from 2ms to
        /// 20ms in 2 ms steps. They are declared in alphabetical order, so Value10ms comes before
        /// Value2ms.
        /// </summary>
        [Serializable]
        public class CurrentFaultParameters
        {
            public string Code { get; set; }

            public string Label { get; set; }

            public string Value { get; set; }

            public string Value10ms { get; set; }

            public string Value12ms { get; set; }

            public string Value14ms { get; set; }

            public string Value16ms { get; set; }

            public string Value18ms { get; set; }

            public string Value2ms { get; set; }

            public string Value20ms { get; set; }

            public string Value4ms { get; set; }

            public string Value6ms { get; set; }

            public string Value8ms { get; set; }
        }

        [Serializable]
        public class FaultParameters
        {
            public string Code { get; set; }

            public string Label { get; set; }

            public string Value { get; set; }
        }
    }
}
