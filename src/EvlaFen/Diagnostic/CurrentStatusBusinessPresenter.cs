/*
 * Diagnostic current-status presenter with no behaviour of its own: initialization, request
 * handling and release all delegate directly to SketchViewBaseBusinessPresenter.
 */
using KernelInterfaces.Techno;

namespace EvlaFen.Diagnostic
{
    using GUIDeviceLibrary.SketchView;

    public class CurrentStatusBusinessPresenter : SketchViewBaseBusinessPresenter
    {
        public override bool InitializePresenter(string id)
        {
            return base.InitializePresenter(id);
        }

        /// <summary>
        /// Every request is forwarded unchanged and the base response returned.
        /// </summary>
        public override KernelInterfaces.Techno.UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            return base.TreatCurrentRequest(request);
        }

        public override bool ReleasePresenter()
        {
            return base.ReleasePresenter();
        }
    }
}
