/*
 * Links MainServicesPanel to the message layer. Incoming HMI messages carrying a synchronized
 * state are parsed and forwarded to the panel. The panel calls back here to send subscribe or
 * unsubscribe requests for that state.
 */
using CommonFmkHmiLib.TreeViewScreenPanel;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace ServicesPanel
{
    /// <summary>
    /// Use to implement the complet serviceModel panel
    /// </summary>
    internal class ServicesPanelPresenter : TreeViewScreenHMIPresenter
    {
        #region Fields
        /// <summary>
        /// Null when the given panel is not a MainServicesPanel; a synchronized-state message would
        /// then throw when forwarded.
        /// </summary>
        private MainServicesPanel _servicesPanel;
        #endregion

        #region Constructors

        public ServicesPanelPresenter(TreeViewScreenPanel panel)
            : base(panel)
        {
            _servicesPanel = panelContainer as MainServicesPanel;
        }

        #endregion

        #region Class Methods

        public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
        {

            if (eventMessages != null && eventMessages.Length > 0)
            {
                // Only the first message in the array is checked for a synchronized state.
                if (eventMessages[0] is HMIEventMessage)
                {
                    HMIEventMessage hmiMessage = (HMIEventMessage)eventMessages[0];
                    if (hmiMessage.HmiEvent == "SYNCHRONIZED_STATE" && hmiMessage.Value != null)
                    {
                        bool syncState = false;
                        // A value that does not parse, such as "yes", leaves syncState false and
                        // is forwarded as not synchronized.
                        bool.TryParse(hmiMessage.Value.ToString(), out syncState);
                        _servicesPanel.OnSynchronizedStateChanged(syncState);
                    }
                }
            }
            // The base always receives the whole array, including a message already handled here.
            base.SetMessagesFromExternal(eventMessages);
        }

        /// <summary>
        /// Subscribe/unsubscribe for SynchronizedValueChange Event
        /// </summary>
        /// <param name="subscribe">Subscribe=True;Unsubscribe=False</param>
        public void SubscribeForSynchronizedValueChange(bool subscribe)
        {
            UiRequestMessage[] request = new UiRequestMessage[1];
            // Sends a single request tagged with panelId; the flag only chooses which InfoId
            // string is sent.
            request[0] = new GetInfoRqst(panelId) { InfoId = subscribe ? "SUBSCRIBE_SYNCHRONIZED_VALUECHANGE" : "UNSUBSCRIBE_SYNCHRONIZED_VALUECHANGE", PanelId = panelId };
            SendRequestAsync(request);
        }
        #endregion

    }
}
