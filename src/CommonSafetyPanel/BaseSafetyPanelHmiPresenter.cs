/*
 * Links a safety panel to the HMI by sending synchronous info and action requests and by routing
 * incoming HMI events into panel updates. Incoming EventInfo messages are sorted by their InfoId.
 * Status payloads are unpacked into the UserActionStates and SectionState properties, and the
 * panel is then told to refresh its buttons, status notification or page status. The parse helpers
 * write those properties before the panel methods read them, so in each handler parsing must come
 * first. Every panel call is skipped when the container is not a BaseSafetyPanel.
 */
using CommonSafetyPanel.Settings;
using CommonDtmShared.SafetyModule;
using GUILibraryInterfaces.BaseClassContainer;
using HMIDeviceLibrary.SketchView;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace CommonSafetyPanel
{
    /// <summary>
    /// A new class inherits from the SketchViewBasePresenter class is constructed
    /// because if inherited from SketchViewCommonHMIPresenter, even if the override methods
    /// in the PanelContainer to 'return null', the base class method will still be called.
    /// I do not want, for example, the FormatPanel message to be sent back to HMI when
    /// the DTM calls FormatPane();. 
    /// 
    /// Since the methods in this base class are much lesser, we can choose to override
    /// it only when we need it.
    /// 
    /// </summary>
    public class BaseSafetyPanelHmiPresenter : SketchViewBasePresenter
    {
        #region private and protected variables

        /// <summary>
        /// Null when the container passed to the constructor is not a BaseSafetyPanel, which is why
        /// every panel call below is null-guarded.
        /// </summary>
        BaseSafetyPanel baseSafetyPanel;
         
        #endregion

        #region Public Methods
        
        public BaseSafetyPanelHmiPresenter(string panelId, PanelContainer panelContainer) :
            base(panelId, panelContainer)
        {
            baseSafetyPanel = panelContainer as BaseSafetyPanel;
            
        }

        #endregion
        
        #region Public properties
        /// <summary>
        /// HMI user action status information. This data is used to decide if we have
        /// valid state to show safety panel on HMI.
        /// </summary>
        public UserActionStatusInfo UserActionStates { get; private set; }

        public SafetySectionStatusInfo SectionState { get; private set; }

        #endregion

        public void GetInitialUserActionStates()
        {

            // A result of any other type, including null, leaves UserActionStates unchanged, so it
            // stays null until a valid state arrives.
            if (GetInfo("GetUserActionStates") is UserActionStatusInfo uActionState)
            {
                UserActionStates = uActionState;
            }
        }

        public object SendGetInfoRequest(string infoId)
        {
            GetInfoRqst getInfoRqst = new GetInfoRqst(panelId) { InfoId = infoId };
            // Blocks until the request returns and reads only the first response; no response or a
            // response of another type yields null.
            if (SendRequestsSync(getInfoRqst) is UiResponseMessage[] getInfoRsps && getInfoRsps.Length > 0 &&
                getInfoRsps[0] is GetInfoRsp getInfoRsp)
            {
                return getInfoRsp.Value;
            }

            return null;
        }

        internal object SendPerformActionRequest(string actionId, object arguments)
        {
            PerformActionRqst performActionRqst = new PerformActionRqst(panelId) { ActionId = actionId, Arguments = arguments };
            // Only a PerformActionRspExt counts as a reply, so a plain action response also
            // returns null.
            if(SendRequestsSync(performActionRqst) is UiResponseMessage[] uiResponseMessage && uiResponseMessage.Length > 0 && 
                uiResponseMessage[0] is PerformActionRspExt performActionRsp)
            {
                return performActionRsp.Result;
            }

            return null;
        }

        public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
        {
            // Each EventInfo in the batch updates this presenter and its panel before the whole
            // unchanged array is passed to the base, so the base sees the state these events
            // produce; other message types are left to the base alone.
            for (var i = 0; i < eventMessages.Length; i++)
            {
                if (eventMessages[i] is EventInfo eventInfo)
                {
                    var eventInfoId = eventInfo.InfoId;
                    var value = eventInfo.Value;

                    SetEventInfoIdValue(eventInfoId, value);
                }
            }

            base.SetMessagesFromExternal(eventMessages);
        }

        private void SetEventInfoIdValue(string infoId, object value)
        {
            // InfoIds not listed here fall through and are ignored by this presenter.
            switch (infoId)
            {
                case "PageGotConfigured":
                    //not applicable to Safety Module
                    break;
                case "PageGotUpdated":
                    baseSafetyPanel?.UpdatePageMandatoryStatus(value);
                    break;
                case "PageStatus":
                    ProcessPageStatusUpdateNotification(value);
                    break;
                case "HmisStatus":
                    ProcessHmiStatusUpdateNotification(value);
                    break;
                case "SetConfStatus":

                    ProcessConfStatusUpdateNotification(value);
                    break;
                case "SafetyIOMappingMode":
                    if (baseSafetyPanel != null)
                    {
                        // The raw event value is stored as it comes, without a type check.
                        baseSafetyPanel.UpdatePageBasedOnSafetyMode = value;
                    }
                    break;
                case "UpdateButtonStates":
                    ProcessUpdateButtonStateNotification(value);
                    break;
            }
        }

        private void ProcessUpdateButtonStateNotification(object valueToProcess)
        {
            if (baseSafetyPanel != null)
            {
                // A successful parse replaces UserActionStates, so the HMI validity read on the
                // next line comes from this event's payload; if the payload is not a
                // UserActionStatusInfo, nothing is updated.
                if (ParseIntoUserActionStatusInfoObject(valueToProcess))
                {
                    baseSafetyPanel.HmisStatus = UserActionStates.IsValidHmiState;
                    baseSafetyPanel.UpdateButtonStates();
                    baseSafetyPanel.UpdateStatusNotificationByConnectionState();
                }
            }
        }

        private void ProcessHmiStatusUpdateNotification(object valueToProcess)
        {
            if (baseSafetyPanel != null)
            {
                // Same sequence as the button-state event: store the HMI validity, then refresh
                // the buttons and the connection-based status notification.
                if (ParseIntoUserActionStatusInfoObject(valueToProcess))
                {
                    baseSafetyPanel.HmisStatus = UserActionStates.IsValidHmiState;
                    baseSafetyPanel.UpdateButtonStates();
                    baseSafetyPanel.UpdateStatusNotificationByConnectionState();

                }
            }
        }

        private void ProcessConfStatusUpdateNotification(object valueToProcess)
        {
            if (baseSafetyPanel != null)
            {
                // Unlike the two handlers above, this one leaves HmisStatus as it is and refreshes
                // the status notification before the buttons.
                if (ParseIntoUserActionStatusInfoObject(valueToProcess))
                {
                    baseSafetyPanel?.UpdateStatusNotificationByConnectionState();
                    baseSafetyPanel?.UpdateButtonStates();
                }
            }
        }
       
        private void ProcessPageStatusUpdateNotification(object valueToProcess)
        {
            // The payload must carry both the section status and the user action status; otherwise
            // the panel is not refreshed.
            if (ParseIntoStatusObjects(valueToProcess))
            {
                baseSafetyPanel?.UpdatePageVisitedStatus(SectionState);
                baseSafetyPanel?.UpdateButtonStates();
                baseSafetyPanel?.UpdateStatusNotificationByConnectionState();
            }
        }
        
        /// <summary>
        /// Returns false and keeps the previous UserActionStates when the value has any other type,
        /// including null.
        /// </summary>
        private bool ParseIntoUserActionStatusInfoObject(object responseValue)
        {
            bool isParsedCorrectly = false;
            if (responseValue is UserActionStatusInfo uActionState)
            {
                UserActionStates = uActionState;
                isParsedCorrectly = true;
            }

            return isParsedCorrectly;
        }

        private bool ParseIntoStatusObjects(object responseValue)
        {
            bool isParsedCorrectly = false;

            // Expects exactly [SafetySectionStatusInfo, UserActionStatusInfo]; for example, an
            // array of three elements or one with the items swapped is rejected as a whole.
            if (responseValue is object[] objectArray && objectArray.Length == 2)
            {
                if (objectArray[0] is SafetySectionStatusInfo sectionStateStr)
                {
                    // SectionState is assigned before the second element is checked, so a valid
                    // first element with an invalid second one still updates SectionState while
                    // the method returns false.
                    SectionState = sectionStateStr;
                    if (objectArray[1] is UserActionStatusInfo uActionState)
                    {
                        UserActionStates = uActionState;
                        isParsedCorrectly = true;
                    }
                }
            }

            return isParsedCorrectly;
        }

        
    }
}
