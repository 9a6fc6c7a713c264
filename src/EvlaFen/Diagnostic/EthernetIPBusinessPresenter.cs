/*
 * Diagnostic presenter whose initialization, request handling and release each pass directly to
 * SketchViewBaseBusinessPresenter, so all of its behaviour comes from that base class.
 */
using KernelInterfaces.Techno;
using GUIDeviceLibrary.SketchView;

namespace EvlaFen.Diagnostic
{
    public class EthernetIPBusinessPresenter : SketchViewBaseBusinessPresenter
    {
        /// <summary>
        /// The base initialization result is returned as is.
        /// </summary>
        public override bool InitializePresenter(string id)
        {
            return base.InitializePresenter(id);
        }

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
