/*
 * Overrides the shared cause/remedy presenter so it does no work: initialization and release
 * always report success, and every request gets a null response.
 */
using KernelInterfaces.Techno;

namespace ValdaDor.Diagnostics
{
    public class CauseRemedyBusinessPresenter : CommonFmkBusinessLib.CauseRemedy.CauseRemedyBusinessPresenter
    {
        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            return null;
        }

        public override bool InitializePresenter(string panelId)
        {
            return true;
        }
        
        public override bool ReleasePresenter()
        {
            return true;
        }

    }
}
