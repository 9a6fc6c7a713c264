/*
 * Routes incoming UI event messages to a topology panel and sends synchronous action and info
 * requests on the panel's behalf. SetMessagesFromExternal picks out the EventInfo entries and
 * dispatches each one by its InfoId to a matching panel method. It then passes the whole array on
 * to the base presenter. SendSetInfoRequest and SendGetInfoRequest each wrap a single request,
 * send it through SendRequestsSync and unwrap only the first response, returning null when none
 * comes back.
 */
using GUILibraryInterfaces.BaseClassContainer;
using HMIDeviceLibrary.SketchView;
using KernelInterfaces.Techno;
using System.Collections.Generic;
using UIMessagesLibrary.UISpecificMessages;

namespace CommonServicesPanel.DriveIdentificationChange
{
    public class CommonTopologyHMIPresenter : SketchViewBasePresenter
    {
        private const string REFERENCE_FILTERING_CONTENT = "referenceFilteringContent";
        private const string SEND_PREVIOUS_SELECTION = "SEND_PREVIOUS_SELECTION";
        private const string COMBO_OPTION_BOARD1 = "comboBoxOptionBoard1";
        private const string COMBO_OPTION_BOARD2 = "comboBoxOptionBoard2";
        private const string UPDATE_REFERENCE = "UPDATE_REFERENCE";
        /// <summary>
        /// The same panel is also handed to the base constructor; this typed copy is kept so the
        /// topology-specific panel methods can be called.
        /// </summary>
        private readonly CommonTopologyPanel neraTopologyPanel;
        public CommonTopologyHMIPresenter(string panelId, CommonTopologyPanel neraTopologyPanel)
            : base(panelId, neraTopologyPanel)
        {
            this.neraTopologyPanel = neraTopologyPanel;
        }


        /// <summary>
        /// EventInfo entries update the panel first, then the base receives the full array,
        /// including messages that are not EventInfo.
        /// </summary>
        public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
        {
            if (eventMessages != null && eventMessages.Length != 0)
            {
                for (int i = 0; i < eventMessages.Length; i++)
                {
                    EventInfo evinfo;
                    evinfo = eventMessages[i] as EventInfo;
                    if (evinfo != null)
                    {
                        this.SetEventInfoIdValue(evinfo.InfoId, evinfo.Value);
                    }
                }
            }
            base.SetMessagesFromExternal(eventMessages);
        }

        /// <summary>
        /// Ids that match no branch are ignored without error.
        /// </summary>
        private void SetEventInfoIdValue(string infoId, object value)
        {
            if (infoId == REFERENCE_FILTERING_CONTENT)
            {
                // The value is cast directly, so a non-string value throws InvalidCastException.
                this.neraTopologyPanel.BuildReferenceFilteringObjects((string)value);
            }
            else if (infoId == UPDATE_REFERENCE)
            {
                // Element 0 must be a bool and element 1 a string; a value that is not an object
                // array is ignored.
                if (value is object[])
                {
                    object[] objectArray = value as object[];
                    this.neraTopologyPanel.UpdateReferenceResult((bool)objectArray[0], (string)objectArray[1]);
                }
            }
            else if (infoId == COMBO_OPTION_BOARD1 || infoId == COMBO_OPTION_BOARD2)
            {
                // Both combo ids share this branch, and infoId is passed on so the panel knows
                // which box to refill.
                if (value is List<string>)
                    this.neraTopologyPanel.ChangeComboItems(infoId, (List<string>)value);
            }
            else if (infoId == "UpdateApplyButton")
            {
                // Unboxing a null or non-bool value here throws.
                bool enabled = (bool)value;
                this.neraTopologyPanel.UpdateButtonStatus(enabled);
            }

        }

        /// <summary>
        /// Returns the boxed Success flag of the first response when it is a SetInfoRsp, otherwise
        /// null, so callers can tell false apart from no usable reply.
        /// </summary>
        public object SendSetInfoRequest(string infoId, object arguments)
        {
            PerformActionRqst reportRqs = new PerformActionRqst(panelId);
            reportRqs.ActionId = infoId;

            // When arguments is null, Arguments is left at its default.
            if (arguments != null)
            {
                reportRqs.Arguments = arguments;
            }
            UiResponseMessage[] rspArray = this.SendRequestsSync(new UiRequestMessage[] { reportRqs });
            if (rspArray != null && rspArray.Length != 0)
            {
                SetInfoRsp setInfoRsp;
                setInfoRsp = rspArray[0] as SetInfoRsp;
                if (setInfoRsp != null)
                {
                    return setInfoRsp.Success;
                }
            } // if (rspArray != null && rspArray.Length != 0)

            return null;
        }
        public object SendGetInfoRequest(string infoId)
        {
            GetInfoRqst reportRqs = new GetInfoRqst(panelId);
            reportRqs.InfoId = infoId;
            UiResponseMessage[] rspArray = this.SendRequestsSync(new UiRequestMessage[] { reportRqs });
            if (rspArray != null && rspArray.Length != 0)
            {
                // The first response is cast directly, so a response of another type throws
                // InvalidCastException rather than returning null.
                return ((GetInfoRsp)rspArray[0]).Value;
            }
            return null;
        }


    }
}
