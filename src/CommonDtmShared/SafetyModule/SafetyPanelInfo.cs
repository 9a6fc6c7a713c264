using System;
using System.Collections.Generic;

namespace CommonDtmShared.SafetyModule
{
    /// <summary>
    /// Serializable so that a panel set, together with its dictionary of per-panel entries, can be
    /// persisted or passed as a whole.
    /// </summary>
    [Serializable]
    public class SafetyPanelInfo
    {
        /// <summary>
        /// Contains the safety Panel Information for Each SubDtm.
        /// </summary>
        public Dictionary<string, IndividualPanelInfo> SafetyPanelsDictionary = new Dictionary<string, IndividualPanelInfo>();
        
        /// <summary>
        /// display the contextname  
        /// </summary>
        public string Context;

        /// <summary>
        /// contain the  header of safety panel
        /// </summary>
        public string PanelHeaderString = string.Empty;
        /// <summary>
        /// Contains the safety panel information for specific sub-DTM
        /// </summary>
        /// <param name="context"></param>
        public SafetyPanelInfo(string context)
        {
            // Context is the only value set here; the dictionary starts empty and the header
            // starts as an empty string.
            Context = context;
        }
    }

    /// <summary>
    /// Title, title colour and separate-display flag for one safety panel.
    /// </summary>
    [Serializable]
    public class IndividualPanelInfo
    {
        public string PanelTitle { get; set; }

        public string PanelTitleFontColor { get; set; }

        public bool PanelSeparateDisplay { get; set; }
    }
}
