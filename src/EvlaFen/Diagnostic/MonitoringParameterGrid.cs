/*
 * Declares a matching service-state enum in two namespaces, each with three distinct values plus
 * two aliases.
 */
using System.Windows.Forms;
using System.Timers;
using CalveRen;



namespace EvlaFen.Diagnostic
{
    public enum MonitoringParamServiceState
    {
        Stopped = 0,
        Started = 1,
        Paused = 2,
        /// <summary>
        /// Both aliases share Stopped's value 0, so a zero or default state compares equal to
        /// Stopped.
        /// </summary>
        Undefined = Stopped, NotInitialized = Stopped
    }
}

namespace EvlaFen.MonitoringParameterGrid
{
    public enum MonitoringParamServiceState
    {
        Stopped = 0,
        Started = 1,
        Paused = 2,
        Undefined = Stopped, NotInitialized = Stopped
    }
}
