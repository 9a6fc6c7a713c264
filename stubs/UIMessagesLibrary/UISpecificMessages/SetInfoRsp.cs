// Stand-in for the missing UI messages library: SetInfoRsp, the answer to a SetInfoRqst.
using System;
using System.Collections.Generic;
using KernelInterfaces.Techno;

namespace UIMessagesLibrary.UISpecificMessages
{
    [Serializable]
    public class SetInfoRsp : UiResponseMessage
    {
        public SetInfoRsp(string panelId)
            : base(panelId)
        {
        }

        public string InfoId { get; set; }

        public object Value { get; set; }

        public bool Success { get; set; }

        public object Result { get; set; }
    }
}
