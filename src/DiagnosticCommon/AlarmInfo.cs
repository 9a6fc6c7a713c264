/*
 * Describes one alarm as a serializable set of string properties. There is no behavior: every
 * member is an auto-property that callers fill and read, and nothing checks formats or empty
 * values.
 */
using System;

namespace DiagnosticCommon
{
    #region AlarmInfo

        [Serializable]
        public class AlarmInfo
        {
            public string Id
            {
                get;
                set;
            }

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

            /// <summary>
            /// Date and TimeStamp are both free strings. Nothing here parses them or keeps them
            /// consistent with each other.
            /// </summary>
            public string Date
            {
                get;
                set;
            }

            public string TimeStamp
            {
                get;
                set;
            }

            public string ProbableCauseForAlarm
            {
                get;
                set;
            }

            public string TroubleshootSection
            {
                get;
                set;
            }
            
        }

        #endregion

}
