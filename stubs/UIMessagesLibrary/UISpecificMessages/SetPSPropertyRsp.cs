// Stand-in for the missing UI messages library: SetPSPropertyRsp, the answer to SetPSPropertyRqst.
using System;
using System.Collections.Generic;
using KernelInterfaces.Techno;

namespace UIMessagesLibrary.UISpecificMessages
{
    [Serializable]
    public class SetPSPropertyRsp : UiResponseMessage
    {
        public SetPSPropertyRsp(string panelId)
            : base(panelId)
        {
        }

        public bool Success { get; set; }
    }
}
