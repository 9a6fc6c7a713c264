/*
 * Passes fault notifications from incoming event messages to its CurrentStatusFaultPanel. Only
 * EventInfo messages with InfoId "NewNotification" and a FaultInfo value reach the panel; the base
 * class still sees every message first.
 */
using SyroNix.Diagnostic;
using GUILibraryInterfaces.BaseClassContainer;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;
using System;
using System.Windows.Forms;
using DiagnosticPanel.Panels;
using DiagnosticCommon;

namespace SyroNix.Diagnostic
{
    public class CurrentStatusFaultPresenter : BaseNotificationPanelPresenter
    {
        private CurrentStatusFaultPanel currentStatusFaultPanel;
        public CurrentStatusFaultPresenter(String panelId, PanelContainer panelContainer) : base(panelId, panelContainer)
        {
            // Null when the container is not a CurrentStatusFaultPanel.
            currentStatusFaultPanel = panelContainer as CurrentStatusFaultPanel;
        }

        public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
        {
            // Base handling runs before any fault is forwarded.
            base.SetMessagesFromExternal(eventMessages);

            for (ushort messageIndex = 0; messageIndex < eventMessages.Length; messageIndex++)
            {
                var eventInfo = eventMessages[messageIndex] as EventInfo;
                if (eventInfo != null)
                {
                    switch (eventInfo.InfoId)
                    {
                        case "NewNotification":
                            if (eventInfo.Value != null && eventInfo.Value is FaultInfo)
                            {
                                var faultInfo = eventInfo.Value as FaultInfo;
                                // AddFaultControl moves itself onto the UI thread, so this can run
                                // on any thread.
                                currentStatusFaultPanel.AddFaultControl(faultInfo);
                            }
                            break;
                    }
                }
            }
        }
    }
}
