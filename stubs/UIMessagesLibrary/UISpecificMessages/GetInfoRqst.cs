// Stand-in for the missing UI messages library: GetInfoRqst, a screen asking its business presenter for the value named InfoId.
using System;
using System.Collections.Generic;
using KernelInterfaces.Techno;

namespace UIMessagesLibrary.UISpecificMessages
{
    [Serializable]
    public class GetInfoRqst : UiRequestMessage
    {
        public GetInfoRqst(string panelId)
            : base(panelId)
        {
        }

        /// <summary>Name of the value asked for.</summary>
        public string InfoId { get; set; }

        /// <summary>Optional data the business presenter needs to compute the value.</summary>
        public object Arguments { get; set; }

        /// <summary>The arguments as an array (the same value as Arguments, under the name some callers use).</summary>
        public object[] arguments
        {
            get { return Arguments as object[]; }
            set { Arguments = value; }
        }
    }
}
