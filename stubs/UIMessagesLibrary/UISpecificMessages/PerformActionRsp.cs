// Stand-in for the missing UI messages library: PerformActionRsp, the answer to a PerformActionRqst.
using System;
using System.Collections.Generic;
using KernelInterfaces.Techno;

namespace UIMessagesLibrary.UISpecificMessages
{
    [Serializable]
    public class PerformActionRsp : UiResponseMessage
    {
        public PerformActionRsp(string panelId)
            : base(panelId)
        {
        }

        public string ActionId { get; set; }

        public bool Success { get; set; }

        public object Value { get; set; }
    }
}
