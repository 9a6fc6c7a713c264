/*
 * A presenter that connects a drive identification panel to the backend through synchronous
 * request messages and incoming event messages. It reads values by id with a get-info request, and
 * it launches a test action for a reference string, returning the success flag and diagnostics. It
 * also routes "SetReference" and "SetTestStatus" events to the panel's control and visibility
 * updates. The panel given to the constructor goes both to the base class and to a typed field
 * used for these updates.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using GUILibraryInterfaces.BaseClassContainer;
using HMIDeviceLibrary.SketchView;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;
using CalveRen;

namespace DalvoNo.Services
{
    [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "UIMessagesLibrary.UISpecificMessages.GetInfoRqst.#ctor(System.String)",
       Justification = "Panel ID is checked for null and empty")]

    [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "UIMessagesLibrary.UISpecificMessages.GetInfoRqst.#ctor(System.String)",
       Justification = "Panel ID is checked for null and empty")]

    [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "drive", Justification = "legacy code cannot be changed")]
    public class DriveIdentificationChangePresenter : SketchViewBasePresenter
    {  
        /// <summary>
        /// Typed reference to the panel also passed to the base; it may be null, so each event
        /// branch checks it before calling the panel.
        /// </summary>
        private readonly DriveIdentificationChange _driveIdentificationChange;
        public DriveIdentificationChangePresenter(string panelId, DriveIdentificationChange panelContainer) : base(panelId, panelContainer)
        {
            _driveIdentificationChange = panelContainer;
        }

        /// <summary>
        /// Returns null for an empty infoId, no response, or a response that is not a GetInfoRsp.
        /// </summary>
        public object SendGetInfoRequest(string infoId)
        {
            if (!string.IsNullOrEmpty(infoId))
            {
                // The request carries the panelId held by the base class, so the backend can tell
                // which panel is asking.
                var getInfoRqst = new GetInfoRqst(panelId) { InfoId = infoId };
                var getInfoRsps = SendRequestsSync(new UiRequestMessage[] { getInfoRqst });

                // Only the first response is read; any further responses in the array are ignored.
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
            // A null or empty array returns at once, so the base class does not see it either.
            if ((eventMessages != null) && (eventMessages.Length > 0))
            {
                // The base class handles the whole batch first; the loop below then applies the
                // panel-specific updates in array order.
                base.SetMessagesFromExternal(eventMessages);

                for (int declare = 0; declare < eventMessages.Length; declare++)
                {
                    // Messages that are not EventInfo, and EventInfo ids other than the two cases
                    // below, leave the panel unchanged.
                    var eventInfo = eventMessages[declare] as EventInfo;

                    if (eventInfo != null)
                    {
                        switch (eventInfo.InfoId)
                        {
                            case "SetReference":
                                if (_driveIdentificationChange != null)
                                {
                                    // The panel expects a two-element array; elements 1 and 2 of
                                    // the event data are copied into it.
                                    object[] visibility = new object[2];
                                    var data = eventInfo.Value as object[];
                                    // At least three elements are needed: element 0 is the
                                    // reference text and elements 1 and 2 go to the visibility
                                    // update; shorter data is ignored.
                                    if (data != null && data.Length > 2)
                                    {
                                        _driveIdentificationChange.UpdateControl(data[0] as string);
                                        visibility[0] = data[1];
                                        visibility[1] = data[2];
                                        _driveIdentificationChange.UpdateControlVisibility(visibility);
                                    }
                                }
                                break;

                            case "SetTestStatus":
                                if (_driveIdentificationChange != null)
                                    _driveIdentificationChange.UpdateControlVisibility(eventInfo.Value as object[]);
                                break;

                            default:
                                break;
                        }
                    }
                }
            }
        }

        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Object is not disposable, created and sent immediately")]
        public object[] ExecuteAction(string reference)
        {
            // The result always has two elements, [success, diagnostics]. If there is no response,
            // or the first one is not a PerformActionRspExt, it is returned as {null, null}.
            object[] outcome = new object[2];
            // The reference is passed as the action's arguments with no null or empty check.
            var performActionRqst = new PerformActionRqst(panelId) { ActionId = "LaunchTestAction", Arguments = reference };
            var performActionRspes = SendRequestsSync(new UiRequestMessage[1] { performActionRqst });
            if (null != performActionRspes && performActionRspes.Length >= 1)
            {
                var perfomActionRsp = performActionRspes[0] as PerformActionRspExt;
                if (perfomActionRsp != null)
                {
                    outcome[0] = perfomActionRsp.Success;
                    // A result of another type becomes null here.
                    outcome[1] = perfomActionRsp.Result as DiagnosticsInfo;
                }
            }
            return outcome;
        }
    }
}
