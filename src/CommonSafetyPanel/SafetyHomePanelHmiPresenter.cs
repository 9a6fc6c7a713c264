using CommonDtmPanels.Common;
using CommonSafetyPanel.Settings;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace CommonSafetyPanel
{
    /// <summary>
    /// Screen presenter of the safety home page (SettingSafetyPanel2). SafetyScreenNavigation is
    /// the page to show ("2".."7", as the upload and refresh services set it): the last
    /// "SafetyScreenNavigation" event, else asked from the business side.
    /// </summary>
    public class SafetyHomePanelHmiPresenter : SketchViewCommonHMIPresenter
    {
        private string safetyScreenNavigation;

        public SafetyHomePanelHmiPresenter(string panelId, SettingSafetyPanel2 panelContainer)
            : base(panelId, panelContainer)
        {
        }

        public string SafetyScreenNavigation
        {
            get
            {
                if (safetyScreenNavigation == null)
                {
                    object value = GetInfo("SafetyScreenNavigation");
                    return value != null ? value.ToString() : null;
                }
                return safetyScreenNavigation;
            }
        }

        public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
        {
            foreach (UiEventMessage message in eventMessages)
            {
                EventInfo info = message as EventInfo;
                if (info != null && info.InfoId == "SafetyScreenNavigation")
                {
                    safetyScreenNavigation = info.Value != null ? info.Value.ToString() : null;
                }
            }
            base.SetMessagesFromExternal(eventMessages);
        }
    }
}
