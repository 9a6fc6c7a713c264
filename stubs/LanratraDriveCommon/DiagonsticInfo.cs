// Stand-in for the missing drive-common library: DiagonsticInfo (one id/value item of the diagnostics summary).
using System;

namespace LanratraDriveCommon
{
    /// <summary>
    /// One line of the diagnostics summary: the id of the summary field (e.g. "MotorRunTime")
    /// and its text value. A list of these travels in the summary update event.
    /// </summary>
    [Serializable]
    public class DiagonsticInfo
    {
        public DiagonsticInfo()
        {
        }

        public DiagonsticInfo(string id, string value)
        {
            ID = id;
            Value = value;
        }

        /// <summary>Id of the summary field.</summary>
        public string ID { get; set; }

        /// <summary>Text shown for the field.</summary>
        public string Value { get; set; }

        public override string ToString()
        {
            return ID + "=" + Value;
        }
    }
}
