using System;

namespace CalveRen
{
    /// <summary>
    /// Quality Of Service information
    /// </summary>
    public class QOSInfo
    {
        #region Fields (8) 

        /// <summary>
        /// Indicates QOS Fetch call.
        /// </summary>
        public const string GetQOSInfo = "GetQOSInfo";

        /// <summary>
        /// Indicates QOS Enable call.
        /// </summary>
        public const string EnableQOS = "EnableQOS";

        /// <summary>
        /// Schedule Priority.
        /// </summary>
        public const string SchedulePriority = "SchedulePriority";

        /// <summary>
        /// Urgent Priority.
        /// </summary>
        public const string UrgentPriority = "UrgentPriority";

        /// <summary>
        /// High Priority.
        /// </summary>
        public const string HighPriority = "HighPriority";

        /// <summary>
        /// Low Priority.
        /// </summary>
        public const string LowPriority = "LowPriority";

        /// <summary>
        /// Explicit Message.
        /// </summary>
        public const string ExplicitMessage = "ExplicitMessage";

        /// <summary>
        /// IEEE Enabled.
        /// </summary>
        public const string EnableIEEE = "EnableIEEE";
        #endregion Fields 

        /// <summary>
        /// Internal class used for Operations.
        /// </summary>
        [Serializable]
        public class QOSInfoObject
        {
           /// <summary>
           /// UI control to be edited.
           /// </summary>
           public string uiControl;

           /// <summary>
           /// New value of the UI control edited.
           /// </summary>
           public object uiValue;

           /// <summary>
           /// Modified Status of the UI control.
           /// </summary>
           public bool modifiedValue;
             
           /// <summary>
           /// Direct or Checkbox status of the UI control.
           /// <para>If Direct then only textbox and its validation.</para>
           /// </summary>
           public bool isDirectMode;

           /// <summary>
           /// Control value in Dom.
           /// </summary>
           public string currentValue;
        }
    }
}
