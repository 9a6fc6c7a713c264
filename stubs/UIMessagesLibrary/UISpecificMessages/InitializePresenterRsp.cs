// Stand-in for the missing UI messages library: InitializePresenterRsp, the answer to InitializePresenterRqst.
using System;
using System.Collections.Generic;
using KernelInterfaces.Techno;

namespace UIMessagesLibrary.UISpecificMessages
{
    [Serializable]
    public class InitializePresenterRsp : UiResponseMessage
    {
        public InitializePresenterRsp(string panelId)
            : base(panelId)
        {
        }

        public bool Success { get; set; }
    }
}
