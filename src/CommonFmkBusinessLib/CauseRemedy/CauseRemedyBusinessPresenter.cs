using CommonFmkBusinessLib.ParameterSelection;
using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;
using GUIManager.Architecture;

namespace CommonFmkBusinessLib.CauseRemedy
{
    /// <summary>
    /// The CauseRemedyBusinessPresenter.
    /// </summary>
    public abstract class CauseRemedyBusinessPresenter : FunctionalBusinessPresenter
    {
        #region IPresenter implementation

        /// <summary>
        /// Treats current request.
        /// </summary>
        /// <param name="request">The request based on <see cref="UiRequestMessage"/>.</param>
        /// <returns>Response message based on <see cref="UiResponseMessage"/>.</returns>
        public abstract override UiResponseMessage TreatCurrentRequest(UiRequestMessage request);

        #endregion IPresenter implementation
    }
}
