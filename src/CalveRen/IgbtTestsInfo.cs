using System;

namespace CalveRen
{
    /// <summary>
    /// Diagnostic IGBT Information class.
    /// </summary>
    [Serializable]
    public class IgbtTestsInfo
    {
        /// <summary>
        /// Current selected igbt
        /// </summary>
        public string IgbtToTest
        {
            // Null until set; holds a single igbt name as a string.
            get;
            set;
        }

        /// <summary>
        /// External stop state when any other igbt launched
        /// </summary>
        public bool SrtStop
        {
            // False by default.
            get;
            set;
        }
    }
}
