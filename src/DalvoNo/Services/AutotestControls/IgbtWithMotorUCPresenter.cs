/*
 * Connects an IGBTWithMotorUC panel to a device service through synchronous request messages
 * tagged with the panel id. Get-info and perform-action requests read only the first response.
 * That response becomes either a single value or a two-slot success/diagnostics array. Incoming
 * event messages go to the base presenter first. Then any EventInfo with id "SetTestStatus"
 * updates the control's test button status, using the control stored at construction.
 */
using System.Linq;
using CalveRen;
using GUILibraryInterfaces;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace DalvoNo.Services.AutotestControls
{
    public class IgbtWithMotorUCPresenter : HMIDeviceLibrary.SketchView.SketchViewBasePresenter
    {
        #region Members
        /// <summary>
        /// Holds the same object passed to the base constructor, kept with its concrete type so
        /// control-specific methods can be called.
        /// </summary>
        private readonly IGBTWithMotorUC _igbtWithMotorTestControl;
        #endregion

        #region Constructors

        public IgbtWithMotorUCPresenter(string panelId, IGBTWithMotorUC panelContainer)
            : base(panelId, panelContainer)
        {
            _igbtWithMotorTestControl = panelContainer;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Gets the specified information value from device service.
        /// </summary>
        /// <param name="infoId">Ordered string parameter.</param>
        /// <returns>Desired information value.</returns>
        public virtual object SendGetInfoRequest(string infoId)
        {
            // A null or empty id sends nothing and returns null.
            if (!string.IsNullOrEmpty(infoId))
            {
                var requests = new UIMessagesLibrary.UISpecificMessages.GetInfoRqst(panelId) { InfoId = infoId };
                var responses = SendRequestsSync(requests);
                // A null or empty response array, or a first response that is not a GetInfoRsp,
                // yields null; any responses after the first are ignored.
                if (responses != null)
                    if (responses.Length > 0)
                    {
                        var @event = responses[0] as UIMessagesLibrary.UISpecificMessages.GetInfoRsp;
                        if (@event != null)
                            return @event.Value;
                    }
            }

            return null;
        }
        #endregion

        #region Overridden Methods

        /// <summary>
        /// Sets the messages from external.
        /// </summary>
        /// <param name="eventMessages">Contain all event.</param>
        public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
        {
            if ((eventMessages != null) && eventMessages.Length > 0)
            {
                // Base handling runs on the whole array before the scan for status events.
                base.SetMessagesFromExternal(eventMessages);
                for (var iIndex = 0; iIndex < eventMessages.Length; iIndex++)
                {
                    var info = eventMessages[iIndex] as EventInfo;
                    if (info != null)
                    {
                        var infoId = info.InfoId;
                        // Only this id is forwarded to the control, and the id itself is passed
                        // along with the value.
                        if ((infoId == "SetTestStatus")
                            && _igbtWithMotorTestControl != null)
                        {
                            _igbtWithMotorTestControl.SetTestButtonStatus(info.InfoId, info.Value);
                        }
                    }
                }
            }
        }

        #endregion

        #region Public Methods

        public object[] ExecuteAction(string clickedButton, bool Checked)
        {
            // Slot 0 gets Success and slot 1 the DiagnosticsInfo. Both stay null when no usable
            // response arrives, and slot 1 is also null when Result is not a DiagnosticsInfo.
            var result = new object[2];
            // The clicked button id and its checked state travel as the action arguments, with
            // Checked carried as SrtStop.
            var dataToGive = new IgbtTestsInfo()
            {
                IgbtToTest = clickedButton,
                SrtStop = Checked,
            };
            var requests = new PerformActionRqst(panelId) { ActionId = "LaunchTestAction", Arguments = dataToGive };
            var responses = SendRequestsSync(requests);
            if (responses != null)
            {
                if (responses.Length > 0)
                {
                    var response = responses[0] as PerformActionRspExt;
                    if (response != null)
                    {
                        result[0] = response.Success;
                        result[1] = response.Result as DiagnosticsInfo;
                    }

                }
            }

            return result;
        }

        /// <summary>
        /// Launches the automatic IGBT-with-motor test without arguments and returns the same
        /// two-slot layout as the other overload.
        /// </summary>
        public object[] ExecuteAction()
        {
            var result = new object[2];
            var requests = new PerformActionRqst(panelId) { ActionId = "LaunchAutoTestIGBTWithMotor" };
            var responses = SendRequestsSync(requests);
            if (responses != null)
            {
                if (responses.Length > 0)
                {
                    var response = responses[0] as PerformActionRspExt;
                    if (response != null)
                    {
                        result[0] = response.Success;
                        result[1] = response.Result as DiagnosticsInfo;
                    }

                }
            }

            return result;
        }
        #endregion
    }
}
