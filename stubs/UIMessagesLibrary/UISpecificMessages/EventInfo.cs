// Stand-in for the missing UI messages library: EventInfo, a business presenter telling its screen that the value InfoId changed.
using System;
using KernelInterfaces.Techno;

namespace UIMessagesLibrary.UISpecificMessages
{
    [Serializable]
    public class EventInfo : UiEventMessage
    {
        public EventInfo(string panelId)
            : base(panelId)
        {
        }

        public string InfoId { get; set; }

        public object Value { get; set; }

        public bool Success { get; set; }
    }
}
