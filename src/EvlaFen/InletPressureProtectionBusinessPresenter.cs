using UIMessagesLibrary.UISpecificMessages;
using GUIDeviceLibrary.SketchView;
using ParametersManager.Valorizations.Attributes;
using KernelInterfaces.Techno;

namespace EvlaFen
{
	/// <summary>
	/// SketchView business presenter class.
	/// </summary>
	public class InletPressureProtectionBusinessPresenter : SketchViewBaseBusinessPresenter
    {
        #region Public methods

        /// <summary>
        /// Processes messages from GUI and provides response.
        /// </summary>
		/// <param name="request">See base.</param>
        /// <returns>See base.</returns>
        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            return base.TreatCurrentRequest(request);
        }
		
		/// <summary>
		/// Initializes the presenter with the specified panel identifier.
		/// </summary>
		/// <param name="panelId">See base.</param>
		/// <returns>See base.</returns>
		public override bool InitializePresenter(string panelId)
		{
			return base.InitializePresenter(panelId);
		}
        
        /// <summary>
        /// Releases presenter.
        /// </summary>
        /// <returns>See base.</returns>
        public override bool ReleasePresenter()
        {
			return base.ReleasePresenter();
        }
        #endregion
    }
}
