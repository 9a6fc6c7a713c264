/*
 * Routes event messages from outside to a CurrentStatusAlarmPanel: new-alarm notifications add a
 * control and removal notifications take one away by id. The panel methods themselves queue work
 * onto the UI thread when called from another thread.
 */
using System;
using GUILibraryInterfaces.BaseClassContainer;
using GUILibraryInterfaces.UIPresenter;
using HMIDeviceLibrary.SketchView;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;
using SyroNix.Properties;
using DiagnosticCommon;
using DiagnosticPanel.Panels;

namespace SyroNix.Diagnostic
{
    public class CurrentStatusAlarmPresenter : BaseNotificationPanelPresenter
    {
        private CurrentStatusAlarmPanel alarmNotificationPanel;

        public CurrentStatusAlarmPresenter(string panelId, PanelContainer panelContainer)
            : base(panelId, panelContainer)
        {
            // Null when the container is not a CurrentStatusAlarmPanel.
            this.alarmNotificationPanel = panelContainer as CurrentStatusAlarmPanel;
        }

        public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
        {
            if (eventMessages == null || eventMessages.Length == 0)
            {
                return;
            }

            // The base class sees the messages first; then each EventInfo is dispatched by its
            // InfoId, and any other message type or id is ignored.
            base.SetMessagesFromExternal(eventMessages);

            for (UInt16 index = 0; index < eventMessages.Length; index++)
            {
                EventInfo eventInfo = eventMessages[index] as EventInfo;

                if (eventInfo != null)
                {
                    switch (eventInfo.InfoId)
                    {
                        case "NewNotification":
                            // Only an AlarmInfo payload is passed on; any other value is dropped,
                            // as is a non-string id for removal below.
                            if (eventInfo.Value != null && eventInfo.Value is AlarmInfo)
                            {
                                AlarmInfo alarmInfo = eventInfo.Value as AlarmInfo;
                                this.alarmNotificationPanel.AddNewControl(alarmInfo);
                            }
                            break;
                        case "RemoveNotification":
                            if (eventInfo.Value != null && eventInfo.Value is string)
                            {
                                this.alarmNotificationPanel.RemoveAlarmControl(eventInfo.Value as string);
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
        }
    }
}
