using System;
using System.Collections.Generic;

namespace DeviceView.ActionArea.Common
{
    /// <summary>
    /// The action panels one device shows in the action area: the answer to
    /// "GetSupportedActions". Each entry pairs an action type (Key; "GlobalActions" for the
    /// OK/Cancel/Apply panel, any other type for an application-specific panel) with the id of
    /// the panel to show (Value). A type may occur more than once.
    /// </summary>
    [Serializable]
    public class ActionInfo
    {
        /// <summary>
        /// Creates an empty entry.
        /// </summary>
        public ActionInfo()
            : this(null)
        {
        }

        /// <summary>
        /// Creates an entry for the device, with no action yet.
        /// </summary>
        public ActionInfo(string deviceId)
        {
            this.DeviceId = deviceId;
            this.SupportedActions = new List<KeyValuePair<string, string>>();
        }

        /// <summary>
        /// Id of the device.
        /// </summary>
        public string DeviceId { get; set; }

        /// <summary>
        /// Action type / panel id pairs, in display order.
        /// </summary>
        public List<KeyValuePair<string, string>> SupportedActions { get; set; }

        /// <summary>
        /// Adds an action panel of the given type.
        /// </summary>
        public void AddAction(string actionType, string panelId)
        {
            this.SupportedActions.Add(new KeyValuePair<string, string>(actionType, panelId));
        }
    }
}
