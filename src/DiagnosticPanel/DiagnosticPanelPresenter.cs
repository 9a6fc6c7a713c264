/*
 * Presenter for the diagnostic tree-view screen: it sends one named action with its arguments as a
 * synchronous request, tagged with panelId, and hands the reply's result back to the panel.
 */
using UIMessagesLibrary.UISpecificMessages;
using CommonFmkHmiLib.TreeViewScreenPanel;
using KernelInterfaces.Techno;
namespace DiagnosticPanel
{
    public class DiagnosticPanelPresenter : TreeViewScreenHMIPresenter
    {
        private MainDiagnosticPanel diagnosticPanel;

        public DiagnosticPanelPresenter(TreeViewScreenPanel panelContainer)
            : base(panelContainer)
        {
            diagnosticPanel = panelContainer as MainDiagnosticPanel;
        }

        /// <summary>
        /// Left empty, so replies to asynchronous requests get no handling in this presenter.
        /// </summary>
        protected override void NotifyAsyncRequestFinish(UiResponseMessage[] responseMessages)
        {
        }

        public object SendPerformActionRequest(string actionId, object arguments)
        {
            PerformActionRqst req = new PerformActionRqst(panelId);
            req.ActionId = actionId;
            req.Arguments = arguments;
            UiResponseMessage[] responses = SendRequestsSync(new UiRequestMessage[] { req });
            // Only the first response is examined; no response, an empty array or a first response
            // of another type all give null.
            if (responses != null && responses.Length > 0 && responses[0] is PerformActionRspExt)
            {
                return ((PerformActionRspExt)responses[0]).Result;
            }
            else
            {
                return null;
            }
        }
    }
}
