/*
 * Holds the monitoring group currently selected, as a settable IGroup reference.
 */
using KernelInterfaces.Techno;
using ParametersManager.Valorizations.Groups;

namespace EvlaFen.Diagnostic
{
    public class CurrentSelectedMoniteringGroup
    {
        public IGroup SelectedMonitoringGrp { get; set; }
    }
}
