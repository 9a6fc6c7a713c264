/*
 * Presenter behind the DriveLogFiles view. It sends export actions asynchronously and info queries
 * synchronously. It routes "IsOnline" events and finished export responses back to the view, whose
 * methods move the work onto the UI thread.
 */
using HMIDeviceLibrary.SketchView;
using UIMessagesLibrary.UISpecificMessages;
using KernelInterfaces.Techno;
using GUILibraryInterfaces.BaseClassContainer;

namespace DalvoNo.Services    
{
    public class DriveLogFilesPresenter : SketchViewBasePresenter
    {
        #region Fields

        /// <summary>
        /// Set once from the constructor. Every callback below goes to this panel, so the presenter
        /// is tied to one DriveLogFiles instance.
        /// </summary>
        private readonly DriveLogFiles _driveLogFilesPanel;
        #endregion
        public DriveLogFilesPresenter(string panelId, DriveLogFiles panelContainer) : base(panelId, panelContainer)
        {
            _driveLogFilesPanel = panelContainer;
        }

        /// <summary>
        /// Returns nothing to the caller. The outcome of the two export actions is handled in
        /// NotifyAsyncRequestFinish, which forwards it to the panel.
        /// </summary>
        public void PerformAction(string actionId, object args)
        {
            var actionRqst = new PerformActionRqst(panelId) { ActionId = actionId, Arguments = args };
            SendRequestAsync(new[] { (UiRequestMessage)actionRqst });
        }

        /// <summary>
        /// Returns Value from the first response when it is a GetInfoRsp. It returns null for an
        /// empty or null id, for no response, or for a first response of another type.
        /// </summary>
        public object SendGetInfoRequest(string infoId)
        {
            if (!string.IsNullOrEmpty(infoId))
            {
                var getInfoRqst = new GetInfoRqst(panelId) { InfoId = infoId };
                var getInfoRsps = SendRequestsSync(new UiRequestMessage[] { getInfoRqst });

                if (getInfoRsps != null && getInfoRsps.Length > 0)
                {
                    var resp = getInfoRsps[0] as GetInfoRsp;
                    if (resp != null)
                        return resp.Value;
                }
            }
            return null;
        }

        public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
        {
            // Unlike the null check that follows, the base class receives the array even when it
            // is null or empty.
            base.SetMessagesFromExternal(eventMessages);
            if ((eventMessages != null) && (eventMessages.Length > 0))
            {
                for (int declare = 0; declare < eventMessages.Length; declare++)
                {
                    var eventInfo = eventMessages[declare] as EventInfo;
                    if (eventInfo != null)
                    {
                        switch (eventInfo.InfoId)
                        {
                            case "IsOnline":
                                // Value is unboxed to bool and turns both export buttons on or
                                // off. EnableButtons posts this to the UI thread when called from
                                // elsewhere.
                                _driveLogFilesPanel.EnableButtons((bool)eventInfo.Value);
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only the first response is inspected. Only a PerformActionRspExt whose ActionId is one
        /// of the two export ids reaches the panel; anything else is dropped silently.
        /// </summary>
        protected override void NotifyAsyncRequestFinish(UiResponseMessage[] responseMessages)
        {
            if ((responseMessages != null) && (responseMessages.Length > 0))
            {
                var performActionRsp = responseMessages[0] as PerformActionRspExt;
                if (performActionRsp != null)
                {
                    switch (performActionRsp.ActionId)
                    {
                        // Both export ids take the same path, because ShowPerformActionResponse
                        // itself uses ActionId to decide which button to re-enable.
                        case "ExportServiceLogFile":
                            _driveLogFilesPanel.ShowPerformActionResponse(performActionRsp);
                            break;
                        case "ExportExtendedErrorHistory":
                            _driveLogFilesPanel.ShowPerformActionResponse(performActionRsp);
                            break;
                    }
                }
            }
        }
    }
}
