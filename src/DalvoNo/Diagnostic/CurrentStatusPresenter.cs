using UIMessagesLibrary.UISpecificMessages;
using GUILibraryInterfaces.Common;
using GUILibraryInterfaces.BaseClassContainer;
using KernelInterfaces.Techno;
using DiagnosticCommon;
using HMIDeviceLibrary.SketchView;

namespace DalvoNo.Diagnostic
{
    /// <summary>
    /// Current status presenter.
    /// </summary>
    internal class CurrentStatusPresenter : SketchViewBasePresenter
    {        
        /// <summary>
        /// Initializes a new instance of the <see cref="CurrentStatusPresenter" /> class.
        /// </summary>
        /// <param name="panelId">Panel ID of the current presenter</param>
        /// <param name="panelContainer">panel container where this container is loaded</param>
        public CurrentStatusPresenter(string panelId, PanelContainer panelContainer)
            : base(panelId, panelContainer)
        {
        }
    }
}
