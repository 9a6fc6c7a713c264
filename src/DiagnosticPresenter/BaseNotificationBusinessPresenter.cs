using System.Data;
using GUIDeviceLibrary.SketchView;
using UIMessagesLibrary.UISpecificMessages;
using KernelInterfaces.Techno;

namespace DiagnosticPresenter
{
    /// <summary>
    /// Represents the business presenter class for notification.
    /// This class provides methods to handle notification events and retrieve notification information.
    /// </summary>
    public abstract class BaseNotificationBusinessPresenter : SketchViewBaseBusinessPresenter
    {
        //Must be implement by developper

        /// <summary>
        /// Initializes the business presenter for the notification panel.
        /// </summary>
        /// <returns>
        ///     <c>true</c> if the initialization is successful; otherwise, <c>false</c>.
        /// </returns>
        protected abstract bool Initialize();

        /// <summary>
        /// Gets the notification.
        /// </summary>
        /// <returns>The notification object.</returns>
        protected abstract object GetNotification();

        /// <summary>
        /// Gets the probable cause of the notification.
        /// </summary>
        /// <param name="id">The ID of the notification cause.</param>
        /// <returns>The probable cause of the notification.</returns>
        protected abstract string GetProbableCause(string id);

        /// <summary>
        /// Gets the troubleshoot link for the specified notification ID (if exists).
        /// </summary>
        /// <param name="id">The notification ID.</param>
        /// <returns>The troubleshoot link.</returns>
        protected abstract string GetTroubleshootLink(string id);

        /// <summary>
        /// Retrieves the notification parameter list.
        /// </summary>
        /// <param name="id">The ID of the notification.</param>
        /// <param name="controlId">The ID of the control.</param>
        /// <returns>A DataTable containing the notification parameter list.</returns>
        protected abstract DataTable GetNotificationParameterList(string id, int controlId);

        /// <summary>
        /// Gets the panel ID.
        /// </summary>
        public string PanelId { get { return panelId; } }

        /// <summary>
        /// Routes a request by type: perform-action requests go to the notification handlers and
        /// info requests to the info lookup. Any other request type gets a null response.
        /// </summary>
        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            UiResponseMessage responseMessage = null;

            if (request is PerformActionRqst)
            {
                responseMessage = GetNotificationInfo(request as PerformActionRqst);
            }
            else if (request is GetInfoRqst)
            {
                // "IsPS3FDT" is answered by the base presenter, and other non-null ids by this
                // class's GetInfoIdValue, which hides the base method of the same name. A null
                // InfoId matches neither branch and yields null.
                if ((request as GetInfoRqst).InfoId != null && (request as GetInfoRqst).InfoId != "IsPS3FDT")
                {
                    responseMessage = GetInfoIdValue((request as GetInfoRqst).InfoId);
                }
                else if ((request as GetInfoRqst).InfoId != null && (request as GetInfoRqst).InfoId == "IsPS3FDT")
                {
                    responseMessage = base.GetInfoIdValue((request as GetInfoRqst).InfoId);
                }
            }
            return responseMessage;
        }

        /// <summary>
        /// Sends information to the HMI event handler.
        /// </summary>
        /// <param name="infoId">The ID of the information.</param>
        /// <param name="newValue">The new value of the information.</param>
        protected void SendInfoToHMI(string infoId, object newValue)
        {
            // With no panel id there is no source to address the event to, so the update is
            // dropped silently.
            if (PanelId != null)
            {
                EventInfo eventInfo = new EventInfo(PanelId)
                {
                    InfoId = infoId,
                    Value = newValue
                };

                NotifyHMIEventOccured(new UiEventMessage[] { eventInfo });
            }
        }

        /// <summary>
        /// Retrieves the value of the specified info ID.
        /// </summary>
        /// <param name="infoId">The info ID.</param>
        /// <returns>The UiResponseMessage containing the info value.</returns>
        public UiResponseMessage GetInfoIdValue(string infoId)
        {

            // Null or empty ids return no response at all, whereas an unknown non-empty id still
            // returns a response with its Value left unset.
            if (string.IsNullOrEmpty(infoId))
                return null;

            GetInfoRsp rspInfo = new GetInfoRsp(panelId)
            {
                InfoId = infoId
            };

            switch (infoId)
            {
                // Each request for "Initialize" runs the derived Initialize again. Nothing here
                // guards against repeated calls.
                case ("Initialize"):
                    rspInfo.Value = Initialize();
                    break;
                case ("Notification"):
                    rspInfo.Value = GetNotification();
                    break;
            }

            return rspInfo;
        }

        /// <summary>
        /// Retrieves the notification information based on the provided request.
        /// </summary>
        /// <param name="request">The request object containing the action ID and arguments.</param>
        /// <returns>The notification information as a UiResponseMessage object.</returns>
        public virtual UiResponseMessage GetNotificationInfo(PerformActionRqst request)
        {
            if (request == null || request.ActionId == null)
                return null;

            // For ProbableCause and TroubleshootLink the argument is a single string id. A
            // non-string argument becomes null and is passed to the derived method as is.
            string id = request.Arguments as string;

            PerformActionRspExt rspInfo = new PerformActionRspExt(panelId) { ActionId = request.ActionId };

            switch (request.ActionId)
            {
                case ("ProbableCause"):
                    rspInfo.Result = GetProbableCause(id);
                    return rspInfo;
                case ("TroubleshootLink"):
                    rspInfo.Result = GetTroubleshootLink(id);
                    return rspInfo;
                // Here the argument must be an object array holding the id string at index 0 and a
                // boxed int control id at index 1. A shorter array, a null element at index 1 or a
                // non-int value throws instead of returning null.
                case ("NotificationParameterList"):
                    object[] arguments = request.Arguments as object[];
                    rspInfo.Result = GetNotificationParameterList(arguments[0] as string, (int)arguments[1]);
                    return rspInfo;
            }

            // Unknown action ids return null rather than an empty response, so callers must expect
            // no message.
            return null;
        }
    }
}
