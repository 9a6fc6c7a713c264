// Stand-in for the missing UI messages library: NotificationLinkedPropertyChanged, a linked model value that changed, sent to the screen.
using System;
using System.Collections.Generic;
using KernelInterfaces.Techno;

namespace UIMessagesLibrary.UISpecificMessages
{
    [Serializable]
    public class NotificationLinkedPropertyChanged : UiEventMessage
    {
        public NotificationLinkedPropertyChanged(string panelId)
            : base(panelId)
        {
        }

        public string PropertyName { get; set; }

        public object PropertyValue { get; set; }
    }
}
