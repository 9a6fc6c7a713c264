/*
 * Base of screen presenters whose actions block until answered: SendPerformActionRequest sends one
 * PerformActionRqst through SendRequestsSync and returns only its Result. Answers to asynchronous
 * sends are dropped.
 */
using GUILibraryInterfaces.BaseClassContainer;
using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace HMIDeviceLibrary
{
    /// <summary>Screen presenter that sends its actions synchronously and ignores asynchronous answers.</summary>
    public abstract class SyncRequestHMIPresenter : HMIPresenter
    {
        protected SyncRequestHMIPresenter(string panelId, PanelContainer panel)
            : base(panelId, panel)
        {
        }

        /// <summary>Sends one action synchronously; the Result of its answer, or null.</summary>
        public object SendPerformActionRequest(string actionId, object arguments)
        {
            PerformActionRqst request = new PerformActionRqst(panelId, actionId) { Arguments = arguments };
            UiResponseMessage[] responses = SendRequestsSync(new UiRequestMessage[] { request });
            // Only the first response counts. A missing or non-PerformActionRspExt answer and a
            // null Result both return null.
            PerformActionRspExt response = responses != null && responses.Length > 0 ? responses[0] as PerformActionRspExt : null;
            return response != null ? response.Result : null;
        }

        /// <summary>
        /// Left empty, so the responses of asynchronous sends are discarded.
        /// </summary>
        protected override void NotifyAsyncRequestFinish(UiResponseMessage[] responseMessages)
        {
        }
    }
}
