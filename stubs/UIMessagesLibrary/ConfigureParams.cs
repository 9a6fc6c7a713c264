// Stand-in for the missing UI messages library: ConfigureParams, one node of the parameter tree sent to the alarm/fault configuration dialogs.
using System;
using System.Collections.Generic;

namespace UIMessagesLibrary
{
    /// <summary>
    /// Node of a parameter tree handed to a dialog: a menu group (IsParentNode, with ChileNodes)
    /// or a parameter (ParamId), shown with the label Node.
    /// </summary>
    [Serializable]
    public class ConfigureParams
    {
        /// <summary>Label shown for the node.</summary>
        public string Node { get; set; }

        /// <summary>Id of the group or parameter.</summary>
        public string ParamId { get; set; }

        /// <summary>True for a group node.</summary>
        public bool IsParentNode { get; set; }

        /// <summary>Children of a group node (the callers create the list).</summary>
        public List<ConfigureParams> ChileNodes { get; set; }

        public override string ToString()
        {
            return Node ?? ParamId ?? string.Empty;
        }
    }
}
