/*
 * Presenter for AdvanceSleepCheckingHMIPanel: passes the panel id and panel to the base class and
 * keeps a typed reference to the panel.
 */
using KernelInterfaces.Techno;
using HMIDeviceLibrary.SketchView;

namespace DalvoNo.AdvanceSleepChecking
{
    public class AdvanceSleepCheckingHMIPresenter : SketchViewBasePresenter
    {
        private AdvanceSleepCheckingHMIPanel _advanceSleepCheckingHMIPanel;

        public AdvanceSleepCheckingHMIPresenter(string panelID, AdvanceSleepCheckingHMIPanel advanceSleepCheckingHMIPanel)
            : base(panelID, advanceSleepCheckingHMIPanel)
        {
            _advanceSleepCheckingHMIPanel = advanceSleepCheckingHMIPanel;
        }

        /// <summary>
        /// Responses to asynchronous requests are deliberately dropped.
        /// </summary>
        protected override void NotifyAsyncRequestFinish(UiResponseMessage[] responseMessages)
        {
        }
    }
}
