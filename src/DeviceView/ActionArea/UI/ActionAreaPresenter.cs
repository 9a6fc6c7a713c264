/*
 * Fetches the list of available action panels for the ActionArea panel by sending synchronous
 * requests through the HMIPresenter base and reading the first response. ActionArea calls
 * GetAllSupportedAtions when it first loads its actions, and GetSupportedAtionsOfDevice when a
 * device registers. Both results are read as ActionInfo entries whose keys are action types and
 * whose values are panel names passed to GetPanel.
 */
using System.Collections.Generic;
using DeviceView.ActionArea.Common;
using GUILibraryInterfaces.BaseClassContainer;
using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace DeviceView.ActionArea.UI
{
    internal class ActionAreaPresenter : HMIPresenter
    {
        #region Private Members

        private readonly ActionArea actionArea;

        #endregion Private Members

        public ActionAreaPresenter(string panelId, ActionArea actionArea)
            : base(panelId, actionArea)
        {
            this.actionArea = actionArea;
            
        }

        protected override void NotifyAsyncRequestFinish(UiResponseMessage[] responseMessages)
        {
            
        }

        //This function will get all the supported actions on the HMI
        public List<ActionInfo> GetAllSupportedAtions()
        {
            // Starts empty so that no response yields an empty list; a response whose Value is not
            // a List<ActionInfo> yields null instead, which ActionArea checks for.
            List<ActionInfo> allSupportedActions = new List<ActionInfo>();

            var rqst = new GetInfoRqst(panelId);
            rqst.InfoId = "GetSupportedActions";

            var resposne = SendRequestsSync(new UiRequestMessage[] { rqst });

            if(resposne != null && resposne.Length > 0)
                allSupportedActions = ((GetInfoRsp) resposne[0]).Value as List<ActionInfo>;

            return allSupportedActions;
        }

        //This function will get the supported actions of the given device
        public ActionInfo GetSupportedAtionsOfDevice(string deviceId)
        {
            // Stays null when no response comes back, so LoadActionsOfDevice then adds nothing.
            ActionInfo supportedActions = null;

            var rqst = new PerformActionRqst(panelId);
            rqst.ActionId = "GetSupportedActions";
            // The device id travels as the request's Arguments, and the reply is read as a single
            // ActionInfo rather than a list.
            rqst.Arguments = deviceId;

            var resposne = SendRequestsSync(new UiRequestMessage[] { rqst });

            if (resposne != null && resposne.Length > 0)
                supportedActions = ((GetInfoRsp)resposne[0]).Value as ActionInfo;

            return supportedActions;
        }

        public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
        {
            base.SetMessagesFromExternal(eventMessages);
            
        }
    }
}
