/*
 * Groups report data types and report message keys. A page holds visit and validation flags and a
 * dictionary of named groups, and each group holds label and value elements. A separate dictionary
 * maps keys to enabled and checked states. The nested classes at the end hold only string
 * constants.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CommonDtmShared.Services
{
    public class ReportTypes
    {
        public ReportTypes()
        {

        }
        [Serializable]
        public class ReportPageData
        {
            public int PageId { get; set; }
            public bool Visited { get; set; }
            public bool Validated { get; set; }
            /// <summary>
            /// These are public fields without initializers, so reportGroupsData, reportElement and
            /// cbStatusData start null and must be created before use.
            /// </summary>
            public Dictionary<string, ReportGroupData> reportGroupsData;
        }
        [Serializable]
        public class ReportGroupData
        {
            public string groupName;
            public List<ReportElement> reportElement;
        }
        [Serializable]
        public class ReportElement
        {
            public string Label { get; set; }
            public string Value { get; set; }
            public string OptionalValue { get; set; }
        }
        [Serializable]
        public class CBStatusData
        {
            public Dictionary<string, CBStatus> cbStatusData;
        }
        [Serializable]
        public class CBStatus
        {
            public bool Enabled { get; set; }
            public bool Checked { get; set; }
        }

        public class MessageId
        {
            public const string IS_CONNECTED = "IsConnected";

            /// <summary>
            /// Some names carry a PERFORM_ prefix that their values drop, while PERFORM_IMPORT_PC
            /// and PERFORM_CREATE_NEW keep it in the value.
            /// </summary>
            public const string PERFORM_STORE_TO_DRIVE = "STORE_TO_DRIVE";

            public const string PERFORM_STORE_TO_PC = "STORE_TO_PC";

            public const string PERFORM_RETRIEVE_FROM_DRIVE = "RETRIEVE_FROM_DRIVE";

            public const string PERFORM_IMPORT_PC = "PERFORM_IMPORT_PC";

            public const string PERFORM_CREATE_NEW = "PERFORM_CREATE_NEW";

        }
        public class EventId
        {
            /// <summary>
            /// Same text as MessageIds.GetInfo.IsOnline.
            /// </summary>
            public const string IS_ONLINE = "IsOnline";
        }
        public class ReportButtonActions
        {
            public const string CREATE = "CreateReport";
            public const string IMPORT_DEVICE = "ImportDevice";
            public const string IMPORT_PC = "ImportPC";
            public const string STORE_PC = "StorePC";
            public const string STORE_DRIVE = "StoreDrive";
        }
    }
}
