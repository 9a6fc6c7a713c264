/*
 * Routes event messages to an ISM safety display panel with the same flow as the DSM presenter:
 * EventInfo messages are unpacked and their id picks a panel property to set in
 * SetEventInfoIdValue. Most cases assign the raw value; the error status is turned into a string
 * and the operating mode is cast to a list of bools. Each monitoring parameter message sets two
 * properties, one for its direction and the shared pin layout one. The panel reference captured in
 * the constructor is the only state.
 */
using System.Collections.Generic;
using CommonDtmPanels.Common;
using CommonSafetyPanel.Display;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace CommonSafetyPanel
{
    public class SafetyDisplayISMPanelHmiPresenter : SketchViewCommonHMIPresenter
    {
        private SafetyDisplayISMPanel displayISMSafetyPanel;
        public SafetyDisplayISMPanelHmiPresenter(string panelId, SafetyDisplayISMPanel panelContainer) : base(panelId, (SketchViewCommonPanel)panelContainer)
        {
            displayISMSafetyPanel = panelContainer;
        }
        public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
        {
            // A null array throws here; null elements and non-EventInfo messages fail the type
            // test and are skipped.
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
            switch (infoId)
            {
                case "SetActiveError":
                    if (displayISMSafetyPanel != null)
                    {
                        // Unlike the DSM presenter, the error status is stored as a string, so a
                        // null value throws NullReferenceException here.
                        displayISMSafetyPanel.SafetyErrorStatus = value.ToString();
                    }
                    break;
                case "SetSafetyMonitoringInputParameters":
                    if (displayISMSafetyPanel != null)
                    {
                        // The same value is set first on the input assignments and then on the pin
                        // layout assignments.
                        displayISMSafetyPanel.UpdateInputAssignments = value;
                        displayISMSafetyPanel.UpdatePinLayoutAssignments = value;
                    }
                    break;
                case "SetSafetyMonitoringOutputParameters":
                    if (displayISMSafetyPanel != null)
                    {
                        // Mirrors the input case: output assignments first, then the pin layout
                        // assignments.
                        displayISMSafetyPanel.UpdateOutputAssignments = value;
                        displayISMSafetyPanel.UpdatePinLayoutAssignments = value;
                    }
                    break;
                // Online state messages are matched and dropped, so they have no effect on this
                // panel.
                case "IsOnline":
                    break;
                case "SetSafetyMonitoringInputActiveStatus":
                    if (displayISMSafetyPanel != null)
                    {
                        displayISMSafetyPanel.UpdateSafetyMonitoringInputActiveStatus = value;
                    }
                    break;
                case "SetMachineOperatingMode":
                    if (displayISMSafetyPanel != null)
                    {
                        // The as cast yields null rather than throwing when the value is not an
                        // IList<bool>, so the panel then receives null.
                        displayISMSafetyPanel.MachineOperatingModeStatus = value as System.Collections.Generic.IList<bool>;
                    }
                    break;
                case "SetSafetyMonitoringOutputActiveStatus":
                    if (displayISMSafetyPanel != null)
                    {
                        displayISMSafetyPanel.UpdateSafetyMonitoringOutputActiveStatus = value;
                    }
                    break;
                case "SetSMSFunctionStatus":
                    if (displayISMSafetyPanel != null)
                    {
                        displayISMSafetyPanel.UpdateSMSFunctionStatus = value;
                    }
                    break;
            }
        }
    }
}
