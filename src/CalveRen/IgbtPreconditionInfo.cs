using System;
using System.Collections.Generic;

namespace CalveRen
{
    /// <summary>
    /// Diagnostic Precondition Information class.
    /// </summary>
    [Serializable]
    public class IgbtPreconditionInfo
    {
        /// <summary>
        /// Indicates whether igbt tests has been completed.
        /// </summary>
        public bool AllIgbtTestCompleted 
        { 
            // The three flags are set apart from the lists, so nothing keeps them in step.
            get; 
            set; 
        }

        /// <summary>
        ///Indicates whether atleast one igbt test has been failed.
        /// </summary>
        public bool AnyIgbtTestFailed 
        { 
            get; 
            set; 
        }

        /// <summary>
        ///Indicates whether any igbt test has not been done.
        /// </summary>
        public bool AnyIgbtTestNotDone 
        { 
            get; 
            set; 
        }

        /// <summary>
        /// List of igbt test failed.
        /// </summary>
        public List<string> IgbtFailed 
        { 
            // Null until assigned; check it before reading even when AnyIgbtTestFailed is true.
            get; 
            set; 
        }

        /// <summary>
        /// List of igbt test not done.
        /// </summary>
        public List<string> IgbtNotTested 
        { 
            // Null until assigned, like IgbtFailed.
            get; 
            set; 
        }
    }
}
