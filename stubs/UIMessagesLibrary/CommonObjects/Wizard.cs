// Stand-in for the missing UI messages library: Wizard, the pages of a wizard screen sent by a business presenter (answer to GetInfo "GetPanels").
using System;

namespace UIMessagesLibrary.CommonObjects
{
    /// <summary>
    /// A wizard screen, named by its context (title).
    /// </summary>
    [Serializable]
    public class Wizard
    {
        public Wizard(string context)
        {
            Context = context;
        }

        /// <summary>Context (title) of the wizard.</summary>
        public string Context { get; private set; }
    }
}
