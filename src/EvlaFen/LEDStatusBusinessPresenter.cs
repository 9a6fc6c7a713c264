/*
 * Keeps ten LED state objects in step with the drive and reports them to the HMI. When the system
 * device exposes both the Synchronized and ActiveTab attributes, InitializePresenter builds the
 * LED map, subscribes to both attributes and sets up a 3000 ms timer; the drive's HMIS value gets
 * its own subscription. Each read sends ReadObjects with argument 1026 through the system device's
 * protocols manager. A well-formed reply updates the LEDs in place and then raises an
 * OnLEDStatusUpdate event. Reads come from timer ticks while online on two tab pages, from HMIS
 * changes, and once at start when already synchronized.
 */
using System.Collections.Generic;
using System.Timers;
using RENLAVO.SysDev.Architecture;
using DriveTransportServices.DriveTransportTypes;
using GUIDeviceLibrary.SketchView;
using KernelInterfaces.Techno;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;

namespace EvlaFen
{
    /// <summary>
    /// Class for the LED Status Overview. It shows the overall status of available LEDs.
    /// </summary>
    public class LEDStatusBusinessPresenter : SketchViewBaseBusinessPresenter
    {
        private DeviceBrick systemDevice;
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, so timed reads and the
        /// events they send run off the caller's thread.
        /// </summary>
        private readonly Timer timer = new Timer();
        private IAttribute synchronizationAttr;
        /// <summary>
        /// Starts as an empty map, so a GetLEDStatus answer given before or without successful
        /// initialization carries an empty dictionary rather than null; InitializePresenter
        /// replaces it.
        /// </summary>
        Dictionary<uint, CalveRen.LED> dictionaryOfLEDs = new Dictionary<uint, CalveRen.LED>(numberOfLeds);
        private IAttribute activeTabAttribute;
        /// <summary>
        /// Holds the path without the domain prefix; InitializePresenter builds its own
        /// domain-prefixed local of the same name.
        /// </summary>
        public const string systemDevicePath = "SystemDeviceModule#" + "SystemDeviceModule" + ".DD." + "SystemDevice";
        private const string ParameterManagerBrickPath = "DEV#" + "Drive" + "#" + "DeviceModule" + ".CD." + "ParameterModel";
        /// <summary>
        /// The string value "YES" at this attribute is treated as online; any other value is
        /// treated as offline.
        /// </summary>
        public const string synchronizedAttributePath = "MDL#"+"Environment"+ "|"+ "CFG"+"#"+"States"+"|"+ "CFG"+"#"+"ApplicativeStates"+"|"+ "PRM"+"#"+"Synchronized"+"|"+ "ATB"+"#"+"value";
        public const string activeTabAttributePath = "MDL#"+"Environment"+ "|"+ "CFG"+"#"+"States" + "|"+ "CFG"+"#"+"ApplicativeStates" + "|"+ "ATB"+"#"+"ActiveTab";
        private string activeTab;
        private bool isOnline = false;
        protected IAttribute HmisAttribute;
        /// <summary>
        /// One count byte followed by three bytes per LED: 1 + 10 × 3 = 31.
        /// </summary>
        private const int numberOfBytesForLedsStatus = 31;
        private const int numberOfLeds = 10;
        /// <summary>
        /// Set only after the LED map and attribute subscriptions are in place; until then, reads
        /// update LED objects without notifying the HMI.
        /// </summary>
        private bool initialized;
        #region  Initialization, Release

