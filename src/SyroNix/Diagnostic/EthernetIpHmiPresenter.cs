namespace SyroNix.Diagnostic
{
    using GUILibraryInterfaces.BaseClassContainer;

    using KernelInterfaces;
    using KernelInterfaces.Techno;
   
    /// <summary>
    /// Ethernet IP Protocol & IO Streaming Channel presenter.
    /// </summary>
    public class EthernetIpHmiPresenter : HMIDeviceLibrary.SketchView.SketchViewBasePresenter
    {
        /// <summary>
        /// Refers to the panel control instance.
        /// </summary>
        private readonly EthernetIp panelControl;

        /// <summary>
        /// Initializes a new instance of the <see cref="EthernetIpHmiPresenter"/> class.
        /// </summary>
        /// <param name="panelId">
        /// Unique ID of the instance of the presenter.
        /// </param>
        /// <param name="panel">
        /// Panel control instance.
        /// </param>
        public EthernetIpHmiPresenter(string panelId, PanelContainer panel)
        : base(panelId, panel)
        {
            // The cast yields null when the panel is not an EthernetIp, so every later use of
            // panelControl must check for null.
            this.panelControl = panel as EthernetIp;
        }

        /// <summary>
        /// Posts Event messages to the Panel.
        /// </summary>
        /// <param name="eventMessages">
        /// The event messages.
        /// </param>
        public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
        {
            if (eventMessages == null || this.panelControl == null)
            {
                return;
            }

            // An empty batch returns before the base class stores it, so the saved package keeps
            // its previous contents.
            if (eventMessages.Length == 0)
            {
                return;
            }

            // Pass the package to base class for saving.
            base.SetMessagesFromExternal(eventMessages);

            // set the control value by the event's ID
            for (var i = 0; i < eventMessages.Length; i++)
            {
                // Only EventInfo messages carry a control ID and value; other message types in the
                // batch are skipped, not treated as errors.
                var eventInfo = eventMessages[i] as UIMessagesLibrary.UISpecificMessages.EventInfo;

                if (eventInfo == null)
                {
                    continue;
                }

                // String values go through the string overload of SetControlValue; all other
                // values use the object overload unchanged.
                if (eventInfo.Value is string)
                {
                    this.panelControl.SetControlValue(eventInfo.InfoId, eventInfo.Value.ToString());
                }
                else
                {
                    this.panelControl.SetControlValue(eventInfo.InfoId, eventInfo.Value);
                }
            }
        }

        /// <summary>
        /// Sends the reset counters message.
        /// </summary>
        public void ResetCounters()
        {
            // The request carries this presenter's panelId so the reply and any resulting events
            // are tied to this panel; the action name is matched as a plain string.
            var req = new UIMessagesLibrary.UISpecificMessages.PerformActionRqst(this.panelId) { ActionId = "ResetCounters" };
            this.SendRequestsSync(new UiRequestMessage[] { req });
        }
    }
}
