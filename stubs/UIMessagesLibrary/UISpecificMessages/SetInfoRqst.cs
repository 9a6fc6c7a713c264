// Stand-in for the missing UI messages library: SetInfoRqst, a screen giving its business presenter the value named InfoId.
using System;
using System.Collections.Generic;
using KernelInterfaces.Techno;

namespace UIMessagesLibrary.UISpecificMessages
{
    [Serializable]
    public class SetInfoRqst : UiRequestMessage
    {
        public SetInfoRqst(string panelId)
            : base(panelId)
        {
        }

        public string InfoId { get; set; }

        public object Value { get; set; }
    }
}
