/*
 * Presenter that adds no behavior: request handling, initialization with a panel id and release
 * each pass straight to SketchViewBaseBusinessPresenter and return its result unchanged.
 */
using KernelInterfaces.Techno;
using GUIDeviceLibrary.SketchView;

namespace EvlaFen
{
    public class PumpCleaningBusinessPresenter : SketchViewBaseBusinessPresenter
    {
        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            return base.TreatCurrentRequest(request);
        }
        public override bool InitializePresenter(string panelId)
        {
            return base.InitializePresenter(panelId);
        }
        public override bool ReleasePresenter()
        {
            return base.ReleasePresenter();
        }
    }

}
