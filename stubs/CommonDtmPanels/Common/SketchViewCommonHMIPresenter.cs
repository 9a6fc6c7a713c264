// Stand-in for the missing common panels library: SketchViewCommonHMIPresenter, the screen presenter of a SketchViewCommonPanel.
using GUILibraryInterfaces.BaseClassContainer;
using HMIDeviceLibrary.SketchView;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;
using CommonDtmShared.Common;

namespace CommonDtmPanels.Common
{
    /// <summary>
    /// Sends the page's requests to its SketchViewCommonBusinessPresenter and hands the
    /// "SetControlValue" events to the page.
    /// </summary>
    public class SketchViewCommonHMIPresenter : SketchViewBasePresenter
    {
        public const string SET_CONTROL_VALUE = "SetControlValue";

        public SketchViewCommonHMIPresenter(string panelId, SketchViewCommonPanel panelContainer)
            : base(panelId, panelContainer)
        {
        }

        public SketchViewCommonHMIPresenter(string panelId, PanelContainer panelContainer)
            : base(panelId, panelContainer)
        {
        }

        /// <summary>GetInfoRqst; the response's Value, or null.</summary>
        public object SendGetInfoRequest(string infoId)
        {
            return GetInfo(infoId);
        }

        /// <summary>SetInfoRqst; true when a response came back.</summary>
        public bool SendSetInfoRequest(string infoId, object value)
        {
            SetInfoRqst request = new SetInfoRqst(panelId) { InfoId = infoId, Value = value };
            UiResponseMessage[] responses = SendRequestsSync(new UiRequestMessage[] { request });
            return responses != null && responses.Length > 0 && responses[0] != null;
        }

        /// <summary>PerformActionRqst; the response's Result, or null.</summary>
        public object SendPerformActionRequest(string actionId, object arguments)
        {
            PerformActionRspExt response = PerformActionSync(actionId, arguments);
            return response != null ? response.Result : null;
        }

        public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
        {
            base.SetMessagesFromExternal(eventMessages);
            if (eventMessages == null)
            {
                return;
            }
            SketchViewCommonPanel page = panelContainer as SketchViewCommonPanel;
            foreach (UiEventMessage message in eventMessages)
            {
                EventInfo info = message as EventInfo;
                if (info != null && page != null && info.InfoId == SET_CONTROL_VALUE)
                {
                    SketchviewControlInfo controlInfo = info.Value as SketchviewControlInfo;
                    if (controlInfo != null)
                    {
                        page.SetControlValue(controlInfo);
                    }
                }
            }
        }
    }
}
