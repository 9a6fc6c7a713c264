/*
 * Defines message and event identifiers as string constants. Request names are grouped under
 * GetInfo and event names under Events.
 */
namespace DiagnosticCommon
{
    public static class MessageIds
    {
        public static class GetInfo
        {
            public const string CurrentStatusPanels = "GetCurrentStatusPanels";

            public const string Initialize = "Initialize";
            
            public const string NotificationInfo = "Notification";

            public const string ProbableCause = "ProbableCause";

            public const string TroubleshootLink = "TroubleshootLink";
            public const string NotificationParameterList = "NotificationParameterList";
        }

        /// <summary>
        /// These are const, so their values are copied into each calling assembly at compile time.
        /// Changing one means rebuilding those callers as well.
        /// </summary>
        public static class Events
        {
            public const string NewNotification = "NewNotification";

            public const string RemoveNotification = "RemoveNotification";
        }
    }
}