        /// <summary>
        /// Initializes the led status presenter.
        /// </summary>
        /// <param name="id">The panel id.</param>
        /// <returns>True if the presenter is correctly initialized, false otherwise.</returns>
        public override bool InitializePresenter(string id)
        {
            // Reset on each call, so a re-initialization that stops partway leaves notifications
            // off.
            initialized = false;
            if (kernel != null)
            {
                string systemDevicePath = kernel.DomainId + "#" + "SystemDeviceModule" + "#" + "SystemDeviceModule" + ".DD." + "SystemDevice";
                systemDevice = kernel.ElementsProvider.GetElement<DeviceBrick>(systemDevicePath);

                string ParameterManagerBrickPath = kernel.DomainId + "#" + "DEV" + "#" + "Drive" + "#" + "DeviceModule" + ".CD." + "ParameterModel";
                var DeviceParametersManager = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(ParameterManagerBrickPath);
                // Each step of the model and RAM configuration chain is checked, so a missing one
                // only skips the HMIS subscription.
                if (DeviceParametersManager != null && DeviceParametersManager.GetModel("DeviceParameters") != null && DeviceParametersManager.GetModel("DeviceParameters").GetConfiguration("RAM") != null)
                {
                    HmisAttribute = DeviceParametersManager.GetModel("DeviceParameters").GetConfiguration("RAM").GetParameter("HMIS").GetAttribute("Value");
                   
                    if (HmisAttribute != null)
                    {
                        HmisAttribute.ValueChanged += HmisAttribute_ValueChanged;
                    }
                }
                if (systemDevice != null && systemDevice.extraDataParametersManager != null)
                {
                    synchronizationAttr = systemDevice.extraDataParametersManager.GetAttribute(synchronizedAttributePath);
                    activeTabAttribute = systemDevice.extraDataParametersManager.GetAttribute(activeTabAttributePath);

                    // The rest of the setup needs both attributes; if either is missing, there is
                    // no LED map rebuild, no timer and no event, and only the base initialization
                    // runs.
                    if (synchronizationAttr != null && activeTabAttribute != null)
                    {
                // Keys 0 to 9 are matched against the key byte of each three-byte group in the
                // status frame.
                dictionaryOfLEDs = new Dictionary<uint, CalveRen.LED>(numberOfLeds);
                dictionaryOfLEDs.Add(0, new CalveRen.LED203(203));
                dictionaryOfLEDs.Add(1, new CalveRen.LED202(202));
                dictionaryOfLEDs.Add(2, new CalveRen.LED200(200));
                dictionaryOfLEDs.Add(3, new CalveRen.LED201(201));
                dictionaryOfLEDs.Add(4, new CalveRen.LED205(205));
                dictionaryOfLEDs.Add(5, new CalveRen.LED204(204));
                dictionaryOfLEDs.Add(6, new CalveRen.LED800(800));
                dictionaryOfLEDs.Add(7, new CalveRen.LED801(801));
                dictionaryOfLEDs.Add(8, new CalveRen.LED803(803));
                dictionaryOfLEDs.Add(9, new CalveRen.LED802(802));
                synchronizationAttr.ValueChanged += SynchronizationAttrValueChanged;
                activeTabAttribute.ValueChanged += ActiveTabAttributeValueChanged;
                activeTab = activeTabAttribute.AsString();
                timer.Interval = 3000;
                timer.Elapsed += timer_Elapsed;
                // When already synchronized, one read is done now with the timer off, then polling
                // starts. That read runs before initialized is set, so it updates the LEDs without
                // sending an event.
                if (synchronizationAttr.AsString() != "YES")
                {
                    timer.Enabled = false;
                }
                else
                {
                    isOnline = true;
                    timer.Enabled = false;
                    ReadLEDStatus();
                    timer.Enabled = true;
                }
                     initialized = true;
                    }
                }
            }
            
            // Only the base result is returned, so a failure of the LED setup above does not
            // change the return value.
            return base.InitializePresenter(id);

        }

        void HmisAttribute_ValueChanged(object sender, IAttribute attribute)
        {
            // Reads on every HMIS change, whatever the online state or active tab.
            ReadLEDStatus();
        }

        void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (isOnline)
            {
                // Ticks that arrive while offline or while another tab is active are skipped; the
                // timer itself keeps running.
                if (activeTab == "ServicesTabPage" || activeTab == "MonitoringTabPage")
                {
                    ReadLEDStatus();
                }
            }
        }

        private void ReadLEDStatus()
        {
            // Expects an array whose first element converts to a bool and whose second is a
            // ReadObjectResult array. Only the first result's bytes are used, and a reply of any
            // other shape is ignored.
            var response = systemDevice.ProtocolsManager.ExecuteCommunicationService("ReadObjects", (ushort)1026);
            if (response != null)
            {
                if (response.Length > 1)
                {
                    bool success = false;
                    // Success is true only for text that parses as true, such as "True"; anything
                    // else leaves it false.
                    bool.TryParse(response[0].ToString(), out success);
                    if (success)
                    {
                        var readResult = response[1] as ReadObjectResult[];
                        if (readResult != null && readResult.Length != 0 && readResult[0].result == eReadWriteObj.eSuccess)
                        {
                            var readObjects = readResult[0].value;
                            UpdateLEDSStatus(readObjects);
                        }
                    }
                }
            }
        }

