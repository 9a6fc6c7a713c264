/*
 * Fetches diagnostic notification data for one panel by sending a single synchronous UI request
 * and reading the first response. SendGetInfoRequest sends an info lookup, while
 * SendPerformActionRequest sends a named action with arbitrary arguments. The probable-cause,
 * troubleshoot and context-parameter getters all go through SendPerformActionRequest with fixed
 * action ids and cast its result. Each method returns null when the id is empty, no response comes
 * back, or the response or result has an unexpected type.
 */
using GUILibraryInterfaces.BaseClassContainer;
using HMIDeviceLibrary.SketchView;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace DiagnosticPanel.Panels
{
    public class BaseNotificationPanelPresenter : SketchViewBasePresenter
    {
        /// <summary>
        /// Holds the container as a BaseNotificationPanel. It stays null when the container is
        /// null, the panel id is empty, or the container is of another type, because the as cast
        /// yields null.
        /// </summary>
        private BaseNotificationPanel baseNotificationPanel;
        public BaseNotificationPanelPresenter(string panelId, PanelContainer panelContainer)
            : base(panelId, panelContainer)
        {
            if (null != panelContainer && !string.IsNullOrEmpty(panelId))
            {
                baseNotificationPanel = panelContainer as BaseNotificationPanel;
            }
        }

        public virtual object SendGetInfoRequest(string infoId)
        {
            if (!string.IsNullOrEmpty(infoId))
            {
                GetInfoRqst request = new GetInfoRqst(panelId)
                {
                    InfoId = infoId
                };
                // Only the first response is read, so a null or empty array falls through to the
                // null return.
                UiResponseMessage[] res = SendRequestsSync(new UiRequestMessage[] { request });
                if (res != null && res.Length > 0)
                {
                    GetInfoRsp getInfoRsp;
                    // A first response of any other type gives null instead of throwing.
                    if (null != (getInfoRsp = res[0] as GetInfoRsp))
                    {
                        return getInfoRsp.Value;
                    }
                }
            }
            return null;
        }

        public virtual string GetProbableCause(string infoId)
        {
            if (!string.IsNullOrEmpty(infoId))
            {
                object res = SendPerformActionRequest("ProbableCause",infoId);
                if (res != null)
                {
                    // A non-string result and an empty string both give null, so callers need only
                    // one null check.
                    string causeString = res as string;
                    if (!string.IsNullOrEmpty(causeString))
                    {
                        return causeString;
                    }
                }
            }
            return null;
        }

        public virtual string GetTroubleshootInfo(string infoId)
        {
            if (!string.IsNullOrEmpty(infoId))
            {
                object res = SendPerformActionRequest("TroubleshootLink", infoId);
                if (res != null)
                {
                    string troubleshootLink = res as string;
                    if (!string.IsNullOrEmpty(troubleshootLink))
                    {
                        return troubleshootLink;
                    }
                }
            }
            return null;
        }

        public virtual System.Data.DataTable GetNotificationContextParameters(string infoId,int controlId)
        {
            if (!string.IsNullOrEmpty(infoId))
            {
                // The info id and control id are passed as one object array, in that order, as the
                // action's arguments.
                object res = SendPerformActionRequest("NotificationParameterList", new object[] { infoId, controlId });
                if (res != null)
                {
                    System.Data.DataTable parameterTable = res as System.Data.DataTable;
                    if (parameterTable != null)
                    {
                        return parameterTable;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Shared by the three getters above. Only a PerformActionRspExt first response yields its
        /// Result, and any other response type gives null.
        /// </summary>
        public virtual object SendPerformActionRequest(string actionId, object arguments)
        {
            if (!string.IsNullOrEmpty(actionId))
            {
                PerformActionRqst performActionRqst = new PerformActionRqst(panelId) {
                    ActionId = actionId, Arguments=arguments
                };
                UiResponseMessage[] res = SendRequestsSync(new UiRequestMessage[] { performActionRqst });
                if (res != null && res.Length > 0)
                {
                    PerformActionRspExt performActionRspExt;
                    if (null != (performActionRspExt = res[0] as PerformActionRspExt))
                    {
                        return performActionRspExt.Result;
                    }
                }
            }
            return null;
        }

    }
}
