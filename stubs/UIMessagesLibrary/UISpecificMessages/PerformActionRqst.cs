// Stand-in for the missing UI messages library: PerformActionRqst, a screen asking its business presenter to run ActionId.
using System;
using KernelInterfaces.Techno;

namespace UIMessagesLibrary.UISpecificMessages
{
    [Serializable]
    public class PerformActionRqst : UiRequestMessage
    {
        public PerformActionRqst(string panelId)
            : base(panelId)
        {
        }

        public PerformActionRqst(string panelId, string actionId)
            : base(panelId)
        {
            this.ActionId = actionId;
        }

        /// <summary>Name of the action to run.</summary>
        public string ActionId { get; set; }

        /// <summary>Arguments of the action (often an object[]).</summary>
        public object Arguments { get; set; }
    }
}
