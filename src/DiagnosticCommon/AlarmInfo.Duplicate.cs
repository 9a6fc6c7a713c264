/*
 * Holds one alarm's code, identifiers, labels, probable cause, troubleshooting section and timing,
 * all as plain strings in a serializable type.
 */
namespace DiagnosticCommon
{
    using System;

    [Serializable]
    public class AlarmInfo
    {
        public string Code { get; set; }

        public string Date { get; set; }

        public string Id { get; set; }

        public string LongLabel { get; set; }

        public string ProbableCauseForAlarm { get; set; }

        public string TimeStamp { get; set; }

        public string TroubleshootSection { get; set; }
    }
}