        private void UpdateLEDSStatus(byte[] ledsStatusValue)
        {
            // A frame is used only when its first byte is 10 and its length is 31; others are
            // ignored. Example: the loop visits i = 1, 4, …, 28; bytes 5, 1, 0 at positions 1 to 3
            // look up key 5 and call UpdateLEDState(1, 0) on that LED, and a key outside 0 to 9 is
            // skipped.
            if (ledsStatusValue[0] == numberOfLeds && ledsStatusValue.Length == numberOfBytesForLedsStatus)
            {
                for (int i = 1; i < ledsStatusValue.Length; i= i+3)
                {
                    uint key = ledsStatusValue[i];
                    CalveRen.LED thisLed = null;
                    if (dictionaryOfLEDs.TryGetValue(key, out thisLed))
                    {
                        thisLed.UpdateLEDState(ledsStatusValue[i + 1], ledsStatusValue[i + 2]);
                    }
                }
                // The event carries the same dictionary instance, so the HMI receives the LED
                // objects just updated.
                if (initialized)
                {
                    UIMessagesLibrary.UISpecificMessages.EventInfo eventInfi = new UIMessagesLibrary.UISpecificMessages.EventInfo(panelId)
                                                                                   {
                                                                                       InfoId = "OnLEDStatusUpdate",
                                                                                       Value = dictionaryOfLEDs
                                                                                   };
                    NotifyHMIEventOccured(eventInfi);
                }
            }
        }
    
        #endregion  Initialization, Release
        #region Responses to requests
        /// <summary>Manages incoming requests.</summary>
        /// <param name="request">The incoming request.</param>
        /// <returns>The response to the request.
        /// <para>Null if there is no response.</para></returns>
        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            // Nothing is passed to the base here: any request other than a GetInfoRqst gets null.
            UiResponseMessage response = null;
            UIMessagesLibrary.UISpecificMessages.GetInfoRqst req = request as UIMessagesLibrary.UISpecificMessages.GetInfoRqst;
            if (req != null)
            {
                response = GetInfoIdValue(req.InfoId);
            }
            return response;
        }
        #region response to requests of type GetInfoRqst

        /// <summary> Manages a request to the sketch of type GetInfoRqst. </summary>
        protected override UiResponseMessage GetInfoIdValue(string infoId)
        {
            // Any info id other than GetLEDStatus gets a response with no Value set.
            UIMessagesLibrary.UISpecificMessages.GetInfoRsp response = new UIMessagesLibrary.UISpecificMessages.GetInfoRsp(panelId) { InfoId = infoId };
            if (infoId == "GetLEDStatus")
            {
                response.Value = dictionaryOfLEDs;
            }
            return response;
        }
        
        #endregion response to requests of type GetInfoRqst 
        #endregion
        private void ActiveTabAttributeValueChanged(object sender, IAttribute attribute)
        {
            // A null attribute leaves the last known tab in place.
            if (attribute != null)
            {
                activeTab = attribute.AsString();
            }
        }
        
        private void SynchronizationAttrValueChanged(object sender, IAttribute attribute)
        {
            // Any value but "YES", including a null attribute, goes offline and stops the timer.
            // Going online does not read at once; the first poll comes one interval (3000 ms)
            // later.
            if (attribute != null && attribute.AsString() == "YES")
            {
                isOnline = true;
                timer.Enabled = true;
            }
            else
            {
                isOnline = false;
                timer.Enabled = false;
            }
            // Sent on every change, even when the online state is the same as before.
            UIMessagesLibrary.UISpecificMessages.EventInfo eventInfi = new UIMessagesLibrary.UISpecificMessages.EventInfo(panelId)
                                                                           {
                                                                               InfoId = "IsSynchronizeAttbChanged",
                                                                               Value = isOnline
                                                                           };
            NotifyHMIEventOccured(eventInfi);
        }
        /// <summary>Performs actions needed before releasing the presenter.</summary>
        /// <returns>True if the release steps were performed successfully</returns>
        public override bool ReleasePresenter()
        {
            // Stopping the timer and detaching every handler stops the drive attributes from
            // calling into a released presenter; the LED map and attribute references are kept.
            timer.Enabled = false;
            timer.Elapsed -= timer_Elapsed;
            isOnline = false;
            if (HmisAttribute != null)
            {
                HmisAttribute.ValueChanged -= HmisAttribute_ValueChanged;
            }
            if (synchronizationAttr != null)
            {
                synchronizationAttr.ValueChanged -= SynchronizationAttrValueChanged;
            }
            if (activeTabAttribute != null)
            {
                activeTabAttribute.ValueChanged -= ActiveTabAttributeValueChanged;
            }
            return base.ReleasePresenter();
        }
    }
}
