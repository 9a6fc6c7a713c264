/*
 * Concrete HMI presenter that adds no behaviour of its own; construction and external messages
 * both go straight to the base presenter.
 */
using KernelInterfaces.Techno;
using GUILibraryInterfaces.BaseClassContainer;

namespace GUILibraryInterfaces.UIPresenter
{
    partial class HMIPresenterGeneric : HMIPresenter
    {
        /// <summary>
        /// The base constructor calls SetPanelId on the container, so a null container throws here.
        /// </summary>
        public HMIPresenterGeneric(string panelId, PanelContainer panelContainer)
            : base(panelId, panelContainer)
        {

        }

        public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
        {
            base.SetMessagesFromExternal(eventMessages);
        }
    }
}
