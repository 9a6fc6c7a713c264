using System;
using GUILibraryInterfaces.BaseClassContainer;
using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace HMIDeviceLibrary.SketchView
{
    /// <summary>
    /// Screen presenter of a sketch view. Its business side is a SketchViewBaseBusinessPresenter
    /// (GetInfo "IsOnline"/"IsPS3FDT", event "IsOnline").
    /// </summary>
    public class SketchViewBasePresenter : HMIPresenter
    {
        public const string IS_ONLINE = "IsOnline";
        public const string IS_PS3FDT = "IsPS3FDT";

        public SketchViewBasePresenter(string panelId, PanelContainer panelContainer)
            : base(panelId, panelContainer)
        {
        }

        /// <summary>
        /// Last "IsOnline" value received from the business side.
        /// </summary>
        public bool Online { get; private set; }

        /// <summary>
        /// The panel this presenter serves.
        /// </summary>
        public PanelContainer Panel
        {
            get { return panelContainer; }
        }

        /// <summary>
        /// Asks the business side whether the device is online; false when it does not answer a bool.
        /// </summary>
        public bool IsDeviceOnline()
        {
            object value = GetInfo(IS_ONLINE);
            return value is bool && (bool)value;
        }

        /// <summary>Same as IsDeviceOnline.</summary>
        public bool IsOnline()
        {
            return IsDeviceOnline();
        }

        /// <summary>
        /// Asks the business side whether the tool runs inside the frame application.
        /// </summary>
        public bool IsPS3FDT()
        {
            object value = GetInfo(IS_PS3FDT);
            return value is bool && (bool)value;
        }

        /// <summary>
        /// Sends a PerformActionRqst and waits for its response (null when none).
        /// </summary>
        public PerformActionRspExt PerformActionSync(string actionId, object arguments)
        {
            PerformActionRqst request = new PerformActionRqst(panelId) { ActionId = actionId, Arguments = arguments };
            UiResponseMessage[] responses = SendRequestsSync(new UiRequestMessage[] { request });
            if (responses != null && responses.Length > 0)
            {
                return responses[0] as PerformActionRspExt;
            }
            return null;
        }

        /// <summary>
        /// Handles the standard events, then the "IsOnline" info, which it passes to the sketch view.
        /// </summary>
        public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
        {
            if (eventMessages == null || eventMessages.Length == 0)
            {
                return;
            }
            base.SetMessagesFromExternal(eventMessages);
            foreach (UiEventMessage message in eventMessages)
            {
                EventInfo info = message as EventInfo;
                if (info != null && info.InfoId == IS_ONLINE && info.Value is bool)
                {
                    Online = (bool)info.Value;
                    SketchViewBase view = panelContainer as SketchViewBase;
                    if (view != null)
                    {
                        view.SynchronizedStateChanged(Online);
                    }
                }
            }
        }

        /// <summary>
        /// Answers of SendRequestAsync; the base presenter does nothing with them.
        /// </summary>
        protected override void NotifyAsyncRequestFinish(UiResponseMessage[] responseMessages)
        {
        }
    }
}
