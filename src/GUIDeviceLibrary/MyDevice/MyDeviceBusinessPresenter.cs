/*
 * Serves the device view. It caches the device logo, the product range logo and the product range
 * name received through registered data links. It answers GetInfo requests for these values and
 * for a service's type, and runs user functions or device services on PerformAction requests. When
 * the device offers the DtmSutService asynchronous service, initialization sends that service a
 * five-slot counter list, then reports each of four tabs the first time it becomes active.
 * ReleasePresenter removes the links and the tab subscription, and the device brick is fetched
 * lazily wherever it is still missing.
 */
using System.Collections.Generic;
using System;
using ArchitectureLayer.Services;
using DD.FM.Architecture;
using RENLAVO.SysDev.Architecture;
using GUILibraryInterfaces.UIPresenter;
using KernelInterfaces;
using KernelInterfaces.Techno;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using UIMessagesLibrary;
using UIMessagesLibrary.CommonObjects;
using UIMessagesLibrary.UISpecificMessages;


namespace GUIDeviceLibrary.MyDevice
{
    /// <summary>
    /// Business presenter of the device view: links the device and product range data,
    /// executes functions and device services and reports opened tabs.
    /// </summary>
    public class MyDeviceBusinessPresenter: FunctionalBusinessPresenter, IAsynchronousServiceLauncher
    {

        #region Private Fields

        /// <summary>
        /// These link paths are relative; LinkIdentifyInterface prefixes each one with
        /// kernel.DomainId before registering it.
        /// </summary>
        private const string deviceBitmapAttributePath = "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel|MDL#LocalizableDatas|CFG#DeviceView.TabsPanel.TopologyPanel|ATB#topologyTabPage.DeviceLogo.bitmapPath";
        /// <summary>
        /// Absolute logo path set from the DeviceBitmap link notification; it is null until that
        /// notification arrives, and GetInfo returns it as it stands.
        /// </summary>
        private string deviceBitmap;
        private const string productRangeBitmapAttributePath = "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel|MDL#LocalizableDatas|CFG#DeviceView.TabsPanel.TopologyPanel|ATB#topologyTabPage.ProductRange.bitmapPath";
        private string productRangeBitmap;
        private const string productRangeAttributePath = "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel|MDL#LocalizableDatas|CFG#DeviceView.TabsPanel.TopologyPanel|ATB#topologyTabPage.ProductRange.name";
        private string productRangeName;
        private const string ISPS3FDT_ATTRIBUTE_PATH = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#IsPS3Fdt";

        // The function manager is used to execute the selected function
        private IFunctionsProvider functionsManager;

        /// <summary>
        /// Fetched in InitializePresenter and again by the service helpers whenever it is still
        /// null; it is used both as SystemDeviceBrick and through a DeviceBrick cast.
        /// </summary>
        SystemDeviceBrick systemDevice;

        /// <summary>
        /// Read only during initialization, and only when the flag at ISPS3FDT_ATTRIBUTE_PATH is
        /// false.
        /// </summary>
        IAttribute toolNameAttr;
        /// <summary>
        /// Subscribed only when DtmSutService exists; ReleasePresenter detaches its handler.
        /// </summary>
        IAttribute activeTab;
        private const string ActiveTabPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#ActiveTab";
        private const string EnvironmentModuleElementId = "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
        
        #endregion
        
        #region IAsynchronousServiceLauncher Members

        /// <summary>
        /// Handler to manage Asynchronous notifications from Device.
        /// </summary>
        /// <param name="serviceId">The service identifier.</param>
        /// <param name="owner">The service owner.</param>
        /// <param name="result">The result.</param>
        public void NotifyAsynchronousServiceExecutionFinished(string serviceId, IServiceOwner owner, object[] result)
        {

            // DtmSutService completions are ignored. Any other finished service is sent to the HMI
            // as an EventInfo whose InfoId is the service id and whose value is false.
            if (serviceId != "DtmSutService")
            {
                SendInfoToHMI(serviceId, false);
            }
        }

        #endregion

        #region FunctionalBusinessPresenter overrided methods

