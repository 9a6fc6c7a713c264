/*
 * Reports to the HMI whether the device status widget should be shown, and pushes the motor status
 * label and motor speed to it. Initialization resolves the parameter manager brick and sends a
 * first visibility event. It then subscribes to the connection, status and speed attributes, so
 * each change is forwarded as an EventInfo tagged with the panel id. Visibility is true only when
 * the visibility flag attribute is true and the connection attribute holds 1 or 2. Attributes are
 * looked up lazily and cached in fields, and ReleasePresenter detaches the handlers and clears
 * those fields.
 */
using System;

using GUILibraryInterfaces.UIPresenter;

using UIMessagesLibrary.UISpecificMessages;

using KernelInterfaces.Techno;

using ParametersManager.Architecture;

using UIMessagesLibrary;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Attributes;

namespace GUIDeviceLibrary.DeviceStatus
{
    public class DeviceStatusBusinessPresenter : FunctionalBusinessPresenter
    {

        #region Constants
        private const string _ENVIRONMENT_MODELID = "Environment";

        /// <summary>
        /// Each path below is resolved through the parameter manager port and is a chain of MDL,
        /// CFG, PRM and ATB segments separated by '|'.
        /// </summary>
        private const string _CONNEXION_ATTR_PATH = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#ConnexionStatus|ATB#value";
        private const string _STATE_CURRENT_STATUS = "MDL#Environment|CFG#ATVCommandState|PRM#State_CurrentStatusLabel|ATB#command.label";
        private const string _DTM_MOTOR_STATUS_VISIBILITY_ATTR_PATH = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#DeviceStatusVisible";
        private const string STATE_MOTOR_SPEED_VALUE = "MDL#Environment|CFG#ATVCommandState|PRM#State_MotorSpeedValue|ATB#command.value";
        #endregion

        #region Attributes
        /// <summary>
        /// Cached connection attribute, filled lazily by GetDeviceStatusVisibility only when the
        /// visibility flag is true.
        /// </summary>
        private IAttribute connexionAttr = null;

        private IAttribute motorCurrentStatusAttr = null;

        private IAttribute motorSpeedAttr = null;

        private IAttribute deviceStatusAttr = null;
        /// <summary>
        /// Resolved once in InitializePmModel; every attribute lookup here goes through its
        /// parameterManagerPort, so InitializePresenter must have run with a kernel before any
        /// request is treated.
        /// </summary>
        private ParametersManagerBrick pmBrick = null;
        #endregion


        #region private methods

        /// <summary>
        /// This method gets the visibility of the device status widget.
        /// It will return <c>TRUE</c> if the device status widget should be visible and <c>FALSE</c> otherelse.
        /// </summary>
        /// <returns>The visibility.</returns>
        private bool GetDeviceStatusVisibility()
        {
            // Starts false, so the result is false for a missing flag attribute, a false flag, a
            // missing connection attribute, or any connection value other than 1 or 2.
            bool widgetVisible = false;

            if (null == this.deviceStatusAttr)
            {
                // Get attribute only one time the first time it is requested
                deviceStatusAttr = pmBrick.parameterManagerPort.GetAttribute(_DTM_MOTOR_STATUS_VISIBILITY_ATTR_PATH);
            }

            // If the authorization to check the device status has been granted * and the comunication with the drive is ok *
            if (null != deviceStatusAttr && deviceStatusAttr.AsBoolean())
            {
                // If the communication with the drive is good, we display the device status widget
                if (null == this.connexionAttr)
                {
                    // Get attribute only one time the first time it is requested
                    connexionAttr = pmBrick.parameterManagerPort.GetAttribute(_CONNEXION_ATTR_PATH);
                }

                if (null != this.connexionAttr)
                {
                    // The unboxing cast needs the value to be a boxed UInt32, and any other boxed
                    // type throws InvalidCastException. Example: 2 gives true; 0 or 3 gives false.
                    var connexionAttrValue = (UInt32)this.connexionAttr.AsObject();
                    if (connexionAttrValue == 1 || connexionAttrValue == 2)
                    {
                        widgetVisible = true;
                    }
                }
            }

            return widgetVisible;
        }
        #endregion

        #region FunctionalBusinessPresenter overrided methods

