/*
 * Connects the diagnostics summary panel to the message layer. SendGetInfoRequest asks
 * synchronously for a named value and returns it, and the panel uses this for its first fill.
 * SetMessagesFromExternal passes later "DiagnosticsSummaryChange" events to the panel's
 * UpdateUiControls as a list of id/value items.
 */
using HMIDeviceLibrary.SketchView;
using System.Collections.Generic;
using GUILibraryInterfaces.BaseClassContainer;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;
using SyroNix.Diagnostic;
using LanratraDriveCommon;
using GUILibraryInterfaces.Common;

namespace SyroNix.Diagnostic
{
    public class DiagnosticSummaryPresenter : SketchViewBasePresenter
    {
        private readonly DiagnosticsSummary _diagnosticsSummaryPanel;

        public DiagnosticSummaryPresenter(string panelId, DiagnosticsSummary panelContainer) : base(panelId, panelContainer)
        {
            _diagnosticsSummaryPanel = panelContainer;
        }

        public object SendGetInfoRequest(string infoId)
        {
            // A null or empty id sends nothing and returns null.
            if (!string.IsNullOrEmpty(infoId))
            {
                var infoRqst = new GetInfoRqst(panelId) { InfoId = infoId };
                var responses = SendRequestsSync(new UiRequestMessage[] { infoRqst });
                // Only the first response is read. Null comes back when there is no response or
                // the first one isn't a GetInfoRsp.
                if (responses != null && responses.Length > 0)
                {
                    var infoRsp = responses[0] as GetInfoRsp;
                    if (infoRsp != null)
                    {
                        return infoRsp.Value;
                    }
                }
            }
            return null;
        }

        public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
        {
            // A null or empty batch is skipped entirely, including the base handling.
            if (eventMessages != null && eventMessages.Length > 0)
            {
                base.SetMessagesFromExternal(eventMessages);

                for (var messageIndex = 0; messageIndex < eventMessages.Length; messageIndex++)
                {
                    var eventInfo = eventMessages[messageIndex] as HMIEventMessage;
                    if (eventInfo != null)
                    {
                        switch (eventInfo.HmiEvent)
                        {
                            case "DiagnosticsSummaryChange":
                                // A value that isn't a List<DiagonsticInfo> becomes null, and
                                // UpdateUiControls ignores null.
                                _diagnosticsSummaryPanel.UpdateUiControls(eventInfo.Value as List<DiagonsticInfo>);
                                break;
                        }
                    }
                }
            }
        }
    }
}
