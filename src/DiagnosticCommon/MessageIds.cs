/*
 * Names the string message identifiers for diagnostic traffic, split into event notifications and
 * information requests.
 */
namespace DiagnosticCommon
{
    public static class MessageIds
    {
        public static class Events
        {
            public const string NewNotification = "NewNotification";

            public const string RemoveNotification = "RemoveNotification";
        }

        public static class GetInfo
        {
            /// <summary>
            /// Each constant is compiled into the code that uses it, so a changed value needs those
            /// callers rebuilt. Some values differ from their names, such as NotificationInfo being
            /// "Notification".
            /// </summary>
            public const string CurrentStatusPanels = "GetCurrentStatusPanels";

            public const string Initialize = "Initialize";

            public const string NotificationInfo = "Notification";

            public const string NotificationParameterList = "NotificationParameterList";

            public const string ProbableCause = "ProbableCause";

            public const string TroubleshootLink = "TroubleshootLink";
        }
    }
}
