/*
 * Fetches wizard page data from the panel by sending one "GetPanels" info request through the base
 * presenter's synchronous send. It also keeps the panel container as a Wizard reference.
 */
using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace HMIDeviceLibrary.Wizard
{
    public class WizardHMIPresenter : HMIPresenter
    {
        private readonly Wizard _wizard;
        public WizardHMIPresenter(string panelId, GUILibraryInterfaces.BaseClassContainer.PanelContainer panelContainer) : base(panelId,  panelContainer)
        {
            // Since as does not throw, this stays null when the container is not a Wizard.
            _wizard = panelContainer as Wizard;
        }

        protected override void NotifyAsyncRequestFinish(UiResponseMessage[] responseMessages)
        {

        }

        internal UIMessagesLibrary.CommonObjects.Wizard GetPages()
        {
            UIMessagesLibrary.CommonObjects.Wizard result = null;
            GetInfoRqst getInfo = new GetInfoRqst(panelId)
            {
                InfoId = "GetPanels"
            };
            UiResponseMessage[] responseMessages = SendRequestsSync(new UiRequestMessage[] { getInfo });
            // Only the first response is read. The method returns null if the array is null or
            // empty, if the first response is not a GetInfoRsp, or if its Value is not a Wizard.
            if (responseMessages != null && responseMessages.Length > 0)
            {
                GetInfoRsp infoRsp = responseMessages[0] as GetInfoRsp;
                if (infoRsp != null)
                    result = infoRsp.Value as UIMessagesLibrary.CommonObjects.Wizard;
               
            }
            return result;
        }
    }
}
