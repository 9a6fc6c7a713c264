/*
 * Routes external UI event messages to the FaultHistory panel after the base class has processed
 * them. For each EventInfo whose InfoId is "NewNotification", a fault dictionary goes to
 * AddFaultControl and a boolean turns the progress indicator on or off. Other messages, ids and
 * value types are ignored.
 */
using System;
using System.Collections.Generic;
using KernelInterfaces.Techno;
using DiagnosticCommon;
using UIMessagesLibrary.UISpecificMessages;
using GUILibraryInterfaces.BaseClassContainer;
using DiagnosticPanel.Panels;


namespace DalvoNo.Diagnostic
{
    internal class FaultHistoryPresenter : BaseNotificationPanelPresenter
    {
        private FaultHistory faultHistory;

        public FaultHistoryPresenter(String panelId, PanelContainer panelContainer)
            : base(panelId, panelContainer)
        {
            // Holds the container only when it is a FaultHistory; otherwise this field is null.
            faultHistory = panelContainer as FaultHistory;
        }

        public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
        {
            base.SetMessagesFromExternal(eventMessages);

            for (ushort i = 0; i < eventMessages.Length; i++)
            {
                EventInfo eventInfo = eventMessages[i] as EventInfo;

                if (eventInfo != null)
                {
                    String infoId = eventInfo.InfoId;
                    switch(infoId)
                    {
                        case "NewNotification":

                            if (eventInfo.Value is SortedDictionary<int, FaultInfo>)
                            {
                                // AddFaultControl switches to the UI thread itself, so this call
                                // can run on the caller's thread.
                                this.faultHistory.AddFaultControl(eventInfo.Value as SortedDictionary<int, FaultInfo>);
                            }
                            else if (eventInfo.Value is Boolean)
                            {
                                faultHistory.ShowProgress((Boolean)eventInfo.Value);
                            }
                            break;
                    }
                    
                }
            }
        }
    }
}
