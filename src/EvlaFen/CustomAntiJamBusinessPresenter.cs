/*
 * Passes every request and the presenter's set-up and release straight to the sketch-view base
 * presenter, without changing them. It adds no state of its own, so it behaves exactly like the
 * base class.
 */
using CalveRen;
using GUIDeviceLibrary.SketchView;
using KernelInterfaces.Techno;

namespace EvlaFen
{
    public class CustomAntiJamBusinessPresenter : SketchViewBaseBusinessPresenter
    {
        /// <summary>
        /// Request to be treated
        /// </summary>
        /// <param name="request">UiRequestMessage</param>
        /// <returns>UiResponseMessage</returns>
        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            return base.TreatCurrentRequest(request);
        }

        public override bool InitializePresenter(string panelId)
        {
            return base.InitializePresenter(panelId);
        }

        /// <summary>
        /// Releases presenter
        /// </summary>
        public override bool ReleasePresenter()
        {
            return base.ReleasePresenter();

        }
    }
}
