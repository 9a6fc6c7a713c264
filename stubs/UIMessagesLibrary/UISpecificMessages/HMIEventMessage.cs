// Stand-in for the missing UI messages library: HMIEventMessage, a property event (Visible, Enabled, EDITING_MODE, ...) for a screen.
using System;
using KernelInterfaces.Techno;

namespace UIMessagesLibrary.UISpecificMessages
{
    [Serializable]
    public class HMIEventMessage : UiEventMessage
    {
        public HMIEventMessage(string panelId)
            : base(panelId)
        {
        }

        public HMIEventMessage(string panelId, string hmiEvent, object value)
            : base(panelId)
        {
            this.HmiEvent = hmiEvent;
            this.Value = value;
        }

        /// <summary>Name of the event or property.</summary>
        public string HmiEvent { get; set; }

        public object Value { get; set; }
    }
}
