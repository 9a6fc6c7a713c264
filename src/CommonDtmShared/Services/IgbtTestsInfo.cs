/*
 * Serializable request and result holders for IGBT tests: a single IGBT with a stop flag, a list
 * of IGBTs with a stop flag, a multimeter result per IGBT, and precondition flags with lists of
 * failed and untested IGBTs.
 */
using System;
using System.Collections.Generic;

namespace CommonDtmShared.Services
{
    [Serializable]
    public class IgbtTestsInfo
    {
        public string IgbtToTest { get; set; }

        public bool SrtStop { get; set; }
    }

    [Serializable]
    public class IgbtWoMotorTestsInfo
    {
        /// <summary>
        /// No list in this file is initialized, so IgbtToTest, IgbtFailed and IgbtNotTested stay
        /// null until assigned.
        /// </summary>
        public List<string> IgbtToTest { get; set; }

        public bool IsStop { get; set; }
    }

    [Serializable]
    public class IgbtMultimeterTestsInfo
    {
        public string IgbtTested { get; set; }

        public bool TestResult { get; set; }

        public bool NotTested { get; set; }
    }

    [Serializable]
    public class IgbtPreconditionInfo
    {
        public bool AllIgbtTestCompleted { get; set; }

        public bool AnyIgbtTestFailed { get; set; }

        public bool AnyIgbtTestNotDone { get; set; }

        public List<string> IgbtFailed { get; set; }

        public List<string> IgbtNotTested { get; set; }
    }
}
