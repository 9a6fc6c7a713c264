using System;

namespace CommonDtmShared.SafetyModule
{
    /// <summary>
    /// State of one section (page) of the safety configuration screen, sent by the safety
    /// business presenter with the user action states: whether the section can be opened and
    /// whether it still needs the user's attention.
    /// </summary>
    [Serializable]
    public class SafetySectionStatusInfo
    {
        /// <summary>
        /// Name of the section's button in the screen's selection layout.
        /// </summary>
        public string AssociatedGroupName { get; set; }

        /// <summary>
        /// The section is shown.
        /// </summary>
        public bool SectionVisible { get; set; }

        /// <summary>
        /// The section may be edited (it can be opened only when visible and editable).
        /// </summary>
        public bool Editable { get; set; }

        /// <summary>
        /// The section must still be completed (marked with a warning icon).
        /// </summary>
        public bool SectionMandatory { get; set; }
    }
}
