using GUILibraryInterfaces.BaseClassContainer;
using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace HMIDeviceLibrary.TopologyPanel
{
    /// <summary>
    /// Screen presenter of a topology dialog. The HMI event "TopologyCanBeApplied" (bool) enables
    /// or disables the dialog's OK button; everything else is handled by the base presenter.
    /// </summary>
    public class TopologyHMIPresenter : HMIPresenter
    {
        public const string TOPOLOGY_CAN_BE_APPLIED = "TopologyCanBeApplied";

        public TopologyHMIPresenter(string panelId, PanelContainer panel)
            : base(panelId, panel)
        {
        }

        /// <summary>The topology panel served (null when the panel is of another kind).</summary>
        protected ITopologyPanel TopologyPanel
        {
            get { return panelContainer as ITopologyPanel; }
        }

        public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
        {
            if (eventMessages != null)
            {
                foreach (UiEventMessage message in eventMessages)
                {
                    HMIEventMessage hmiEvent = message as HMIEventMessage;
                    if (hmiEvent != null && hmiEvent.HmiEvent == TOPOLOGY_CAN_BE_APPLIED && hmiEvent.Value is bool && TopologyPanel != null)
                    {
                        TopologyPanel.SetOKButtonState((bool)hmiEvent.Value);
                    }
                }
                base.SetMessagesFromExternal(eventMessages);
            }
        }

        /// <summary>True when the plug-in runs in its vendor's frame (asked from the business side).</summary>
        public bool IsPS3FDT()
        {
            object value = GetInfo("IsPS3FDT");
            return value is bool && (bool)value;
        }

        protected override void NotifyAsyncRequestFinish(UiResponseMessage[] responseMessages)
        {
        }
    }
}
