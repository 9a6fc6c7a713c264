using System;
using System.Xml.Serialization;

namespace EvlaFen.Services
{
    /// <summary>
    /// Marked serializable for XML serialization.
    /// </summary>
    [Serializable]
    public class DiagnosticLogParameter
    {
        /// <summary>
        /// Parameter address.
        /// </summary>
        [XmlIgnore]
        public ushort Address { get; set; }

        /// <summary>
        /// Parameter code.
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Parameter long label.
        /// </summary>
        public string LongLabel { get; set; }

        /// <summary>
        /// Parameter value.
        /// </summary>
        public string Value { get; set; }
    }
}