        /// <summary>
        /// Initialize the concerned model
        /// </summary>
        public override bool InitializePresenter(string id)
        {
            // Slot 0 marks that DtmSutService exists and slot 1 the environment flag. Slots 2 and
            // 3 mark which of two tool-name families was found, and slot 4 an empty tool name.
            // Every slot not set stays 0.
            List<int> list = new List<int>()
            {
                0,//counter
                0,
                0,
                0,
                0
            };

            // This block is skipped when kernel is null; the kernel check further down then
            // throws.
            if (null == systemDevice && kernel != null)
            {
                systemDevice = kernel.ElementsProvider.GetElement<DeviceBrick>(kernel.DomainId + "#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice") as SystemDeviceBrick;
            }

            if ((systemDevice != null) && (((DeviceBrick)systemDevice).AsynchronousServiceExists("DtmSutService")))
            {
                list[0] = 1;
            }
            // Same object as systemDevice, used through IDeviceBrick to reach its extra-data
            // parameter manager.
            IDeviceBrick ddBrick = systemDevice;

            if (ddBrick != null && kernel != null)
            {

                if ((systemDevice != null) && (((DeviceBrick)systemDevice).AsynchronousServiceExists("DtmSutService")))
                {
                    //store configured device type, return 1 for PS3 
                    IAttribute fdtAttr = ddBrick.ExtraDataParametersManager.GetAttribute(ISPS3FDT_ATTRIBUTE_PATH);
                    // A missing flag attribute leaves slots 1 to 4 at 0, but the list is still
                    // sent.
                    if (fdtAttr != null)
                    {
                        if (fdtAttr.AsBoolean())
                        {
                            list[1] = 1;
                        }
                        else
                        {
                            // The tool name is read from the environment parameter model, not from
                            // the device's extra data.
                            string envModel = kernel.DomainId + EnvironmentModuleElementId;
                            ParametersManagerBrick envPMbrick = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(envModel);
                            if (envPMbrick != null)
                            {
                                toolNameAttr = envPMbrick.GetElement("MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#FdtToolIdentification|ATB#Name") as IAttribute;
                            }
                            if (toolNameAttr != null)
                            {
                                string toolNameAttrValue = toolNameAttr.AsString();
                                // A null or empty name sets slot 4 instead of testing the
                                // families.
                                if (!string.IsNullOrEmpty(toolNameAttrValue))
                                {
                                    // ToUpper makes the match case-insensitive, and the first
                                    // family is tested first, so a name containing both gives slot
                                    // 2. Example: with the service present, the flag false and a
                                    // second-family name, the list is {1, 0, 0, 1, 0}. A name
                                    // matching neither family leaves slots 2 to 4 at 0.
                                    if (toolNameAttrValue.ToUpper().Contains("UNITY") ||
                                        toolNameAttrValue.ToUpper().Contains("CONTROL EXPERT"))
                                    {
                                        list[2] = 1;
                                    }
                                    else if (toolNameAttrValue.ToUpper().Contains("SOMACHINE") ||
                                         toolNameAttrValue.ToUpper().Contains("MACHINE EXPERT"))
                                    {
                                        list[3] = 1;
                                    }
                                }
                                else
                                {
                                    //tool name not set
                                    list[4] = 1;
                                }
                            }
                        }
                    }
                    ((DeviceBrick)systemDevice).ExecuteAsynchronousDeviceService("DtmSutService", this, new object[] { "DtmLaunchAndContainerCounterList", list });
                    // Pauses the calling thread 50 ms after starting the call, then re-arms all
                    // four tab flags so each tab is counted once per initialization.
                    System.Threading.Thread.Sleep(50);
                    myDashboardTab = true;
                    diagnosticsTab = true;
                    displayTab = true;
                    ScopeTab = true;
                    var modelZone = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(kernel.DomainId + EnvironmentModuleElementId);
                    if (modelZone != null)
                    {
                        activeTab = modelZone.parameterManagerPort.GetAttribute(ActiveTabPath);
                        if (activeTab != null)
                        {
                            // activeTab_ValueChanged reports the first visit of each tab.
                            activeTab.ValueChanged += new IAttributeValueChangedHandler(activeTab_ValueChanged);
                        }
                    }

                }
            }
            // These checks run after the counter block, so an empty id throws only after the
            // counters were sent and the tab handler was attached.
            if (string.IsNullOrEmpty(id))
            {
                throw new ArgumentNullException("id", "Panel Id can't be null");
            }

            if (kernel == null)
            {
                throw new ArgumentNullException("kernel can't be null");
            }

            panelId = id;
            // The lookup result is dereferenced directly, so the function module element must
            // exist; ExecuteFunction requests use this provider.
            functionsManager = kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(kernel.DomainId + "#FunctionModule#FunctionModule.DD.UserFunctions").functionsProvider;
            // Registers the three data links; their values arrive later through
            // NotificationLinkedDataHasChanged.
            LinkIdentifyInterface(true);
            return true;
        }
        /// <summary>
        /// Entries are in the order dashboard, diagnostics, display, scope. activeTab_ValueChanged
        /// relies on that order and needs at least four entries, so an override returning fewer
        /// turns off tab counting.
        /// </summary>
        public virtual List<string> GetTabIdList()
        {
            var listTabToTabModelIdConversion = new List<string>()
            {
                "OPERATETAB", "DIAGNOSTICTABPAGE","MONITORINGTABPAGE","SCOPETABPAGE"
            };
            return listTabToTabModelIdConversion;
        }
        /// <summary>
        /// Sends one counter per tab the first time it becomes active, then clears that tab's flag
        /// so later visits send nothing until InitializePresenter re-arms it. Example: ActiveTab
        /// changes to diagnostictabpage, which matches entry 1 ignoring case. DiagnosticsCounter is
        /// sent and diagnosticsTab becomes false.
        /// </summary>
        void activeTab_ValueChanged(object sender, IAttribute attribute)
        {
            List<string> tabToTabModelIdConversion = GetTabIdList();
            if (tabToTabModelIdConversion != null && tabToTabModelIdConversion.Count >= 4)
            {
                if (null != attribute)
                {
                    if (systemDevice != null && ((DeviceBrick)systemDevice).AsynchronousServiceExists("DtmSutService"))
                    {
                        string tabId = attribute.AsString();
                        tabId = tabId.ToUpper();
                        if (myDashboardTab && tabId.Equals(tabToTabModelIdConversion[0],StringComparison.InvariantCultureIgnoreCase))
                        {
                            ((DeviceBrick)systemDevice).ExecuteAsynchronousDeviceService("DtmSutService", this, new object[] { "MyDashboardCounter" });
                            myDashboardTab = false;
                        }
                        else if (diagnosticsTab && tabId.Equals(tabToTabModelIdConversion[1],StringComparison.InvariantCultureIgnoreCase))
                        {
                            ((DeviceBrick)systemDevice).ExecuteAsynchronousDeviceService("DtmSutService", this, new object[] { "DiagnosticsCounter" });
                            diagnosticsTab = false;
                        }
                        else if (displayTab && tabId.Equals(tabToTabModelIdConversion[2],StringComparison.InvariantCultureIgnoreCase))
                        {
                            ((DeviceBrick)systemDevice).ExecuteAsynchronousDeviceService("DtmSutService", this, new object[] { "DisplayCounter" });
                            displayTab = false;
                        }
                        else if (ScopeTab && tabId.Equals(tabToTabModelIdConversion[3],StringComparison.InvariantCultureIgnoreCase))
                        {
                            ((DeviceBrick)systemDevice).ExecuteAsynchronousDeviceService("DtmSutService", this, new object[] { "ScopeTabCounter" });
                            ScopeTab = false;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Release the linked model and it's callbacks
        /// </summary>
        public override bool ReleasePresenter()
        {

            LinkIdentifyInterface(false);
            if (activeTab != null)
            {
                // A new delegate built from the same instance method compares equal, so this
                // removes the handler added in InitializePresenter.
                activeTab.ValueChanged -= new IAttributeValueChangedHandler(activeTab_ValueChanged);
            }
            return true;
        }
        #endregion

        #region fram comunication methods

        /// <summary>
        /// Notification method from DATA to HMI in response to a datas changed request
        /// </summary>
        /// <param name="objectId">The Object that has changed</param>
        /// <param name="newValue">The new value of the Object that has changed</param>
        public override void NotificationLinkedDataHasChanged(object objectId, object newValue)
        {
            // Non-string ids are ignored. The three linked ids are cached and sent as EventInfo;
            // any other id is forwarded as a linked-property notification carrying its raw value.
            string id = objectId as string;
            if (id != null)
            {
                if (id.Equals("DeviceBitmap"))
                {
                    // The linked value is a relative path, made absolute with
                    // GetFullAbsoluteBinPath before caching; newValue must be non-null because
                    // ToString is called on it.
                    deviceBitmap = kernel.GetFullAbsoluteBinPath(newValue.ToString()); ;
                    SendInfoToHMI(id, deviceBitmap);
                    return;
                }
                if (id.Equals("Product_Range_Bitmap"))
                {
                    productRangeBitmap = kernel.GetFullAbsoluteBinPath(newValue.ToString());
                    SendInfoToHMI(id, productRangeBitmap);
                    return;
                }
                if (id.Equals("Product_Range_Name"))
                {
                    productRangeName = newValue.ToString();
                    SendInfoToHMI(id, productRangeName);
                    return;
                }
                NotificationLinkedPropertyChanged propertyNotification = new NotificationLinkedPropertyChanged(panelId);
                propertyNotification.PropertyName = id;
                propertyNotification.PropertyValue = newValue;
                UiEventMessage[] notifications = new NotificationLinkedPropertyChanged[] { propertyNotification };
                NotifyHMIEventOccured(notifications);
            }
        }



        #endregion

        #region private methodes

        /// <summary>
        /// Register and Unregister Links
        /// </summary>
        private void LinkIdentifyInterface(bool linkState)
        {
            // NotificationLinkedDataHasChanged and TreatCurrentRequest switch on the ids
            // registered here, so renaming one means changing all three places. Without a Linker
            // nothing is registered and the cached values stay null.
            if (null != Linker)
            {
                if (linkState)
                {
                    Linker.RegisterLink("DeviceBitmap", kernel.DomainId + deviceBitmapAttributePath);
                    Linker.RegisterLink("Product_Range_Bitmap", kernel.DomainId + productRangeBitmapAttributePath);
                    Linker.RegisterLink("Product_Range_Name", kernel.DomainId + productRangeAttributePath);
                }
                else
                {
                    Linker.UnRegisterLink("DeviceBitmap");
                    Linker.UnRegisterLink("Product_Range_Bitmap");
                    Linker.UnRegisterLink("Product_Range_Name");
                }
            }
        }

        /// <summary>
        /// Wraps one EventInfo for this panel; it carries both link values and finished-service
        /// reports.
        /// </summary>
        private void SendInfoToHMI(string controlId, object newValue)
        {
            EventInfo infoNotification = new EventInfo(panelId);
            infoNotification.InfoId = controlId;
            infoNotification.Value = newValue;
            UiEventMessage[] notifications = new EventInfo[] { infoNotification };
            NotifyHMIEventOccured(notifications);
        }

        /// <summary>
        /// Handle request sent by business or HMI and respond to them
        /// </summary>
        /// <param name="request">The request of UI message</param>
        public override UiResponseMessage TreatCurrentRequest(UiRequestMessage request)
        {
            UiResponseMessage response = null;

            // Unknown GetInfo ids, and requests that are neither GetInfo nor PerformAction, return
            // null.
            if (request is GetInfoRqst)
            {
                GetInfoRqst getInfo = request as GetInfoRqst;
                GetInfoRsp infoResponse = new GetInfoRsp(panelId);

                switch (getInfo.InfoId)
                {
                    case "DeviceBitmap":
                        infoResponse.InfoId = getInfo.InfoId;
                        infoResponse.Value = deviceBitmap;
                        response = infoResponse;
                        break;
                    case "Product_Range_Bitmap":
                        infoResponse.InfoId = getInfo.InfoId;
                        infoResponse.Value = productRangeBitmap;
                        response = infoResponse;
                        break;
                    case "Product_Range_Name":
                        infoResponse.InfoId = getInfo.InfoId;
                        infoResponse.Value = productRangeName;
                        response = infoResponse;
                        break;
                    case "GetServiceType":
                        infoResponse.InfoId = getInfo.InfoId;
                        // The request's arguments must be an object array whose first element
                        // names the service.
                        infoResponse.Value = GetServiceType((object[])getInfo.arguments);
                        response = infoResponse;
                        break;
                }
            }
            else if (request is PerformActionRqst)
            {
                PerformActionRqst pAction = request as PerformActionRqst;
                // Null Arguments give a null response; otherwise an empty PerformActionRsp is
                // returned, even for an unknown action id.
                if (pAction.Arguments != null)
                {
                    response = new PerformActionRsp(panelId);

                    switch (pAction.ActionId)
                    {
                        case "ExecuteFunction":
                            // The function id is whatever the argument's ToString returns.
                            string functionId = pAction.Arguments.ToString();
                            functionsManager.ExecuteFunctionId(functionId, this);
                            break;
                        case "ExecuteService":
                            this.ExecuteService(pAction.Arguments);
                            break;
                    }
                }
            }
            return response;
        }

        private ServiceType GetServiceType(object[] arguments)
        {
            // Synchronous is checked first, so a service that exists both ways reports
            // SynchronousService. Null or empty arguments, a missing device or an unknown name
            // give AbsentService.
            ServiceType serviceType = ServiceType.AbsentService;

            if (arguments != null)
            {
                if (arguments.Length > 0)
                {
                    var serviceName = arguments[0].ToString();
                    if (systemDevice == null)
                    {
                        systemDevice = kernel.ElementsProvider.GetElement<DeviceBrick>(kernel.DomainId + "#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice") as SystemDeviceBrick;
                    }
                    if (systemDevice != null)
                    {
                        if (systemDevice.SynchronousServiceExists(serviceName))
                        {
                            serviceType = ServiceType.SynchronousService;
                        }
                        else if (systemDevice.AsynchronousServiceExists(serviceName))
                        {
                            serviceType = ServiceType.AsynchronousService;
                        }
                    }
                }
            }
            return serviceType;
        }
        /// <summary>
        /// Handles only synchronous services, and runs one only when InitSynchronousDeviceService
        /// returns true; asynchronous or unknown ids do nothing.
        /// </summary>
        private void ExecuteService(string serviceId)
        {
            if (systemDevice == null)
            {
                systemDevice = kernel.ElementsProvider.GetElement<DeviceBrick>(kernel.DomainId + "#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice") as SystemDeviceBrick;
            }
            if (systemDevice != null)
            {
                //Execute service
                if (systemDevice.SynchronousServiceExists(serviceId))
                {
                    //init and execute directly the service
                    if (systemDevice.InitSynchronousDeviceService(serviceId, null))
                    {
                        systemDevice.ExecuteSynchronousDeviceService(serviceId, null);
                    }
                }
            }
        }

        /// <summary>
        /// Accepts a service id string, run as a synchronous service, or a two-element array of id
        /// and bool. For an asynchronous service the bool selects start (true) or stop (false),
        /// while a synchronous service runs whatever the bool. Example: {"X", false} stops X when X
        /// is asynchronous. Any other shape is ignored.
        /// </summary>
        private void ExecuteService(object arguments)
        {
            string serviceId = string.Empty;
            if (arguments != null)
            {
                if (arguments is string)
                {
                    serviceId = arguments.ToString();
                    ExecuteService(serviceId);
                }
                else if (arguments is object[])
                {
                    object[] args = arguments as object[];
                    if ((args.Length == 2) && (args[1] is bool))
                    {
                        // The first element must be a string or null for this cast to succeed.
                        serviceId = (string)args[0];
                        bool value = (bool)args[1];
                        if (systemDevice == null)
                        {
                            systemDevice = kernel.ElementsProvider.GetElement<DeviceBrick>(kernel.DomainId + "#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice") as SystemDeviceBrick;
                        }
                        if (systemDevice != null)
                        {
                            if (systemDevice.AsynchronousServiceExists(serviceId))
                            {
                                //Execute service
                                if (value)
                                {
                                    // This presenter is passed as the launcher, so completion
                                    // comes back through
                                    // NotifyAsynchronousServiceExecutionFinished.
                                    systemDevice.ExecuteAsynchronousDeviceService(serviceId, this, null);
                                }
                                //Stop service
                                else
                                {
                                    systemDevice.StopAsynchronousDeviceService(serviceId);
                                }
                            }
                            //Init and execute service
                            else if (systemDevice.SynchronousServiceExists(serviceId))
                            {
                                ExecuteService(serviceId);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Private Fields
        /// <summary>
        /// True means the tab's first visit has not been counted yet; InitializePresenter sets the
        /// flags back to true when DtmSutService exists.
        /// </summary>
        private bool myDashboardTab = true;
        private bool diagnosticsTab = true;
        private bool displayTab = true;
        private bool ScopeTab = true;
        #endregion
    }
}
