// Stand-in for the missing UI messages library: GetInfoRsp, the answer to a GetInfoRqst.
using System;
using System.Collections.Generic;
using KernelInterfaces.Techno;

namespace UIMessagesLibrary.UISpecificMessages
{
    [Serializable]
    public class GetInfoRsp : UiResponseMessage
    {
        public GetInfoRsp(string panelId)
            : base(panelId)
        {
        }

        public string InfoId { get; set; }

        /// <summary>The value asked for (null when unknown).</summary>
        public object Value { get; set; }

        public bool Success { get; set; }

        public object Result { get; set; }
    }
}
