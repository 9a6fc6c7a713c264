// Stand-in for the missing UI messages library: Wizard, the pages of a wizard screen sent by a business presenter (answer to GetInfo "GetPanels").
using System;
using System.Collections.Generic;

namespace UIMessagesLibrary.CommonObjects
{
    /// <summary>
    /// Pages of a wizard: the context (title) and the panel ids of its pages in order.
    /// </summary>
    [Serializable]
    public class Wizard
    {
        private readonly List<string> pagePanelIds = new List<string>();

        public Wizard(string context)
        {
            Context = context;
        }

        /// <summary>Context (title) of the wizard.</summary>
        public string Context { get; private set; }

        /// <summary>Panel ids of the pages, in display order.</summary>
        public IList<string> PagePanelIds
        {
            get { return pagePanelIds; }
        }
    }
}
