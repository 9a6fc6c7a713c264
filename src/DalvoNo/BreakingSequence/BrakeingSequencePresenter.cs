using HMIDeviceLibrary.SketchView;
using KernelInterfaces.Techno;

namespace DalvoNo.BreakingSequence
{
    /// <summary>
    /// Presenter of the braking sequence main panel. The page contents are sketch view common
    /// panels with their own presenters; this one asks the business side whether the advanced
    /// settings are shown (the hoisting wizard is the active node).
    /// </summary>
    public class BrakeingSequencePresenter : SketchViewBasePresenter
    {
        private const string AdvancedSettingsDisplayedInfo = "AdvancedSettingsDisplayed";

        private readonly BrakeingSequenceMainPanel _mainPanel;

        public BrakeingSequencePresenter(string panelId, BrakeingSequenceMainPanel mainPanel)
            : base(panelId, mainPanel)
        {
            _mainPanel = mainPanel;
        }

        /// <summary>
        /// True when the business side answers that the advanced settings are displayed.
        /// </summary>
        public bool IsAdvancedSettingsDisplayed()
        {
            object value = GetInfo(AdvancedSettingsDisplayedInfo);
            return value is bool && (bool)value;
        }

        /// <summary>
        /// No asynchronous requests are sent by this panel.
        /// </summary>
        protected override void NotifyAsyncRequestFinish(UiResponseMessage[] responseMessages)
        {
        }
    }
}
