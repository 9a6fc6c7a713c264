using System;

namespace CommonDtmShared.Ethernet
{
    /// <summary>
    /// Tells an Ethernet settings screen whether the value behind one of its controls differs
    /// from its default (the screen shows a pencil mark next to it).
    /// </summary>
    [Serializable]
    public class ModifiedValueControlInfo
    {
        /// <summary>
        /// Id of the screen control (for example "EnableQOS", "SchedulePriority").
        /// </summary>
        public string uiControl;

        /// <summary>
        /// True when the value is modified from its default.
        /// </summary>
        public bool modifiedValue;

        /// <summary>
        /// True when the screen edits the drive directly (connected), false offline.
        /// </summary>
        public bool isDirectMode;
    }
}
