/*
 * Links GlobalActionControl's OK, Cancel and Apply buttons to the rest of the program through
 * synchronous requests and incoming event messages. The control calls GetInitialStateOfActions in
 * its OnLoad to set each button's Enabled flag, and ExecuteAction once per button click. Event
 * messages of type EventInfo that arrive through SetMessagesFromExternal are routed by InfoId to
 * SetActionState. That method moves onto the UI thread and enables or disables the matching
 * button.
 */
using System.Collections.Generic;
using DeviceView.ActionArea.Common;
using static CalveRen.MessageIds.Actions;
using GUILibraryInterfaces.BaseClassContainer;
using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace DeviceView.ActionArea.UI.ActionControls
{
    public class GlobalActionsPresenter : HMIPresenter
    {
        #region Members

        private readonly GlobalActionControl globlActionControl;
        #endregion Members

        #region CTOR
        public GlobalActionsPresenter(string panelId, GlobalActionControl globlActionControl)
            : base(panelId, globlActionControl)
        {
            this.globlActionControl = globlActionControl;
        }
        #endregion CTOR

        #region Helper methods

        protected override void NotifyAsyncRequestFinish(UiResponseMessage[] responseMessages)
        {
            
        }

        /// <summary>
        /// Gets the initial state of actions.
        /// </summary>
        /// <returns></returns>
        public Dictionary<GlobalActions, bool> GetInitialStateOfActions()
        {
            // The empty default means that with no response OnLoad sets nothing, because it only
            // applies keys that are present, and each button keeps its designer state.
            var initialStateOfActions = new Dictionary<GlobalActions, bool>();
            
            var rqst = new GetInfoRqst(panelId);
            rqst.InfoId = "GetInitialStateOfActions";

            var resposne = SendRequestsSync(new UiRequestMessage[] { rqst });

            if (resposne != null && resposne.Length > 0)
                initialStateOfActions = ((GetInfoRsp)resposne[0]).Value as Dictionary<GlobalActions, bool>;
            
            return initialStateOfActions;
        }

        /// <summary>
        /// Executes the action.
        /// </summary>
        /// <param name="globalAction">The global action.</param>
        /// <returns></returns>
        public object[] ExecuteAction(GlobalActions globalAction)
        {
            // Index 0 holds the Success flag and index 1 the Result; both stay null when there is
            // no response. GlobalActionControl does not read this return value.
            object[] executeResult = new object[2];

            var rqst = new PerformActionRqst(panelId);
            rqst.ActionId = "ExecuteGlobalAction";
            // The enum value itself is the argument; for example, a click on the Apply button
            // sends GlobalActions.Apply.
            rqst.Arguments = globalAction;

            var resposne = SendRequestsSync(new UiRequestMessage[] { rqst });

            if (resposne != null && resposne.Length > 0)
            {
                // The code uses 'as' rather than a direct cast, so a first response of another
                // type leaves both result slots null instead of throwing.
                PerformActionRspExt prspActn = resposne[0] as PerformActionRspExt;
                if (prspActn != null)
                {
                    executeResult[0] = prspActn.Success;
                    executeResult[1] = prspActn.Result;
                }
            }

            return executeResult;
        }

        #endregion Helper methods

        /// <summary>
        /// This function will perform the according to the infoID sent from external
        /// </summary>
        /// <param name="eventMessages"></param>
        public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
        {
			// eventMessages must not be null because its Length is read directly; messages that
			// are not EventInfo are skipped.
			for (int index = 0; index < eventMessages.Length; index++)
            {
                EventInfo eventInfo = eventMessages[index] as EventInfo;

                if (eventInfo != null)
                {
                    // Only InfoId and Value are passed on; Value has to be a bool because
                    // SetActionState casts it directly.
                    HandleMessagesFromExternal(eventInfo.InfoId, eventInfo.Value);
                }
            }
        }

        /// <summary>
        /// This function handles messages from external code.
        /// </summary>
        /// <param name="infoId"></param>
        /// <param name="newValue"></param>
        private void HandleMessagesFromExternal(string infoId, object newValue)
        {
            // Each handled id is passed unchanged to SetActionState, which switches on the same
            // string again; ids not listed here have no effect.
            switch (infoId)
            {
                case "SetApplyActionState":
                {
                    globlActionControl.SetActionState(infoId, newValue);
                }break;
                case "SetCancelActionState":
                {
                    globlActionControl.SetActionState(infoId, newValue);
                }
                    break;
                case "SetOkActionState":
                {
                    globlActionControl.SetActionState(infoId, newValue);
                }
                    break;
                // SetHelpActionState is forwarded, but SetActionState has no case for it and the
                // control has no Help button, so nothing changes.
                case "SetHelpActionState":
                    {
                        globlActionControl.SetActionState(infoId, newValue);
                    }
                    break;
            }
        }
    }
}
