/*
 * Groups the string keys for SNTP and daylight-saving settings with the serializable shapes their
 * values travel in. The constants name settings, and the nested classes carry dates, times, time
 * zones, daylight-saving rules and per-setting values with modified counts and flags. The outer
 * class holds no state and is not itself marked serializable, which does not stop its nested
 * classes from being serialized.
 */
using System;
using System.Collections.Generic;

namespace CommonDtmShared.Ethernet
{
    public class SntpInfo
    {
        #region constants
        /// <summary>
        /// Public constants are copied into each compiled caller, so a changed value takes effect
        /// there only after those callers are rebuilt.
        /// </summary>
        public const string GetSntpInfo = "GetSntpInfo";

        public const string EnableSNTP = "EnableSNTP";

        public const string PrimaryServer = "PrimaryServer";

        public const string SecondaryServer = "SecondaryServer";
 
        public const string PollingInterval = "PollingInterval";

        public const string TimeZone = "TimeZone";

        public const string EnableDayLightSaving = "EnableDayLightSaving";

        public const string StartDate = "StartDate";

        public const string EndDate = "EndDate";

        public const string CurrentDate = "CurrentDate";

        public const string CurrentTime = "CurrentTime";

        public const string ControlEnable = "ControlEnable";

  
        #endregion constants

        #region Nested Classes
        [Serializable]
        public class DateInfo
        {
            /// <summary>
            /// Plain int fields with no range checks; whether a date or time is valid is left to
            /// the code that fills them.
            /// </summary>
            public int date;

            public int month;

            public int year;
        }
        [Serializable]
        public class DayLightSaveTime
        {
            public string day;

            public string hour;

            public bool isModified;

            public int modifiedCount;

            public string month;

            /// <summary>
            /// Typed as object; serializing a DayLightSaveTime fails if the value stored here is
            /// not serializable.
            /// </summary>
            public object possibleValues;

            public string week;
        }
        [Serializable]
        public class DayLightSaveTimePossibleValues
        {
            /// <summary>
            /// Each list starts as null and must be created before items are added.
            /// </summary>
            public List<string> day;

            public List<string> hour;

            public List<string> month;

            public List<string> week;
        }
        [Serializable]
        public class GmtTimeZoneInfo
        {
            public int index;

            public string timeZone;
        }

        public class ServerIpAddressCodes
        {
            /// <summary>
            /// Four keys for each server, one set for the primary server and one for the secondary;
            /// the class holds constants only and is not serializable.
            /// </summary>
            public const string PrimaryServerIP1 = "PrimaryServerIP1";

            public const string PrimaryServerIP2 = "PrimaryServerIP2";

            public const string PrimaryServerIP3 = "PrimaryServerIP3";

            public const string PrimaryServerIP4 = "PrimaryServerIP4";

            public const string SecondaryServerIP1 = "SecondaryServerIP1";

            public const string SecondaryServerIP2 = "SecondaryServerIP2";

            public const string SecondaryServerIP3 = "SecondaryServerIP3";

            public const string SecondaryServerIP4 = "SecondaryServerIP4";
        }

        [Serializable]
        public class SntpInfoObject
        {
            public string currentValue { get; set; }

            public bool isDirectMode { get; set; }

            public int modifiedCount { get; set; }

            public int modifiedCountCv { get; set; }

            public bool modifiedValue { get; set; }

            public bool modifiedValueCv { get; set; }

            public string uiControl { get; set; }

            public object uiValue { get; set; }
        }
        [Serializable]
        public class TimeInfo
        {
            public int hour;

            public int milliSeconds;

            public int minutes;

            public int seconds;
        }
        [Serializable]
        public class UpdateDayLightInfo
        {
            public string uiControlId;

            public string uiId;

            public string value; 
        }
        #endregion Nested Classes
    }
}
