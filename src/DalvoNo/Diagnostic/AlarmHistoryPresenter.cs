/*
 * Presenter between the AlarmHistory panel and the request and response messaging of its base
 * class. It sends the "UploadAlarmHistory" action request for the panel. When the asynchronous
 * response arrives, it passes the List<AlarmInfo> result to AlarmHistory.AddNewControl. Event
 * messages with InfoId "NewNotification" that carry such a list go to the same method. Other
 * action ids and info ids are not handled here.
 */
using System.Collections.Generic;
using System.Linq;
using UIMessagesLibrary.UISpecificMessages;
using GUILibraryInterfaces.Common;
using GUILibraryInterfaces.BaseClassContainer;
using KernelInterfaces.Techno;
using DiagnosticCommon;
using DiagnosticPanel.Panels;

namespace DalvoNo.Diagnostic
{
    /// <summary>
    /// AlarmHistoryPresenter. Will handle all the synchronous request and asynchronous response with AlarmHistory HMI.
    /// </summary>
    public class AlarmHistoryPresenter : BaseNotificationPanelPresenter
    {
        #region Fields

        /// <summary>
        /// Set by casting the container; it holds null when the container is of another type.
        /// </summary>
        private AlarmHistory alarmHistoryPanel;
        #endregion Fields

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmHistoryPresenter"/> class.
        /// </summary>
        /// <param name="panelId">AlarmHistory panel id/instance id.</param>
        /// <param name="panelContainer">panel container where this container is loaded.</param>
        public AlarmHistoryPresenter(string panelId, PanelContainer panelContainer)
            : base(panelId, panelContainer)
        {
            this.alarmHistoryPanel = panelContainer as AlarmHistory;
        }
        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// Used to set the messages from external Library or code (use this wisely)
        /// </summary>
        public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
        {
            // A null or empty array is ignored entirely, and the base class is not called.
            if (eventMessages != null && eventMessages.Length > 0)
            {
                base.SetMessagesFromExternal(eventMessages);
                for (ushort messageIndex = 0; messageIndex < eventMessages.Length; messageIndex++)
                {
                    EventInfo eventInfo = eventMessages[messageIndex] as EventInfo;

                    if (eventInfo != null)
                    {
                        switch (eventInfo.InfoId)
                        {
                            case "NewNotification":
                                // The type check also rejects null. An empty list is still passed
                                // on, which makes the panel show its "no alarms" label.
                                if (eventInfo.Value != null && (eventInfo.Value is List<AlarmInfo>))
                                {
                                    List<AlarmInfo> alarmHistoryList = eventInfo.Value as List<AlarmInfo>;
                                    this.alarmHistoryPanel.AddNewControl(alarmHistoryList);
                                }
                                break;
                        }
                    }
                }
            }
        }
        
        #endregion

        /// <summary>
        /// Wraps the action id and its arguments in a request tagged with this panel's id and sends
        /// it asynchronously. The reply arrives in NotifyAsyncRequestFinish.
        /// </summary>
        internal void SendPerformActionRequestAsync(string actionId, object arguments)
        {
            PerformActionRqst performActionRetreivingData = new PerformActionRqst(panelId)
            {
                ActionId = actionId,
                Arguments = arguments
            };

            base.SendRequestAsync(new UiRequestMessage[] { performActionRetreivingData });
        }

        /// <summary>
        /// Only the first response message is examined. Result is cast with "as", so a result that
        /// is null or not a List&lt;AlarmInfo&gt; reaches AddNewControl as null, and the panel
        /// shows its placeholder.
        /// </summary>
        protected override void NotifyAsyncRequestFinish(UiResponseMessage[] responseMessages)
        {
            if (responseMessages != null && responseMessages.Length > 0)
            {
                PerformActionRspExt performActionExt;
                if ((performActionExt = responseMessages[0] as PerformActionRspExt) != null)
                {
                    switch (performActionExt.ActionId)
                    {
                        case "UploadAlarmHistory":
                            this.alarmHistoryPanel.AddNewControl(performActionExt.Result as List<AlarmInfo>);
                            break;
                    }
                }
            }
        }
     }
}
