using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace CalveRen
{
    /// <summary>
    /// Diagnostic IGBT Without Motor Information class.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords")]
    [Serializable]
    public class IgbtWoMotorTestsInfo
    {

        /// <summary>
        /// List of igbt to test
        /// </summary>       
        public List<string> IgbtToTest
        {
            // Null until assigned; callers must create the list before adding names.
            get;
            set;
        }


        /// <summary>
        /// External stop state
        /// </summary>
        public bool IsStop
        {
            // False by default.
            get;
            set;
        }
    }
}
