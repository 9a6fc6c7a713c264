/*
 * Routes event messages from outside the panel to a DSM safety display panel.
 * SetMessagesFromExternal walks the incoming array, keeps only EventInfo messages, and hands each
 * id and value pair to SetEventInfoIdValue, whose switch picks the panel method or property to
 * call. The panel reference captured in the constructor is the only state; it is the same object
 * given to the base presenter as a SketchViewCommonPanel. Ids the switch does not list, and
 * messages of other types, are dropped without effect.
 */
using CommonDtmPanels.Common;
using CommonSafetyPanel.Display;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace CommonSafetyPanel
{
    public class SafetyDisplayDSMPanelHmiPresenter:SketchViewCommonHMIPresenter
    {
        /// <summary>
        /// Typed reference to the same object passed to the base constructor, giving access to the
        /// members specific to this panel.
        /// </summary>
        private SafetyDisplayDSMPanel displayDSMSafetyPanel;
        /// <summary>
        /// A null container passes through the cast as null, which is why every switch case checks
        /// the field before using it.
        /// </summary>
        public SafetyDisplayDSMPanelHmiPresenter(string panelId, SafetyDisplayDSMPanel panelContainer) : base(panelId, (SketchViewCommonPanel)panelContainer)
        {
            displayDSMSafetyPanel = panelContainer;
        }
        public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
        {
            // A null array throws here; a null element fails the type test below and is skipped,
            // as is any message that is not an EventInfo.
            foreach (UiEventMessage eventMessage in eventMessages)
            {
                if (eventMessage is EventInfo ev)
                {
                    string infoId = ev.InfoId;
                    object value = ev.Value;
                    SetEventInfoIdValue(infoId, value);
                }
            }
        }
        private void SetEventInfoIdValue(string infoId, object value)
        {
            // Ids are compared with ordinal, case-sensitive string equality, so a differently
            // cased id matches no case and is ignored.
            switch (infoId)
            {
                case "SetSafetyFunctionStatus":
                    if (displayDSMSafetyPanel != null)
                    {
                        // Only the panel is null-checked, so a null value makes ToString throw
                        // NullReferenceException.
                        displayDSMSafetyPanel.UpdateSafetyFunctionStatus(value.ToString());
                    }
                    break;
                case "UpdateSafetyInputAssignmentStatusToHmi":
                    if (displayDSMSafetyPanel != null)
                    {
                        displayDSMSafetyPanel.UpdateSIInputAssignment(value);
                    }
                    break;
                // This id feeds the SIW A pin layout; each of the three ids after it feeds one
                // other layout, and all four pass the raw value unchanged.
                case "SetSafetyDsmPinLayoutParameter":
                    if (displayDSMSafetyPanel != null)
                    {
                        displayDSMSafetyPanel.UpdateSiwAPinLayoutStatus(value);
                    }
                    break;
                case "SetSafetySiwBPinLayoutParameter":
                    if (displayDSMSafetyPanel != null)
                    {
                        displayDSMSafetyPanel.UpdateSiwBPinLayoutStatus(value);
                    }
                    break;
                case "SetSafetySqwAPinLayoutParameter":
                    if (displayDSMSafetyPanel != null)
                    {
                        displayDSMSafetyPanel.UpdateSQWAPinLayoutStatus(value);
                    }
                    break;
                case "SetSafetySqwBPinLayoutParameter":
                    if (displayDSMSafetyPanel != null)
                    {
                        displayDSMSafetyPanel.UpdateSQWBPinLayoutStatus(value);
                    }
                    break;
                case "SetActiveError":
                    if (displayDSMSafetyPanel != null)
                    {
                        // The raw object is stored without conversion.
                        displayDSMSafetyPanel.SafetyErrorStatus = value;
                    }
                    break;
                // Input and output monitoring parameters both land on the same
                // UpdatePinLayoutAssignments property, each passing the raw value unchanged.
                case "SetSafetyMonitoringInputParameters":
                    if (displayDSMSafetyPanel != null)
                    {
                        displayDSMSafetyPanel.UpdatePinLayoutAssignments = value;
                    }
                    break;
                case "SetSafetyMonitoringOutputParameters":
                    if (displayDSMSafetyPanel != null)
                    {
                        displayDSMSafetyPanel.UpdatePinLayoutAssignments = value;
                    }
                    break;
                case "IsOnline":
                    if (displayDSMSafetyPanel != null)
                    {
                        // Unboxing needs a boxed bool: a null value throws NullReferenceException
                        // and any other type throws InvalidCastException.
                        displayDSMSafetyPanel.SynchronizedStateChanged((bool)value);
                    }
                    break;
                case "SubscribeToDPImageUpdate":
                    if (displayDSMSafetyPanel != null)
                    {
                        // The event's value is not used; the id alone triggers the panel's image
                        // update.
                        displayDSMSafetyPanel.UpdateDPImageToBitmap();
                    }
                    break;
            }
        }
    }
}