        private void InitializePmModel()
        {
            // Only the first initialization looks up the brick; later calls reuse pmBrick but
            // still refresh visibility and attach handlers.
            if (pmBrick == null)
            {
                pmBrick = this.kernel.ElementsProvider.GetElement(this.kernel.DomainId + "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel") as ParametersManagerBrick;
                IModel model = pmBrick.parameterManagerPort.GetModel(_ENVIRONMENT_MODELID);
            }
            // Must come before the check below, because the GetDeviceStatusVisibility call made
            // through this event is what fills deviceStatusAttr and, when the flag is true,
            // connexionAttr.
            UpdateDeviceStatusVisiblity(this, deviceStatusAttr);
            // The connection handler is attached only when the flag was true at initialization;
            // otherwise visibility is refreshed only by GetInfo requests.
            if ((null != deviceStatusAttr) && (deviceStatusAttr.AsBoolean()) && (null != connexionAttr))
            {
                connexionAttr.ValueChanged += this.OnConnexionStateChanged;
            }

            // The as cast gives null when the path resolves to something that is not an attribute,
            // and the handler is then skipped.
            this.motorCurrentStatusAttr = pmBrick.parameterManagerPort.GetElement(_STATE_CURRENT_STATUS) as IAttribute;
            if (null != this.motorCurrentStatusAttr)
            {
                this.motorCurrentStatusAttr.ValueChanged += this.OnMotorRunningValueChanged;
                // Each handler is called once right after subscribing, so the HMI gets the current
                // label and speed without waiting for a change.
                this.OnMotorRunningValueChanged(this, this.motorCurrentStatusAttr);
            }

            this.motorSpeedAttr = pmBrick.parameterManagerPort.GetElement(STATE_MOTOR_SPEED_VALUE) as IAttribute;
            if (null != this.motorSpeedAttr)
            {
                this.motorSpeedAttr.ValueChanged += this.OnMotorSpeedValueChanged;
                this.OnMotorSpeedValueChanged(this, this.motorSpeedAttr);
            }
        }

        public override bool InitializePresenter(string id)
        {
            panelId = id;
            // Without a kernel nothing is resolved or subscribed, yet true is still returned.
            if (null != kernel)
            {
                InitializePmModel();
            }
            return true;
        }

        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
           
            UiResponseMessage response = null;
            // Only the GetDeviceStatusVisibility info id is answered; every other request gets
            // null.
            if ((request is GetInfoRqst) && ((request as GetInfoRqst).InfoId == "GetDeviceStatusVisibility"))
            {
                response = new GetInfoRsp(panelId)
                {
                    Value = this.GetDeviceStatusVisibility(),
                };
            }
            return response;
        }

        public override bool ReleasePresenter()
        {
            // Clearing each cached attribute makes a later initialization look it up again;
            // deviceStatusAttr never had a handler and stays cached.
            if (null != this.connexionAttr)
            {
                this.connexionAttr.ValueChanged -= this.OnConnexionStateChanged;
                this.connexionAttr = null;
            }

            if (null != this.motorCurrentStatusAttr)
            {
                this.motorCurrentStatusAttr.ValueChanged -= this.OnMotorRunningValueChanged;
                this.motorCurrentStatusAttr = null;
            }

            if (null != this.motorSpeedAttr)
            {
                this.motorSpeedAttr.ValueChanged -= this.OnMotorSpeedValueChanged;
                this.motorSpeedAttr = null;
            }

            return true;
        }

        #endregion

        #region Event Handlers

        private void UpdateDeviceStatusVisiblity(object sender, IAttribute attribute)
        {
            // Uses the same InfoId as OnConnexionStateChanged, so the HMI treats the first push
            // and later connection changes alike.
            this.NotifyHMIEventOccured(new UiEventMessage[] { new EventInfo(this.panelId)
            {
                InfoId = "UpdateDeviceStatusVisiblity",
                Value = this.GetDeviceStatusVisibility()
            } });
        }

        private void OnMotorSpeedValueChanged(object sender, IAttribute attribute)
        {
            // Slot 0 carries the value, slot 1 stays null and slot 2 holds an empty string;
            // OnMotorRunningValueChanged uses the same layout.
            object[] arguments = new object[3];

            // Unboxing requires the attribute value to be a boxed ushort.
            ushort value = (ushort)attribute.AsObject();
            arguments[0] = value;
            arguments[2] = string.Empty;

            this.NotifyHMIEventOccured(new UiEventMessage[] { new EventInfo(this.panelId)
            {
                InfoId = "OnMotorSpeedValueChanged",
                Value = arguments
            } });
        }

        private void OnMotorRunningValueChanged(object sender, IAttribute attribute)
        {
            object[] arguments = new object[3];

            string value = attribute.AsString();
            arguments[0] = value;
            arguments[2] = string.Empty;

            this.NotifyHMIEventOccured(new UiEventMessage[] { new EventInfo(this.panelId)
            {
                InfoId = "OnMotorRunningValueChanged",
                Value = arguments
            } });
        }

        private void OnConnexionStateChanged(object sender, IAttribute attribute)
        {
            // Ignores the passed attribute and recomputes from both cached attributes.
            this.NotifyHMIEventOccured(new UiEventMessage[] { new EventInfo(this.panelId)
            {
                InfoId = "UpdateDeviceStatusVisiblity",
                Value = this.GetDeviceStatusVisibility()
            } });
        }
        #endregion
    }
}
