/*
 * Forwards the safety IO mapping mode from incoming event messages to a base safety display panel.
 * Only EventInfo messages carrying the SafetyIOMappingMode id have any effect; every other message
 * or id passes through the loop untouched, and the panel reference captured in the constructor is
 * the only state.
 */
using CommonDtmPanels.Common;
using CommonSafetyPanel.Display;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace CommonSafetyPanel
{
    /// <summary>
    /// Declared without an access modifier, so the class is internal and visible only within its
    /// assembly.
    /// </summary>
    class SafetyDisplayPanelHmiPresenter : SketchViewCommonHMIPresenter
    {
        private SafetyDisplayBasePanel displayBaseSafetyPanel;
        public SafetyDisplayPanelHmiPresenter(string panelId, SafetyDisplayBasePanel panelContainer) : base(panelId, (SketchViewCommonPanel)panelContainer)
        {
            displayBaseSafetyPanel = panelContainer;
        }
        public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
        {
            // A null array throws here, while null elements fail the type test and are skipped.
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
                case "SafetyIOMappingMode":
                    if (displayBaseSafetyPanel != null)
                    {
                        // The mode is stored as text via ToString, which throws
                        // NullReferenceException if the value is null.
                        displayBaseSafetyPanel.SetSafetyMode = value.ToString();
                    }
                    break;
            }
        }
    }
}
