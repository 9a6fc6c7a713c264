using UIMessagesLibrary.UISpecificMessages;
using GUILibraryInterfaces.Common;
using GUILibraryInterfaces.BaseClassContainer;
using KernelInterfaces.Techno;
using DiagnosticCommon;
using HMIDeviceLibrary.SketchView;

namespace DalvoNo.Diagnostic
{
    /// <summary>
    /// EthernetIP presenter.
    /// </summary>
    internal class EthernetIPPresenter : SketchViewBasePresenter
    {        
        /// <summary>
        /// Initializes a new instance of the <see cref="EthernetIPPresenter" /> class.
        /// </summary>
        /// <param name="panelId">Panel ID of the current presenter</param>
        /// <param name="panelContainer">panel container where this container is loaded</param>
        public EthernetIPPresenter(string panelId, PanelContainer panelContainer)
            : base(panelId, panelContainer)
        {
        }
    }
}
