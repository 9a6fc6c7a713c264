using HMIDeviceLibrary.SketchView;
using UIMessagesLibrary.UISpecificMessages;
using GUILibraryInterfaces.BaseClassContainer;
using KernelInterfaces.Techno;

namespace DalvoNo.Services.DriveReportsControls
{
    /// <summary>
    /// Edit mode start sketch presenter class 
    /// </summary>
    public class MntReportHmiPresenter : SketchViewBasePresenter
    {
        /// <summary>
        /// Panel container passed at construction. It is stored here as well as given to the base
        /// class.
        /// </summary>
        private MntReportMain panel;

        /// <summary>
        /// Initializes a new instance of the <see cref="MntReportHmiPresenter" /> class.
        /// </summary>
        /// <param name="panelId">The identifier.</param>
        /// <param name="panelContainer">The panel container.</param>
        public MntReportHmiPresenter(string panelId, MntReportMain panelContainer)
            : base(panelId, panelContainer)
        {
            panel = panelContainer;
        }

        /// <summary>
        /// Sents the perform action request synchronously.
        /// </summary>
        /// <param name="actionId">The action identifier.</param>
        /// <param name="arguments">The arguments.</param>
        /// <returns></returns>
        public virtual object SendPerformActionRequest(string actionId, object arguments)
        {
            // An empty or null actionId sends nothing and returns null.
            if (!string.IsNullOrEmpty(actionId))
            {
                PerformActionRqst actionRequest = new PerformActionRqst(this.panelId) { ActionId = actionId, Arguments = arguments };
                // sends the request to the service and waits until the service sends the response
                UiResponseMessage[] responses = this.SendRequestsSync(new UiRequestMessage[] { actionRequest });
                // Only the first response is considered. Null is returned when there is no
                // response or it is not a PerformActionRspExt, and callers cannot tell that apart
                // from a null Result.
                if (responses != null && responses.Length > 0)
                {
                    PerformActionRspExt performActionRspExt = responses[0] as PerformActionRspExt;
                    if (performActionRspExt != null)
                    {
                        return performActionRspExt.Result;
                    }

                }
            }
            return null;
        }
    }
}
