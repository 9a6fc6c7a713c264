using GUILibraryInterfaces.Common;
using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace HMIDeviceLibrary.Commissioning
{
    /// <summary>
    /// Screen presenter of the commissioning wizard host (CRContainerPanel). Its business side is
    /// GUIDeviceLibrary's CRContainerPanelBusinessPresenter: GetInfo "GetWizardHeaderDetails",
    /// "GetBitmapsInfoPath", "GetCRDataModel"; actions "ShowDialog", "GetAssemblyPath",
    /// "ResetDataModel"; events EventInfo "ResetCRDetails" / "NotifyDataModelChange".
    /// </summary>
    public class CRContainerPanelHMIPresenter : SyncRequestHMIPresenter
    {
        private readonly CRContainerPanel crContainerPanel;

        public CRContainerPanelHMIPresenter(string panelId, CRContainerPanel panel)
            : base(panelId, panel)
        {
            crContainerPanel = panel;
        }

        /// <summary>The wizard pages grouped by main header, or null.</summary>
        public CommonSharedLibrary.WizardHeaders GetPanelHeaderDetails()
        {
            return SendGetInfoRequest("GetWizardHeaderDetails") as CommonSharedLibrary.WizardHeaders;
        }

        /// <summary>Sends one GetInfo synchronously; the Value of its answer, or null.</summary>
        public object SendGetInfoRequest(string infoId)
        {
            return GetInfo(infoId);
        }

        /// <summary>EventInfo messages go to the panel (ResetCRDetails, NotifyDataModelChange); the rest to the base.</summary>
        public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
        {
            if (eventMessages == null)
            {
                return;
            }
            foreach (UiEventMessage message in eventMessages)
            {
                EventInfo info = message as EventInfo;
                if (info != null && crContainerPanel != null)
                {
                    crContainerPanel.ExecuteInfoDetails(info.InfoId, info.Value);
                }
            }
            base.SetMessagesFromExternal(eventMessages);
        }
    }
}
