using System.Collections.Generic;
using GUILibraryInterfaces.BaseClassContainer;
using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace DeviceView.ControlPanel.Architecture
{
    /// <summary>
    /// Screen presenter of the control panel and of its zones: sends their requests and keeps the last value of each
    /// info the business side sends (EventInfo), which a zone shows.
    /// </summary>
    public class ControlPanelHMIPresenter : HMIPresenter
    {
        public ControlPanelHMIPresenter(string panelId, PanelContainer panel)
            : base(panelId, panel)
        {
            Infos = new Dictionary<string, object>();
        }

        /// <summary>Last value of each info id received.</summary>
        public IDictionary<string, object> Infos { get; private set; }

        public void PerformAction(string actionId)
        {
            SendRequestsSync(new PerformActionRqst(panelId) { ActionId = actionId });
        }

        public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
        {
            base.SetMessagesFromExternal(eventMessages);
            foreach (UiEventMessage message in eventMessages)
            {
                EventInfo info = message as EventInfo;
                if (info != null && info.InfoId != null)
                {
                    Infos[info.InfoId] = info.Value;
                }
            }
            ZonePanel zone = panelContainer as ZonePanel;
            if (zone != null)
            {
                zone.ShowInfos(Infos);
            }
        }

        protected override void NotifyAsyncRequestFinish(UiResponseMessage[] responseMessages)
        {
        }
    }
}
