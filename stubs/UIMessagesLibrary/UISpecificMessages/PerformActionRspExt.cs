// Stand-in for the missing UI messages library: PerformActionRspExt, a PerformActionRsp that also carries the action's result.
using System;

namespace UIMessagesLibrary.UISpecificMessages
{
    [Serializable]
    public class PerformActionRspExt : PerformActionRsp
    {
        public PerformActionRspExt(string panelId)
            : base(panelId)
        {
        }

        /// <summary>What the action produced.</summary>
        public object Result { get; set; }
    }
}
