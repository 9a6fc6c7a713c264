using System;
using System.Collections.Generic;

namespace CalveRen
{
    /// <summary>
    /// Container for the report data classes and the message, event and button ids used by report
    /// actions. Note that ReportButtonActions.PERFORM_RETRIEVE_FROM_DRIVE differs from
    /// MessageId.PERFORM_RETRIEVE_FROM_DRIVE, while the two store ids share their strings, so a
    /// button id cannot always be passed on as a message id. ReportPageData, ReportGroupData and
    /// ReportElement are serializable; reportGroupsData and reportElement are public fields left
    /// null until assigned, so readers must check before iterating. Groups are keyed by name in a
    /// dictionary, so adding a second group with an existing name through Add throws, and the
    /// indexer replaces it.
    /// </summary>
    public class ReportTypes
    {
        /// <summary>
        /// More detailed info regarding each page present in the data center format.
        /// </summary>
        [Serializable]
        public class ReportPageData
        {
            /// <summary>
            /// The unique-id associated with page.
            /// </summary>
            public int PageId
            { get; set; }

            /// <summary>
            /// Visited status of the page.
            /// </summary>
            public bool Visited
            { get; set; }

            /// <summary>
            /// Validation status of page.
            /// </summary>
            public bool Validated
            { get; set; }

            /// <summary>
            /// More detailed info regarding each group element present in a given page.
            /// </summary>
            public Dictionary<string, ReportGroupData> reportGroupsData;
        }

        /// <summary>
        /// Contains info regarding a group present on a page.
        /// </summary>
        [Serializable]
        public class ReportGroupData
        {
            /// <summary>
            /// The unique-id associated with group.
            /// </summary>
            public string groupName;

            /// <summary>
            /// The list of records present each group describing the name and value associated with it.
            /// </summary>
            public List<ReportElement> reportElement;
        }

        /// <summary>
        /// Each record instance (label and value) of a group.
        /// </summary>
        [Serializable]
        public class ReportElement
        {
            /// <summary>
            /// The unique-id associated with each record.
            /// </summary>
            public string Label
            { get; set; }

            /// <summary>
            /// The value associated with it.
            /// </summary>
            public string Value
            { get; set; }

            /// <summary>
            /// Additional info associated with record element.
            /// </summary>
            public string OptionalValue
            { get; set; }
        }

        /// <summary>
        /// Contains message id and event associated with report action.
        /// </summary>
        public class MessageId
        {
            /// <summary>
            ///  Message id indicating that the message concerned is about History data center connected status.
            /// </summary>
            public const string IS_CONNECTED = "IsConnected";

            /// <summary>
            ///  Message id indicating that the message concerned is report data storing action.
            /// </summary>
            public const string PERFORM_STORE_TO_DRIVE = "STORE_TO_DRIVE";

            /// <summary>
            ///  Message id indicating that the message concerned is report data storing action on PC.
            /// </summary>
            public const string PERFORM_STORE_TO_PC = "STORE_TO_PC";

            /// <summary>
            ///  Message id indicating that the message concerned is report data retrieving action from the drive.
            /// </summary>
            public const string PERFORM_RETRIEVE_FROM_DRIVE = "RETRIEVE_FROM_DRIVE";
        }

        /// <summary>
        /// Event id associated with report data.
        /// </summary>
        public class EventId
        {
            /// <summary>
            ///  Event id indicating that the message concerned is about History data center connected online status.
            /// </summary>
            public const string IS_ONLINE = "IsOnline";
        }

        /// <summary>
        /// Button Actions associated with report data.
        /// </summary>
        public class ReportButtonActions
        {
            /// <summary>
            /// Button to store the report generated history.
            /// </summary>
            public const string PERFORM_STORE_TO_DRIVE = "STORE_TO_DRIVE";

            /// <summary>
            ///  Button to store the report generated data on PC.
            /// </summary>
            public const string PERFORM_STORE_TO_PC = "STORE_TO_PC";

            /// <summary>
            ///  Button to retrieve the report generated data.
            /// </summary>
            public const string PERFORM_RETRIEVE_FROM_DRIVE = "RETRIEVE_MAINTENANCE_REPORT";
        }
    }
}
