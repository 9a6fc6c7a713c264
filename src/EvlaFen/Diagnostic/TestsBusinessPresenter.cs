using ParametersManager;
using KernelInterfaces.Techno;
using GUIDeviceLibrary.SketchView;
using KernelInterfaces;

namespace EvlaFen.Diagnostic
{
    /// <summary>
    /// Pass-through presenter for the tests page. Every override only calls the base
    /// implementation, so this class adds no behaviour of its own.
    /// </summary>
    public class TestsBusinessPresenter : SketchViewBaseBusinessPresenter
    {
        #region CONSTRUCTOR

        #endregion

        #region UI METHODS

        #endregion

        #region KERNELDELEGATE EVENT TREATMENT METHODS

        /// <summary>
        /// Initialize this presenter for handling future service requests.
        /// </summary>
        /// <param name="id">Id of this component.</param>
        public override bool InitializePresenter(string id)
        {

            return base.InitializePresenter(id);
        }



        /// <summary>
        /// TreatCurrentRequest is called by reflection to treat an input request
        /// </summary>
        /// <param name="request">Message to treat.</param>
        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            return base.TreatCurrentRequest(request);
        }




        #endregion

        public override bool ReleasePresenter()
        {

            return base.ReleasePresenter();
        }
    }
}
