// Stand-in for the missing UI messages library: ReleasePresenterRsp, the answer to ReleasePresenterRqst.
using System;
using System.Collections.Generic;
using KernelInterfaces.Techno;

namespace UIMessagesLibrary.UISpecificMessages
{
    [Serializable]
    public class ReleasePresenterRsp : UiResponseMessage
    {
        public ReleasePresenterRsp(string panelId)
            : base(panelId)
        {
        }

        public bool success;
    }
}
