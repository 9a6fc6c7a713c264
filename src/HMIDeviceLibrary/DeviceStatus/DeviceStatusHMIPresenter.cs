/*
 * Routes info events from outside to a device status panel. Each EventInfo in an incoming batch
 * has its id and value passed to a switch that calls the matching panel method. Other message
 * kinds are ignored.
 */
using System;
using GUILibraryInterfaces.BaseClassContainer;
using GUILibraryInterfaces.UIPresenter;

using KernelInterfaces.Techno;

using UIMessagesLibrary.UISpecificMessages;

namespace HMIDeviceLibrary.DeviceStatus
{
    internal class DeviceStatusHMIPresenter : HMIPresenter
    {
        private DeviceStatusPanel deviceStatusPanel;

        public DeviceStatusHMIPresenter(string panelId, PanelContainer panel)
            : base(panelId, panel)
        {
            // Null when the container isn't a DeviceStatusPanel; the switch below calls it without
            // a check, so the panel must be of that type.
            deviceStatusPanel = panel as DeviceStatusPanel;
        }

        /// <summary>
        /// Empty, so replies to asynchronous requests cause no action here.
        /// </summary>
        protected override void NotifyAsyncRequestFinish(UiResponseMessage[] responseMessages)
        {
        }

        public override void SetMessagesFromExternal(UiEventMessage[] eventMessages)
        {
            for (ushort i = 0; i < eventMessages.Length; i++)
            {
                if (eventMessages[i] is EventInfo)
                {
                   string infoId = ((EventInfo)eventMessages[i]).InfoId;
                   object value = ((EventInfo)eventMessages[i]).Value;
                   SetEventInfoIdValue(infoId, value);
                }
            }
        }

        private void SetEventInfoIdValue(String id, Object value)
        {
            // Unknown ids fall through with no effect. For the motor cases a value that isn't an
            // object[] reaches the panel as null. The visibility case needs a boxed bool, since
            // null or another type makes its cast throw.
            switch (id)
            {
                case "OnMotorRunningValueChanged":
                    deviceStatusPanel.OnMotorRunningValueChanged(value as object[]);
                    break;
                case "UpdateDeviceStatusVisiblity":
                    deviceStatusPanel.DeviceStatusVisiblity((bool)value);
                    break;
                case "OnMotorSpeedValueChanged":
                    deviceStatusPanel.OnMotorSpeedValueChanged(value as object[]);
                    break;
            }
        }
    }
}
