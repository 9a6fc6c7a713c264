/*
 * Presents drive topology and identification data to an HMI panel and keeps parameter-model
 * attributes in step with it. InitializePresenter resolves the system device and two parameter
 * managers, subscribes to status and sync attributes, registers attribute links, seeds empty
 * identification values, picks a logo, and refreshes the multi-configuration icons, headers and
 * tooltips; ReleasePresenter undoes the links and the topology subscription. Linked attribute
 * changes come back through NotificationLinkedDataHasChanged and go to the HMI as EventInfo
 * messages. A device-name change is also packed into eight PAN registers of the drive parameter
 * model. HMI requests arrive through TreatCurrentRequest, which answers three info queries and
 * runs two actions.
 */
namespace FortisDtmKernelPresenters.InformationTopologyPanel
{
    /// <summary>
    /// Uses kernel, panelId, Linker and NotifyHMIEventOccured, which are not declared in this class
    /// and so come from FunctionalBusinessPresenter. InitializePresenter must complete before any
    /// member that dereferences systemDevice or the attributes it resolves.
    /// </summary>
    public class FortisInformationBusinessPresenter : GUILibraryInterfaces.UIPresenter.FunctionalBusinessPresenter
    {
        private const string LOCATE_HELP_DOCUMENT_PANEL = "HelpDocument";
        /// <summary>
        /// Resolved against the extra-data parameter manager in InitializePresenter. Its value,
        /// compared with the exact strings "YES" and "NO", decides whether registration status
        /// messages are sent.
        /// </summary>
        private const string SynchronizedAttributeParametersManagerPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";
        private const string SHOW_OPTION_BOARD_HELP = "ShowOptionBoardHelp";
        /// <summary>
        /// Cache behind the ParametersManagerBrick property. Null means the brick was not resolved
        /// yet or was cleared by systemDevice_TopologyApplied.
        /// </summary>
        ParametersManager.Architecture.ParametersManagerBrick parameterManagerBrick;
        /// <summary>
        /// Port of the system device's extra-data parameter model. It supplies the device name, DTM
        /// version, status, sync, button-state and logo attributes.
        /// </summary>
        ParametersManager.Architecture.IParametersManagerPort parametersManager;
        /// <summary>
        /// Read from the system device's parameter manager in InitializePresenter. IsAPMSupported,
        /// IsMCEDrive and the logo choice all compare its exact string value.
        /// </summary>
        ParametersManager.Valorizations.Attributes.IAttribute deviceFamily = null;
        private const string FIRMWARE_VERSION_LIST = "FIRMWARE_VERSION_LIST";
        private const string REFERENCES_LIST = "REFERENCES_LIST";
        /// <summary>
        /// Appended to kernel.DomainId, which is why it starts with '#' instead of a domain name.
        /// </summary>
        private const string SYSTEM_DEVICE_PATH = "#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice";
        private const string TOPOLOGY_PROVIDER_PATH = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|";
        private const string PATH_CURRENT_DRIVE_IDENTIFICATION = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#Drive_Current|PRM#Drive_Identification|";

        /// <summary>
        /// Runs when the device status attribute changes. The value passed in is not used:
        /// GetAPMRegistrationInfo reads the attribute again. The HMI is told only when sync reads
        /// exactly "YES" and the family is an APM one. Unlike SyncAttribute_ValueChanged, nothing
        /// is sent while sync is "NO".
        /// </summary>
        void DevStatAttributeValueChanged(object sender, ParametersManager.Valorizations.Attributes.IAttribute attribute)
        {
            if ((syncAttribute != null) && (syncAttribute.AsString().Equals("YES")))
            {
                CommonDtmShared.PanelBuilder.RegistrationStatusInfo registrationStatus = GetAPMRegistrationInfo();
                if (registrationStatus.ShowRegistraionStatus)
                {
                    SendInfoToHMI("SET_REGISTRATION_STATUS", registrationStatus);
                }
            }
        }

        /// <summary>
        /// Resolves the drive parameter model lazily by a domain-relative path. The
        /// null-conditional chain returns null without building the path when kernel or its
        /// ElementsProvider is null. A null result leaves the field null, so every access retries
        /// the lookup until it succeeds. Assigning null, as systemDevice_TopologyApplied does,
        /// forces a fresh lookup on the next read.
        /// </summary>
        ParametersManager.Architecture.ParametersManagerBrick ParametersManagerBrick
        {
            get
            {
                if (parameterManagerBrick == null)
                {
                    parameterManagerBrick = kernel?.ElementsProvider?.GetElement<ParametersManager.Architecture.ParametersManagerBrick>(kernel.DomainId + "#DEV#Drive#DeviceModule.CD.ParameterModel");
                }
                return parameterManagerBrick;
            }
            set
            {
                parameterManagerBrick = value;
            }
        }

        /// <summary>
        /// Returns null for a null request and for request types other than the two handled. It
        /// also returns null for an info query whose InfoId matches none of the three ids, or that
        /// arrives while systemDevice is null. The three InfoId checks are separate if statements,
        /// but the ids differ, so at most one of them sets rsp.
        /// </summary>
        public override KernelInterfaces.Techno.UiResponseMessage TreatCurrentRequest(KernelInterfaces.Techno.UiRequestMessage request)
        {
            KernelInterfaces.Techno.UiResponseMessage rsp = null;

            if (request != null)
            {
                if (request is UIMessagesLibrary.UISpecificMessages.GetInfoRqst)
                {
                    UIMessagesLibrary.UISpecificMessages.GetInfoRqst infoRqst = (UIMessagesLibrary.UISpecificMessages.GetInfoRqst)request;
                    if (systemDevice != null && "IsPS3FDT".Equals(infoRqst.InfoId))
                    {
                        rsp = new UIMessagesLibrary.UISpecificMessages.GetInfoRsp(panelId) { Value = systemDevice.IsPS3FDT() };
                    }
                    if (systemDevice != null && "SEPStatus".Equals(infoRqst.InfoId))
                    {
                        rsp = new UIMessagesLibrary.UISpecificMessages.GetInfoRsp(panelId) { Value = GetSepStatus() };
                    }
                    if (systemDevice != null && "IsAPM".Equals(infoRqst.InfoId))
                    {
                        rsp = new UIMessagesLibrary.UISpecificMessages.GetInfoRsp(panelId) { Value = IsAPMSupported() };
                    }
                }
                // Every PerformActionRqst gets a PerformActionRspExt back, even when ActionId is
                // unknown. Only the help action fills Result, so SetDTMVersion and unknown actions
                // return the response with Result as constructed.
                if (request is UIMessagesLibrary.UISpecificMessages.PerformActionRqst)
                {
                    UIMessagesLibrary.UISpecificMessages.PerformActionRqst perfActionRqst = (UIMessagesLibrary.UISpecificMessages.PerformActionRqst)request;
                    UIMessagesLibrary.UISpecificMessages.PerformActionRspExt perfActionRsp = new UIMessagesLibrary.UISpecificMessages.PerformActionRspExt(panelId);
                    switch (perfActionRqst.ActionId)
                    {
                        case SHOW_OPTION_BOARD_HELP:
                            perfActionRsp.Result = ShowOptionBoardHelp(perfActionRqst.Arguments);
                            break;
                        case "SetDTMVersion":
                            SetDTMVersion(perfActionRqst.Arguments);
                            break;
                    }
                    rsp = perfActionRsp;
                }
            }
            return rsp;
        }

        /// <summary>
        /// Writes the argument's ToString() text into the DTMVersion attribute of the extra-data
        /// model. Nothing is written when that attribute was not found or no argument was sent.
        /// </summary>
        void SetDTMVersion(object arguments)
        {
            if (dtmVersion != null && arguments != null)
            {
                dtmVersion.ChangeFrom(this, arguments.ToString());
            }
        }

        /// <summary>
        /// Builds the payload for SET_REGISTRATION_STATUS, starting as hidden and NotConfigured. It
        /// stays that way when the status or sync attribute is missing. Otherwise visibility
        /// follows IsAPMSupported, even when the status text is empty. Non-empty text goes through
        /// Enum.Parse, which is case-sensitive here, also accepts a numeric string, and throws
        /// ArgumentException for a name that is not a DeviceStatusDrive member. Example: family
        /// "APMStandard" with status "NotConfigured" gives a visible NotConfigured status.
        /// </summary>
        private CommonDtmShared.PanelBuilder.RegistrationStatusInfo GetAPMRegistrationInfo()
        {
            CommonDtmShared.PanelBuilder.RegistrationStatusInfo registrationStatus = new CommonDtmShared.PanelBuilder.RegistrationStatusInfo { DeviceStatus = CommonDtmShared.PanelBuilder.DeviceStatusDrive.NotConfigured, ShowRegistraionStatus = false };

            if (deviceStatusAttribute != null && syncAttribute != null)
            {
                registrationStatus.ShowRegistraionStatus = IsAPMSupported();
                // An empty status string keeps NotConfigured.
                if (!string.IsNullOrEmpty(deviceStatusAttribute.AsString()))
                {
                    registrationStatus.DeviceStatus = (CommonDtmShared.PanelBuilder.DeviceStatusDrive)System.Enum.Parse(typeof(CommonDtmShared.PanelBuilder.DeviceStatusDrive), deviceStatusAttribute.AsString());
                }
            }
            return registrationStatus;
        }

        /// <summary>
        /// True only when the family text equals "APMStandard" or "APMLowHarmonic", compared
        /// ordinally and case-sensitively. It is false while deviceFamily is null, including when
        /// the family attribute was not found.
        /// </summary>
        private bool IsAPMSupported()
        {
            bool IsAPMSupported = false;
            if (deviceFamily != null)
            {
                if (deviceFamily.AsString().Equals("APMStandard") || deviceFamily.AsString().Equals("APMLowHarmonic"))
                {
                    IsAPMSupported = true;
                }
            }
            return IsAPMSupported;
        }

        /// <summary>
        /// Answers the "SEPStatus" info query. A new SingleEntryPointInformation is built from the
        /// kernel on every call, so the answer reflects the state at query time. Without a kernel
        /// the answer is false.
        /// </summary>
        private bool GetSepStatus()
        {
            if (kernel != null)
            {
                CommonDtmShared.SingleEntryPointInformation sepInfo = new CommonDtmShared.SingleEntryPointInformation(kernel);
                return sepInfo.DisplaySingleEntryPointInformation();
            }
            return false;
        }

        /// <summary>
        /// Reacts to the sync attribute itself, using the attribute passed in. "YES" sends the
        /// computed status, but only for APM families. "NO" sends a hidden NotConfigured status
        /// whatever the family. Any other text, or a null attribute, sends nothing.
        /// </summary>
        void SyncAttribute_ValueChanged(object sender, ParametersManager.Valorizations.Attributes.IAttribute attribute)
        {
            if ((attribute != null) && (attribute.AsString().Equals("YES")))
            {
                CommonDtmShared.PanelBuilder.RegistrationStatusInfo registrationStatus = GetAPMRegistrationInfo();
                if (registrationStatus.ShowRegistraionStatus)
                {
                    SendInfoToHMI("SET_REGISTRATION_STATUS", registrationStatus);
                }
            }
            else if (attribute != null && attribute.AsString().Equals("NO"))
            {
                CommonDtmShared.PanelBuilder.RegistrationStatusInfo registrationStatus = new CommonDtmShared.PanelBuilder.RegistrationStatusInfo { ShowRegistraionStatus = false, DeviceStatus = CommonDtmShared.PanelBuilder.DeviceStatusDrive.NotConfigured };
                SendInfoToHMI("SET_REGISTRATION_STATUS", registrationStatus);
            }
        }
        /// <summary>
        /// Returns true whenever it completes; failures surface as exceptions. The steps run in a
        /// fixed order: resolve the device and managers, subscribe to status and sync, refresh
        /// sub-device status, register links, seed identification values, set button state and
        /// logo, refresh configuration icons, and finally subscribe to TopologyApplied.
        /// </summary>
        public override bool InitializePresenter(string id)
        {
            // An empty id is rejected with ArgumentNullException too, not only a null one. Both
            // checks throw before panelId or any other field is set.
            if (string.IsNullOrEmpty(id))
            {
                throw new System.ArgumentNullException("id", "Panel Id can't be null");
            }
            if (kernel == null)
            {
                throw new System.NullReferenceException("kernel can't be null");
            }
            // Stored before any attribute write below, because every EventInfo and response built
            // by this presenter is tagged with panelId.
            panelId = id;
            if (systemDevice == null)
            {
                // The system device is looked up only when it has not been set yet, so a derived
                // class or an earlier call can provide it beforehand. Later code dereferences it
                // directly, so this lookup must succeed.
                systemDevice = (RENLAVO.SysDev.Architecture.SystemDeviceBrick)kernel.ElementsProvider.GetElement<RENLAVO.SysDev.Architecture.DeviceBrick>(kernel.DomainId + SYSTEM_DEVICE_PATH);
            }
            // The drive parameter model may be absent. The property getter will still try the same
            // path lazily later.
            if (kernel.ElementsProvider.ContainsElement(kernel.DomainId + "#DEV#Drive#DeviceModule.CD.ParameterModel"))
            {
                // Goes through the property setter, so a brick cached earlier is replaced by a
                // fresh lookup.
                ParametersManagerBrick = kernel.ElementsProvider.GetElement<ParametersManager.Architecture.ParametersManagerBrick>(kernel.DomainId + "#DEV#Drive#DeviceModule.CD.ParameterModel");
            }
            // The extra-data model is fetched here with a domain-relative path, while
            // EXTRADATAPM_SYSTEM names it with a fixed prefix.
            string systemPDM = kernel.DomainId + "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
            parametersManager = kernel.ElementsProvider.GetElement<ParametersManager.Architecture.ParametersManagerBrick>(systemPDM).parameterManagerPort;

            if (parametersManager != null)
            {
                // deviceNameAttribute is later written by UpdateDeviceNameInEnvironmentModel,
                // which expects it to be set. dtmVersion is checked for null in SetDTMVersion.
                deviceNameAttribute = parametersManager.GetAttribute("MDL#Environment|CFG#ProjectInformation|ATB#DeviceName");
                dtmVersion = parametersManager.GetAttribute("MDL#Environment|CFG#ProjectInformation|ATB#DTMVersion");
                deviceStatusAttribute = parametersManager.GetAttribute(DeviceStatusPath);
                if (deviceStatusAttribute != null)
                {
                    // After this, every status change reaches DevStatAttributeValueChanged, which
                    // may push SET_REGISTRATION_STATUS.
                    deviceStatusAttribute.ValueChanged += DevStatAttributeValueChanged;
                }
                syncAttribute = parametersManager.GetAttribute(SynchronizedAttributeParametersManagerPath);
                if (syncAttribute != null)
                {
                    // Later changes to the sync value reach SyncAttribute_ValueChanged. The value
                    // it holds now is not acted on during initialization.
                    syncAttribute.ValueChanged += SyncAttribute_ValueChanged;
                }
            }
            // Only the first sub-device is used; the loop breaks after its first element. Its
            // parameter manager is expected to be a DTM parameter manager port, otherwise nothing
            // is updated.
            if (systemDevice.SubDevices.Count > 0)
            {
                CommonParametersManager.IDtmParametersManagerPort subDeviceParameterManagerPort = null;
                foreach (RENLAVO.SysDev.Architecture.IDeviceBrick SubDevice in systemDevice.SubDevices.Values)
                {
                    subDeviceParameterManagerPort = SubDevice.ParametersManager as CommonParametersManager.IDtmParametersManagerPort;
                    break;
                }
                if (subDeviceParameterManagerPort != null)
                {
                    // Continue-lock mode status is updated only when the system device is not PS3
                    // FDT, while the spare-part management status is updated in both cases.
                    if (!systemDevice.IsPS3FDT())
                    {
                        subDeviceParameterManagerPort.UpdateContinueLockModeStatus();
                    }
                    subDeviceParameterManagerPort.UpdateServiceSparepartManagementStatus();
                }
            }
            // Links must be registered before attribute writes that can fire link notifications,
            // so the HMI receives those changes.
            LinkInformationTopologyInterface(true);
            // The seeding below uses the system device's own parameter manager with paths relative
            // to it. The linked paths, by contrast, carry a domain and module prefix.
            if (systemDevice != null && systemDevice.ParametersManager != null)
            {
                ParametersManager.Valorizations.Attributes.IAttribute srcDriveReference = systemDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Reference");
                ParametersManager.Valorizations.Attributes.IAttribute destDisplayedReference = systemDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Displayed Reference");
                // The displayed reference is seeded from the drive reference only when it is still
                // empty, so a reference the user has already edited is kept.
                if ((srcDriveReference != null) && (destDisplayedReference != null) && string.IsNullOrEmpty(destDisplayedReference.AsString()))
                {
                    destDisplayedReference.ChangeFrom(this, srcDriveReference.AsString());
                }

                // deviceFamily is read after linking and before IsMCEDrive and the logo choice,
                // both of which depend on it. Until this line runs, IsAPMSupported returns false.
                deviceFamily = systemDevice.ParametersManager.GetAttribute(DRIVE_FAMILY_PATH);

                // Each identification value exists in three topologies, Current, New and Temp,
                // under the same parameter, and only Temp is read as a source. An empty Temp value
                // never clears Current or New, because the outer check needs Temp to be non-empty.
                ParametersManager.Valorizations.Attributes.IAttribute destVGP = systemDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_VGP");
                ParametersManager.Valorizations.Attributes.IAttribute newVGP = systemDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#System_New|CFG#Drive_New|PRM#Drive_Identification|ATB#Drive_VGP");
                ParametersManager.Valorizations.Attributes.IAttribute tempVGP = systemDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_VGP");

                // The VGP value from the Temp topology is copied into both Current and New only
                // when Temp has a value and at least one of the two targets is empty. Two values
                // that are already filled are never overwritten.
                if ((tempVGP != null) && (newVGP != null) && (destVGP != null) && (!string.IsNullOrEmpty(tempVGP.AsString())))
                {
                    // Example: Temp "V2", Current "" and New "V1" give Current "V2" and New "V2",
                    // so a filled New is replaced when Current is empty. With Current "V1" and New
                    // "V1", nothing changes.
                    if ((string.IsNullOrEmpty(destVGP.AsString())) || (string.IsNullOrEmpty(newVGP.AsString())))
                    {
                        // The two writes are issued one after the other. If either target was
                        // empty, both end up holding the Temp value.
                        destVGP.ChangeFrom(this, tempVGP.AsString(), true);
                        newVGP.ChangeFrom(this, tempVGP.AsString(), true);
                    }
                }

                ParametersManager.Valorizations.Attributes.IAttribute destPWVU = systemDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_PWVU");
                ParametersManager.Valorizations.Attributes.IAttribute newPWVU = systemDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#System_New|CFG#Drive_New|PRM#Drive_Identification|ATB#Drive_PWVU");
                ParametersManager.Valorizations.Attributes.IAttribute tempPWVU = systemDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_PWVU");

                // Same seeding rule as for VGP, applied to the PWVU identification value.
                if ((tempPWVU != null) && (newPWVU != null) && (destPWVU != null) && (!string.IsNullOrEmpty(tempPWVU.AsString())))
                {
                    if ((string.IsNullOrEmpty(destPWVU.AsString())) || (string.IsNullOrEmpty(newPWVU.AsString())))
                    {
                        destPWVU.ChangeFrom(this, tempPWVU.AsString(), true);
                        newPWVU.ChangeFrom(this, tempPWVU.AsString(), true);
                    }
                }
            }
            // When the extra-data port is missing, this whole block is skipped, so neither the
            // button state, the topology flag nor the logo is written.
            if (parametersManager != null)
            {
                ParametersManager.Valorizations.Attributes.IAttribute enableState = parametersManager.GetAttribute(enabledStateOfDeviceVisualizeButtonAttributePath);
                ParametersManager.Valorizations.Attributes.IAttribute visibleState = parametersManager.GetAttribute(visibleStateOfDeviceVisualizeButtonAttributePath);
                ParametersManager.Valorizations.Attributes.IAttribute isTopologyCreated = parametersManager.GetAttribute(_isTopologyCreated);

                // The visualize button is hidden and the topology is marked as created only when
                // all three state attributes exist. The enabled attribute is only checked here and
                // never changed.
                if ((enableState != null) && (visibleState != null) && (isTopologyCreated != null))
                {
                    // The value false goes to the attribute whose path ends in ATB#hidden.
                    // TopologyCreated is set to true on every initialization, not only the first
                    // one.
                    visibleState.ChangeFrom(this, false);
                    isTopologyCreated.ChangeFrom(this, true);
                }

                // IsMCEDrive is true for every family except "Standard", and also when the family
                // attribute is missing. Without a family attribute, though, no bitmap is written
                // below.
                if (IsMCEDrive())
                {
                    // The default logo is written whenever the family text matches none of the
                    // branches, replacing any earlier bitmap path. Example: "MultiDrive" selects
                    // DriveSystems.png, while an unlisted family keeps the default.
                    string logoImage = "Bitmaps\\ATV9xx\\FORTIS_1.png";
                    ParametersManager.Valorizations.Attributes.IAttribute bitmapPath = parametersManager.GetAttribute(BitmapPath);
                    if (bitmapPath != null && deviceFamily != null)
                    {
                        if (deviceFamily.AsString().Equals("MCECompact"))
                        {
                            logoImage = "Bitmaps\\ATV9xx\\CompactDriveSytems.png";
                        }
                        else if (deviceFamily.AsString().Equals("MCELHD") || deviceFamily.AsString().Equals("MultiDrive"))
                        {
                            logoImage = "Bitmaps\\ATV9xx\\DriveSystems.png";
                        }
                        else if (deviceFamily.AsString().Equals("FSP"))
                        {
                            logoImage = "Bitmaps\\ATV9xx\\FSP.png";
                        }
                        else if (deviceFamily.AsString().Equals("APMStandard"))
                        {
                            // APM families count as MCE drives under IsMCEDrive's rule, so they
                            // reach this chain and get their own logos.
                            logoImage = "Bitmaps\\ATV9xx\\stdAPM.png";
                        }
                        else if (deviceFamily.AsString().Equals("APMLowHarmonic"))
                        {
                            logoImage = "Bitmaps\\ATV9xx\\apmLh.png";
                        }

                        bitmapPath.ChangeFrom(this, logoImage);
                    }
                }
            }
            // Icons and column headers are refreshed once per initialization from the stored
            // multi-configuration state.
            UpdateTheConfImageIcons(systemDevice);
            // The handler is removed in ReleasePresenter, so each InitializePresenter must be
            // paired with exactly one ReleasePresenter to avoid duplicate subscriptions.
            systemDevice.TopologyApplied += systemDevice_TopologyApplied;
            // Every path through this method that does not throw ends here.
            return true;
        }

        /// <summary>
        /// Runs when systemDevice raises TopologyApplied. Clearing the cache makes the next
        /// ChangePANValue resolve the drive parameter model again instead of writing through a
        /// brick looked up before the change.
        /// </summary>
        void systemDevice_TopologyApplied()
        {
            ParametersManagerBrick = null;
        }

        /// <summary>
        /// Unregisters every link id that LinkInformationTopologyInterface(true) registered and
        /// removes the TopologyApplied handler. systemDevice is dereferenced here, so this must
        /// follow a successful InitializePresenter.
        /// </summary>
        public override bool ReleasePresenter()
        {
            LinkInformationTopologyInterface(false);
            systemDevice.TopologyApplied -= systemDevice_TopologyApplied;
            return true;
        }

        /// <summary>
        /// Maps HMI link ids to absolute attribute or property paths through Linker. The true
        /// branch registers the ids and the false branch unregisters the same ids. Any link added
        /// to one list must be added to the other under an identical id. Most ids are the
        /// constant's name written as a string literal, and NotificationLinkedDataHasChanged
        /// forwards that id to the HMI as the info id.
        /// </summary>
        private void LinkInformationTopologyInterface(bool linkState)
        {
            if (linkState)
            {
                // The two list links point at the PPT#SupportedValues property of the reference
                // and firmware-version attributes, not at their values.
                Linker.RegisterLink(REFERENCES_LIST, PROPERTY_DEVICE_REFERENCES_LIST);
                Linker.RegisterLink(FIRMWARE_VERSION_LIST, PROPERTY_FIRMWARE_VERSION_LIST);
                Linker.RegisterLink("SUPPLY_VOLTAGE_PATH", SUPPLY_VOLTAGE_PATH);
                Linker.RegisterLink("NOMINAL_POWER_PATH", NOMINAL_POWER_PATH);
                Linker.RegisterLink("NOMINAL_CURRENT_PATH", NOMINAL_CURRENT_PATH);
                // The HMI id "REFERENCE_PATH" is linked to the displayed reference attribute, not
                // to REFERENCE_PATH. InitializePresenter fills the displayed reference from the
                // drive reference when it is empty.
                Linker.RegisterLink("REFERENCE_PATH", DISPLAYED_REFERENCE_PATH);
                Linker.RegisterLink("FIRMWARE_VERSION_PATH", FIRMWARE_VERSION_PATH);
                Linker.RegisterLink("HWTYPE_PATH", HWTYPE_PATH);
                Linker.RegisterLink("PRODUCT_SERIALNUMBER_PATH", PRODUCT_SERIALNUMBER_PATH);
                Linker.RegisterLink("VENDORNAME_PATH", VENDORNAME_PATH);
                Linker.RegisterLink("FIELDBUS_PATH", FIELDBUS_PATH);
                Linker.RegisterLink("FIELDBUS_ADDRESS_PATH", FIELDBUS_ADDRESS_PATH);
                Linker.RegisterLink("EMBEDDED_COMM_FIELDBUS_PATH", EMBEDDED_COMM_FIELDBUS_PATH);
                Linker.RegisterLink("EMBEDDED_COMM_FIELDBUS_ADDRESS_PATH", EMBEDDED_COMM_FIELDBUS_ADDRESS_PATH);
                Linker.RegisterLink("OB1_FIELDBUS_PATH", OB1_FIELDBUS_PATH);
                Linker.RegisterLink("OB1_FIELDBUS_ADDRESS_PATH", OB1_FIELDBUS_ADDRESS_PATH);
                Linker.RegisterLink("OB2_FIELDBUS_PATH", OB2_FIELDBUS_PATH);
                Linker.RegisterLink("OB2_FIELDBUS_ADDRESS_PATH", OB2_FIELDBUS_ADDRESS_PATH);
                Linker.RegisterLink("OB3_FIELDBUS_PATH", OB3_FIELDBUS_PATH);
                Linker.RegisterLink("OB3_FIELDBUS_ADDRESS_PATH", OB3_FIELDBUS_ADDRESS_PATH);
                // Following their path constants, the CTRL, PWR and ETHERNET_CARD ids map to the
                // Internal Card 1, 2 and 6 info attributes of the drive identification.
                Linker.RegisterLink("CTRL_FIRMWARE_VERSION_SELECTED_ITEM_PATH", CTRL_FIRMWARE_VERSION_SELECTED_ITEM_PATH);
                Linker.RegisterLink("CTRL_SERIALNUMBER_SELECTED_ITEM_PATH", CTRL_SERIALNUMBER_SELECTED_ITEM_PATH);
                Linker.RegisterLink("CTRL_REFERENCE_SELECTED_ITEM_PATH", CTRL_REFERENCE_SELECTED_ITEM_PATH);
                Linker.RegisterLink("ETHERNET_CARD_FIRMWARE_VERSION_SELECTED_ITEM_PATH", ETHERNET_CARD_FIRMWARE_VERSION_SELECTED_ITEM_PATH);
                Linker.RegisterLink("ETHERNET_CARD_SERIALNUMBER_SELECTED_ITEM_PATH", ETHERNET_CARD_SERIALNUMBER_SELECTED_ITEM_PATH);
                Linker.RegisterLink("PWR_FIRMWARE_VERSION_SELECTED_ITEM_PATH", PWR_FIRMWARE_VERSION_SELECTED_ITEM_PATH);
                Linker.RegisterLink("PWR_SERIALNUMBER_SELECTED_ITEM_PATH", PWR_SERIALNUMBER_SELECTED_ITEM_PATH);
                Linker.RegisterLink("PWR_REFERENCE_SELECTED_ITEM_PATH", PWR_REFERENCE_SELECTED_ITEM_PATH);
                // For each option board, name, reference and vendor come from the board's own
                // OBn_Current configuration. Firmware version and serial number come from the
                // drive's "Option Board n Info" attributes.
                Linker.RegisterLink("OB1_NAME_SELECTED_ITEM_PATH", OB1_NAME_SELECTED_ITEM_PATH);
                Linker.RegisterLink("OB1_REFERENCE_SELECTED_ITEM_PATH", OB1_REFERENCE_SELECTED_ITEM_PATH);
                Linker.RegisterLink("OB1_FIRMWARE_VERSION_SELECTED_ITEM_PATH", OB1_FIRMWARE_VERSION_SELECTED_ITEM_PATH);
                Linker.RegisterLink("OB1_SERIALNUMBER_SELECTED_ITEM_PATH", OB1_SERIALNUMBER_SELECTED_ITEM_PATH);
                Linker.RegisterLink("OB1_VENDORNAME_SELECTED_ITEM_PATH", OB1_VENDORNAME_SELECTED_ITEM_PATH);
                Linker.RegisterLink("OB2_NAME_SELECTED_ITEM_PATH", OB2_NAME_SELECTED_ITEM_PATH);
                Linker.RegisterLink("OB2_REFERENCE_SELECTED_ITEM_PATH", OB2_REFERENCE_SELECTED_ITEM_PATH);
                Linker.RegisterLink("OB2_FIRMWARE_VERSION_SELECTED_ITEM_PATH", OB2_FIRMWARE_VERSION_SELECTED_ITEM_PATH);
                Linker.RegisterLink("OB2_SERIALNUMBER_SELECTED_ITEM_PATH", OB2_SERIALNUMBER_SELECTED_ITEM_PATH);
                Linker.RegisterLink("OB2_VENDORNAME_SELECTED_ITEM_PATH", OB2_VENDORNAME_SELECTED_ITEM_PATH);
                Linker.RegisterLink("OB3_NAME_SELECTED_ITEM_PATH", OB3_NAME_SELECTED_ITEM_PATH);
                Linker.RegisterLink("OB3_REFERENCE_SELECTED_ITEM_PATH", OB3_REFERENCE_SELECTED_ITEM_PATH);
                Linker.RegisterLink("OB3_FIRMWARE_VERSION_SELECTED_ITEM_PATH", OB3_FIRMWARE_VERSION_SELECTED_ITEM_PATH);
                Linker.RegisterLink("OB3_SERIALNUMBER_SELECTED_ITEM_PATH", OB3_SERIALNUMBER_SELECTED_ITEM_PATH);
                Linker.RegisterLink("OB3_VENDORNAME_SELECTED_ITEM_PATH", OB3_VENDORNAME_SELECTED_ITEM_PATH);
                // DEVICE_NAME_PATH is the only link whose change triggers extra work: the PAN
                // update in NotificationLinkedDataHasChanged.
                Linker.RegisterLink("DEVICE_NAME_PATH", DEVICE_NAME_PATH);
                Linker.RegisterLink("DEVICE_TAG_PATH", DEVICE_TAG_PATH);
            }
            else
            {
                // Unregistration goes by id only, in the same order as registration.
                Linker.UnRegisterLink(REFERENCES_LIST);
                Linker.UnRegisterLink(FIRMWARE_VERSION_LIST);
                Linker.UnRegisterLink("SUPPLY_VOLTAGE_PATH");
                Linker.UnRegisterLink("NOMINAL_POWER_PATH");
                Linker.UnRegisterLink("NOMINAL_CURRENT_PATH");
                Linker.UnRegisterLink("REFERENCE_PATH");
                Linker.UnRegisterLink("FIRMWARE_VERSION_PATH");
                Linker.UnRegisterLink("HWTYPE_PATH");
                Linker.UnRegisterLink("PRODUCT_SERIALNUMBER_PATH");
                Linker.UnRegisterLink("VENDORNAME_PATH");
                Linker.UnRegisterLink("FIELDBUS_PATH");
                Linker.UnRegisterLink("FIELDBUS_ADDRESS_PATH");
                Linker.UnRegisterLink("EMBEDDED_COMM_FIELDBUS_PATH");
                Linker.UnRegisterLink("EMBEDDED_COMM_FIELDBUS_ADDRESS_PATH");
                Linker.UnRegisterLink("OB1_FIELDBUS_PATH");
                Linker.UnRegisterLink("OB1_FIELDBUS_ADDRESS_PATH");
                Linker.UnRegisterLink("OB2_FIELDBUS_PATH");
                Linker.UnRegisterLink("OB2_FIELDBUS_ADDRESS_PATH");
                Linker.UnRegisterLink("OB3_FIELDBUS_PATH");
                Linker.UnRegisterLink("OB3_FIELDBUS_ADDRESS_PATH");
                Linker.UnRegisterLink("CTRL_FIRMWARE_VERSION_SELECTED_ITEM_PATH");
                Linker.UnRegisterLink("CTRL_SERIALNUMBER_SELECTED_ITEM_PATH");
                Linker.UnRegisterLink("CTRL_REFERENCE_SELECTED_ITEM_PATH");
                Linker.UnRegisterLink("ETHERNET_CARD_FIRMWARE_VERSION_SELECTED_ITEM_PATH");
                Linker.UnRegisterLink("ETHERNET_CARD_SERIALNUMBER_SELECTED_ITEM_PATH");
                Linker.UnRegisterLink("PWR_FIRMWARE_VERSION_SELECTED_ITEM_PATH");
                Linker.UnRegisterLink("PWR_SERIALNUMBER_SELECTED_ITEM_PATH");
                Linker.UnRegisterLink("PWR_REFERENCE_SELECTED_ITEM_PATH");
                Linker.UnRegisterLink("OB1_NAME_SELECTED_ITEM_PATH");
                Linker.UnRegisterLink("OB1_REFERENCE_SELECTED_ITEM_PATH");
                Linker.UnRegisterLink("OB1_FIRMWARE_VERSION_SELECTED_ITEM_PATH");
                Linker.UnRegisterLink("OB1_SERIALNUMBER_SELECTED_ITEM_PATH");
                Linker.UnRegisterLink("OB1_VENDORNAME_SELECTED_ITEM_PATH");
                Linker.UnRegisterLink("OB2_NAME_SELECTED_ITEM_PATH");
                Linker.UnRegisterLink("OB2_REFERENCE_SELECTED_ITEM_PATH");
                Linker.UnRegisterLink("OB2_FIRMWARE_VERSION_SELECTED_ITEM_PATH");
                Linker.UnRegisterLink("OB2_SERIALNUMBER_SELECTED_ITEM_PATH");
                Linker.UnRegisterLink("OB2_VENDORNAME_SELECTED_ITEM_PATH");
                Linker.UnRegisterLink("OB3_NAME_SELECTED_ITEM_PATH");
                Linker.UnRegisterLink("OB3_REFERENCE_SELECTED_ITEM_PATH");
                Linker.UnRegisterLink("OB3_FIRMWARE_VERSION_SELECTED_ITEM_PATH");
                Linker.UnRegisterLink("OB3_SERIALNUMBER_SELECTED_ITEM_PATH");
                Linker.UnRegisterLink("OB3_VENDORNAME_SELECTED_ITEM_PATH");
                Linker.UnRegisterLink("DEVICE_NAME_PATH");
                Linker.UnRegisterLink("DEVICE_TAG_PATH");
            }
        }

        /// <summary>
        /// Called with objectId set to a link id registered above. Ids that are not strings are
        /// ignored entirely. Every string id is first sent to the HMI under its own name, which is
        /// why the two list cases behave like the default.
        /// </summary>
        public override void NotificationLinkedDataHasChanged(object objectId, object newValue)
        {
            string infoId = objectId as string;
            if (infoId != null)
            {
                switch (infoId)
                {
                    case REFERENCES_LIST:
                        SendInfoToHMI(REFERENCES_LIST, newValue);
                        break;
                    case FIRMWARE_VERSION_LIST:
                        SendInfoToHMI(FIRMWARE_VERSION_LIST, newValue);
                        break;
                    default:
                        // Every linked identifier not handled above is forwarded unchanged, using
                        // its link name as the HMI info id. This means the HMI must use the same
                        // names that are registered in LinkInformationTopologyInterface.
                        SendInfoToHMI(infoId, newValue);
                        break;
                }
            }

            // The device name is handled after the HMI has already received the new value. The
            // (string) cast throws InvalidCastException for a value of another type. A null value
            // reaches UpdatePANParameters, and the ASCII encoding there needs a non-null string.
            if (infoId != null && infoId.Equals("DEVICE_NAME_PATH"))
            {
                // deviceName holds the value as received, before truncation or '?' replacement.
                // The model attribute receives the rebuilt form instead.
                deviceName = (string)newValue;
                UpdatePANParameters(deviceName);
            }
        }

        /// <summary>
        /// Wraps one value in a single EventInfo tagged with panelId and raises it as a one-element
        /// event array. The value object is passed on unchanged.
        /// </summary>
        private void SendInfoToHMI(string objectId, object newValue)
        {
            UIMessagesLibrary.UISpecificMessages.EventInfo eventInfo = new UIMessagesLibrary.UISpecificMessages.EventInfo(panelId) { InfoId = objectId, Value = newValue };
            KernelInterfaces.Techno.UiEventMessage[] uiEvents = { eventInfo };
            NotifyHMIEventOccured(uiEvents);
        }

        /// <summary>
        /// Starts as true, and only the exact family text "Standard" turns it false.
        /// </summary>
        private bool IsMCEDrive()
        {
            bool isMCEDrive = true;

            if (deviceFamily != null && deviceFamily.AsString().Equals("Standard"))
            {
                isMCEDrive = false;
            }

            return isMCEDrive;
        }
        #region PAN setting
        enum ModalResult
        {
            mrCancel,
            mrOk,
            mrNone,
            mrError
        }
        /// <summary>
        /// ChangePANValue combines this with the register index and VALUE_PATH. For index 3, the
        /// attribute path ends in "PRM#PAN3|ATB#Value".
        /// </summary>
        string DHCP_DEVICE_NAME_PATH = "PRM#PAN";
        string VALUE_PATH = "|ATB#Value";
        /// <summary>
        /// Packs the device name into eight 16-bit registers, two ASCII characters each, and writes
        /// every register to the drive model. It then writes the name decoded back from the
        /// registers into the extra-data model. The name must not be null.
        /// </summary>
        void UpdatePANParameters(string deviceName)
        {
            // A 16-byte buffer holds exactly eight registers, so anything past 16 characters could
            // not be stored and is dropped before encoding.
            if (!string.IsNullOrEmpty(deviceName) && deviceName.Length > 16)
            {
                deviceName = deviceName.Substring(0, 16);
            }
            // A fresh zeroed buffer is used on each call, so no bytes from an earlier, longer name
            // carry over.
            byte[] byteArray = new byte[16];
            // ASCII encoding turns every character outside the 7-bit range into '?', so such
            // characters are stored as '?' in the registers.
            byte[] tempArray = System.Text.Encoding.ASCII.GetBytes(deviceName);
            ushort[] uintArray = new ushort[8];
            // Bytes not covered by the name stay zero, so unused registers are written as 0 rather
            // than keeping their previous contents.
            tempArray.CopyTo(byteArray, 0);
            // startindex walks the 16-byte buffer across both loops, so after register i it points
            // at byte 2*(i+1).
            int startindex = 0;
            for (int i = 0; i < 8; i++)
            {
                byte[] tempbytearray = new byte[2];
                // The two bytes of each pair are stored in reverse order before conversion. With
                // the little-endian BitConverter of .NET Framework, the first character ends up in
                // the high byte. Example: "AB" gives 0x41 in the high byte and 0x42 in the low
                // byte, so the value is 0x4142 = 16706.
                for (int j = 1; j >= 0; j--)
                {
                    tempbytearray[j] = byteArray[startindex];
                    startindex++;
                }
                ushort sh = System.BitConverter.ToUInt16(tempbytearray, 0);
                // Each register is written as soon as it is computed, so all eight PAN parameters
                // are written even when the name is short. For "AB", PAN0 = 16706 and PAN1 to PAN7
                // = 0.
                ChangePANValue(sh, i);
                // uintArray collects the same values for the round trip through GetUintToString
                // below.
                uintArray[i] = sh;
            }
            // The name stored in the model is rebuilt from the register values rather than taken
            // from the input. It therefore reflects the truncation and the '?' replacement.
            UpdateDeviceNameInEnvironmentModel(GetUintToString(uintArray));
        }

        /// <summary>
        /// Written with autoCommit. It relies on deviceNameAttribute having been resolved by
        /// InitializePresenter.
        /// </summary>
        void UpdateDeviceNameInEnvironmentModel(string deviceName)
        {
            deviceNameAttribute.ChangeFrom(this, deviceName, autoCommit: true);
        }

        /// <summary>
        /// Writes one register as a decimal string through ChangeFromString; for example, 16706 is
        /// written as "16706". When the drive model or the attribute is missing, that register is
        /// skipped without error and the other registers are still attempted.
        /// </summary>
        void ChangePANValue(ushort panId, int paramIndex)
        {
            if (ParametersManagerBrick != null)
            {
                ParametersManager.Valorizations.Attributes.IAttribute panIdAttribute = ParametersManagerBrick.GetElement("MDL#DeviceParameters|CFG#RAM|" + DHCP_DEVICE_NAME_PATH + paramIndex + VALUE_PATH) as ParametersManager.Valorizations.Attributes.IAttribute;
                if (panIdAttribute != null)
                {
                    panIdAttribute.ChangeFromString(this, panId.ToString(), true);
                }
            }
        }

        /// <summary>
        /// Decodes the registers back to text by taking each register's high byte, then its low
        /// byte. Every zero byte is dropped wherever it appears, not only at the end. Example:
        /// [16706, 0x0043, 0, ...] yields "ABC".
        /// </summary>
        string GetUintToString(ushort[] nameArray)
        {
            System.Collections.Generic.List<byte> bytes = new System.Collections.Generic.List<byte>();
            for (int i = 0; i < nameArray.Length; i++)
            {
                // The cast to short keeps all 16 bits, so registers above 0x7FFF come out with the
                // same bytes.
                byte[] tempArray = System.BitConverter.GetBytes((short)nameArray[i]);
                // BitConverter puts the low byte first on little-endian systems. Reversing puts
                // the high byte at index 0, which matches the packing order in
                // UpdatePANParameters.
                System.Array.Reverse(tempArray);
                if (tempArray != null)
                {
                    if (tempArray[0] != 0)//MSB
                    {
                        bytes.Add(tempArray[0]);
                    }
                    if (tempArray[1] != 0)
                    {
                        bytes.Add(tempArray[1]);//LSB
                    }
                }
            }
            // ASCII decoding maps any byte above 0x7F to '?', so such a byte also comes back as
            // '?'.
            string asciiString = System.Text.Encoding.ASCII.GetString(bytes.ToArray());

            return asciiString;
        }
        #endregion

        /// <summary>
        /// Protected, so a derived class can supply it; InitializePresenter looks it up only when
        /// it is null. After initialization, many members dereference it without a check.
        /// </summary>
        protected RENLAVO.SysDev.Architecture.SystemDeviceBrick systemDevice;
        /// <summary>
        /// Relative to the extra-data model. ChangeGridColumnHeaderName writes the configuration
        /// name here.
        /// </summary>
        private const string ProjectName = "MDL#Environment|CFG#ConfigurationCompare|PRM#MultiConfigDtmGridColumnHeader|ATB#ProjectName";
        /// <summary>
        /// Absolute id of the extra-data model, used by ChangeGridColumnHeaderName.
        /// InitializePresenter builds the same model's id from kernel.DomainId instead.
        /// </summary>
        private const string EXTRADATAPM_SYSTEM = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
        private const string COLUMN_NAME_CURRENT_VALUE = "CurrentValue";
        /// <summary>
        /// Functional property name sent to each grid panel id below, together with a pair of
        /// column name and configuration name.
        /// </summary>
        private const string _SET_COLUMN_HEADER = "SetColumnHeader";
        private const string DEVICE_GRID_PANEL_ID = "PS3GridPanel";
        private const string DEVICE_MENU_GRID_PANEL_ID = "PS3MenuGridPanel";
        private const string DEVICE_MODIFIED_PANEL_ID = "PS3ModifiedPanel";
        private const string DEVICE_MCE_GRID_PANEL_ID = "PS3MCEGridPanel";
        private const string DEVICE_MCE_MENU_GRID_PANEL_ID = "PS3MCEMenuGridPanel";
        private const string CANOPEN_OPTION_CARD_GRID_PANEL_ID = "CANOpenGridPanel";
        private const string DEVICENET_OPTION_CARD_MENU_PANEL_ID = "DeviceNetMenuPanel";
        private const string POWERLINK_OPTION_CARD_MENU_PANEL_ID = "PowerlinkMenuPanel";
        private const string PROFIBUSDPV_OPTION_CARD_MENU_PANEL_ID = "ProfibusDPV1MenuPanel";
        private const string ETHERCAT_OPTION_CARD_MENU_PANEL_ID = "EtherCATMenuPanel";
        private const string DIGITAL_ENCODER_OPTION_CARD_PANEL_ID = "DigitalEncoderPanel";
        private const string HTL_DIGITAL_ENCODER_OPTION_CARD_PANEL_ID = "HTLDigitalEncoderPanel";
        private const string CTRL_REFERENCE_SELECTED_ITEM_PATH = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Internal Card 1 Info.Reference";
        private const string CTRL_FIRMWARE_VERSION_SELECTED_ITEM_PATH = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Internal Card 1 Info.Version";
        private const string CTRL_SERIALNUMBER_SELECTED_ITEM_PATH = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Internal Card 1 Info.SerialNumber";
        private const string ETHERNET_CARD_FIRMWARE_VERSION_SELECTED_ITEM_PATH = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Internal Card 6 Info.Version";
        private const string ETHERNET_CARD_SERIALNUMBER_SELECTED_ITEM_PATH = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Internal Card 6 Info.SerialNumber";
        private const string PWR_REFERENCE_SELECTED_ITEM_PATH = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Internal Card 2 Info.Reference";
        private const string PWR_FIRMWARE_VERSION_SELECTED_ITEM_PATH = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Internal Card 2 Info.Version";
        private const string PWR_SERIALNUMBER_SELECTED_ITEM_PATH = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Internal Card 2 Info.SerialNumber";
        private const string ATTR_OB1_BASE = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#OB1_Current|PRM#OB1_Identification|ATB#OB1_";
        private const string OB1_NAME_SELECTED_ITEM_PATH = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#OB1_Current|PRM#OB1_Identification|ATB#OB1_Name";
        private const string OB1_REFERENCE_SELECTED_ITEM_PATH = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#OB1_Current|PRM#OB1_Identification|ATB#OB1_Reference";
        private const string OB1_FIRMWARE_VERSION_SELECTED_ITEM_PATH = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Option Board 1 Info.Version";
        private const string OB1_SERIALNUMBER_SELECTED_ITEM_PATH = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Option Board 1 Info.SerialNumber";
        private const string OB1_VENDORNAME_SELECTED_ITEM_PATH = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#OB1_Current|PRM#OB1_Identification|ATB#OB1_VendorName";
        private const string ATTR_OB2_BASE = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#OB2_Current|PRM#OB2_Identification|ATB#OB2_";
        private const string OB2_NAME_SELECTED_ITEM_PATH = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#OB2_Current|PRM#OB2_Identification|ATB#OB2_Name";
        private const string OB2_REFERENCE_SELECTED_ITEM_PATH = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#OB2_Current|PRM#OB2_Identification|ATB#OB2_Reference";
        private const string OB2_FIRMWARE_VERSION_SELECTED_ITEM_PATH = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Option Board 2 Info.Version";
        private const string OB2_SERIALNUMBER_SELECTED_ITEM_PATH = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Option Board 2 Info.SerialNumber";
        private const string OB2_VENDORNAME_SELECTED_ITEM_PATH = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#OB2_Current|PRM#OB2_Identification|ATB#OB2_VendorName";
        private const string ATTR_OB3_BASE = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#OB3_Current|PRM#OB3_Identification|ATB#OB3_";
        private const string OB3_NAME_SELECTED_ITEM_PATH = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#OB3_Current|PRM#OB3_Identification|ATB#OB3_Name";
        private const string OB3_REFERENCE_SELECTED_ITEM_PATH = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#OB3_Current|PRM#OB3_Identification|ATB#OB3_Reference";
        private const string OB3_FIRMWARE_VERSION_SELECTED_ITEM_PATH = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Option Board 3 Info.Version";
        private const string OB3_SERIALNUMBER_SELECTED_ITEM_PATH = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Option Board 3 Info.SerialNumber";
        private const string OB3_VENDORNAME_SELECTED_ITEM_PATH = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#OB3_Current|PRM#OB3_Identification|ATB#OB3_VendorName";
        private const string PROPERTY_DEVICE_REFERENCES_LIST = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Reference|PPT#SupportedValues";
        private const string PROPERTY_FIRMWARE_VERSION_LIST = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Firmware Version|PPT#SupportedValues";
        /// <summary>
        /// Both button-state paths share the DataVisualization parameter: this one ends in
        /// ATB#enabled, the other in ATB#hidden.
        /// </summary>
        private const string enabledStateOfDeviceVisualizeButtonAttributePath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#DataVisualization|ATB#enabled";
        /// <summary>
        /// Receives a logo image path only when the drive counts as MCE and the family attribute
        /// exists.
        /// </summary>
        private const string BitmapPath = "MDL#LocalizableDatas|CFG#DeviceView.TabsPanel.TopologyPanel|ATB#topologyTabPage.DeviceLogo.bitmapPath";
        private const string visibleStateOfDeviceVisualizeButtonAttributePath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#DataVisualization|ATB#hidden";
        private const string SUPPLY_VOLTAGE_PATH = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Supply Voltage";
        private const string NOMINAL_POWER_PATH = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Nominal Power";
        private const string NOMINAL_CURRENT_PATH = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Nominal Current";
        private const string REFERENCE_PATH = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Reference";
        private const string FIRMWARE_VERSION_PATH = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Firmware Version";
        private const string HWTYPE_PATH = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_HardwareType";
        private const string PRODUCT_SERIALNUMBER_PATH = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Product serial number";
        private const string VENDORNAME_PATH = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_VendorName";
        private const string FIELDBUS_PATH = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Fieldbus";
        private const string FIELDBUS_ADDRESS_PATH = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_FieldbusAddress";
        private const string DISPLAYED_REFERENCE_PATH = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Displayed Reference";
        private const string EMBEDDED_COMM_FIELDBUS_PATH = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Embedded Card Fieldbus";
        private const string EMBEDDED_COMM_FIELDBUS_ADDRESS_PATH = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Embedded Card Fieldbus Address";
        /// <summary>
        /// Relative to the system device's own parameter manager, not to the extra-data model.
        /// </summary>
        private const string DRIVE_FAMILY_PATH = "MDL#Topology|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Family";
        private const string OB1_FIELDBUS_PATH = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Option Board 1 Fieldbus";
        private const string OB1_FIELDBUS_ADDRESS_PATH = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Option Board 1 Fieldbus Address";
        private const string OB2_FIELDBUS_PATH = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Option Board 2 Fieldbus";
        private const string OB2_FIELDBUS_ADDRESS_PATH = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Option Board 2 Fieldbus Address";
        private const string OB3_FIELDBUS_PATH = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Option Board 3 Fieldbus";
        private const string OB3_FIELDBUS_ADDRESS_PATH = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Option Board 3 Fieldbus Address";
        /// <summary>
        /// Set to true during every InitializePresenter, as long as all three state attributes
        /// exist.
        /// </summary>
        private const string _isTopologyCreated = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#TopologyCreated";
        /// <summary>
        /// Both device-name paths address the extra-data model. Changes arriving through the name
        /// link drive the PAN registers.
        /// </summary>
        private const string DEVICE_NAME_PATH = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel|MDL#Environment|CFG#ProjectInformation|ATB#DeviceName";
        private const string DEVICE_TAG_PATH = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel|MDL#Environment|CFG#ProjectInformation|ATB#DtmTag";
        private ParametersManager.Valorizations.Attributes.IAttribute deviceNameAttribute;

        string deviceName;
        ParametersManager.Valorizations.Attributes.IAttribute dtmVersion;

        ParametersManager.Valorizations.Attributes.IAttribute deviceStatusAttribute;
        /// <summary>
        /// Read from the extra-data model. Its text must be empty or a DeviceStatusDrive member
        /// name for GetAPMRegistrationInfo to parse it.
        /// </summary>
        const string DeviceStatusPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#DeviceStatusPanelBuilder";
        /// <summary>
        /// Public and set by InitializePresenter. Its exact text "YES" or "NO" controls
        /// registration-status messages in both change handlers.
        /// </summary>
        public ParametersManager.Valorizations.Attributes.IAttribute syncAttribute;

        /// <summary>
        /// Opens the help-document dialog through the function manager brick, passing the request
        /// arguments as the single dialog argument. The first entry of the dialog result is
        /// returned when it is an object[]. Otherwise null is returned, as it is when the brick or
        /// the result is missing or empty, and that value becomes the action's Result.
        /// </summary>
        private object[] ShowOptionBoardHelp(object arguments)
        {
            DD.FM.Architecture.FunctionsManagerBrick functionsManagerBrick = kernel.ElementsProvider.GetElement<DD.FM.Architecture.FunctionsManagerBrick>("FORTIS#FunctionModule#FunctionModule.DD.UserFunctions");
            if (functionsManagerBrick != null)
            {
                var modalResult = functionsManagerBrick.DisplayComplexDialogBox(LOCATE_HELP_DOCUMENT_PANEL, new[] { arguments });
                if ((modalResult != null) && (modalResult.Length >= 1))
                {
                    return modalResult[0] as object[];
                }
            }
            return null;
        }

        /// <summary>
        /// Public, and also called by UpdateTheConfImageIcons with "CurrentValue" and the active
        /// configuration's name. Sends the same pair to twelve grid and option-card panels through
        /// the system device's GUI manager. It then writes confName, not the column name, into the
        /// project-name attribute.
        /// </summary>
        public void ChangeGridColumnHeaderName(string columnHeaderName, string confName)
        {
            if (systemDevice != null)
            {
                systemDevice.guiManager.SetFunctionalProperty(DEVICE_GRID_PANEL_ID, _SET_COLUMN_HEADER, new string[] { columnHeaderName, confName });
                systemDevice.guiManager.SetFunctionalProperty(DEVICE_MENU_GRID_PANEL_ID, _SET_COLUMN_HEADER, new string[] { columnHeaderName, confName });
                systemDevice.guiManager.SetFunctionalProperty(DEVICE_MODIFIED_PANEL_ID, _SET_COLUMN_HEADER, new string[] { columnHeaderName, confName });
                systemDevice.guiManager.SetFunctionalProperty(DEVICE_MCE_GRID_PANEL_ID, _SET_COLUMN_HEADER, new string[] { columnHeaderName, confName });
                systemDevice.guiManager.SetFunctionalProperty(DEVICE_MCE_MENU_GRID_PANEL_ID, _SET_COLUMN_HEADER, new string[] { columnHeaderName, confName });
                systemDevice.guiManager.SetFunctionalProperty(CANOPEN_OPTION_CARD_GRID_PANEL_ID, _SET_COLUMN_HEADER, new string[] { columnHeaderName, confName });
                systemDevice.guiManager.SetFunctionalProperty(DEVICENET_OPTION_CARD_MENU_PANEL_ID, _SET_COLUMN_HEADER, new string[] { columnHeaderName, confName });
                systemDevice.guiManager.SetFunctionalProperty(POWERLINK_OPTION_CARD_MENU_PANEL_ID, _SET_COLUMN_HEADER, new string[] { columnHeaderName, confName });
                systemDevice.guiManager.SetFunctionalProperty(PROFIBUSDPV_OPTION_CARD_MENU_PANEL_ID, _SET_COLUMN_HEADER, new string[] { columnHeaderName, confName });
                systemDevice.guiManager.SetFunctionalProperty(ETHERCAT_OPTION_CARD_MENU_PANEL_ID, _SET_COLUMN_HEADER, new string[] { columnHeaderName, confName });
                systemDevice.guiManager.SetFunctionalProperty(DIGITAL_ENCODER_OPTION_CARD_PANEL_ID, _SET_COLUMN_HEADER, new string[] { columnHeaderName, confName });
                systemDevice.guiManager.SetFunctionalProperty(HTL_DIGITAL_ENCODER_OPTION_CARD_PANEL_ID, _SET_COLUMN_HEADER, new string[] { columnHeaderName, confName });
            }
            // This runs even when the system device is null, so the project name is still updated.
            ParametersManager.Architecture.ParametersManagerBrick paraManagerBrick = kernel.ElementsProvider.GetElement<ParametersManager.Architecture.ParametersManagerBrick>(EXTRADATAPM_SYSTEM);
            if (paraManagerBrick != null)
            {
                // The explicit cast lets a null element through to the check below.
                ParametersManager.Valorizations.Attributes.IAttribute projectNameAttribute = (ParametersManager.Valorizations.Attributes.IAttribute)paraManagerBrick.GetElement(ProjectName);
                if (projectNameAttribute != null)
                {
                    projectNameAttribute.ChangeFrom(this, confName, autoCommit: true);
                }
            }
        }

        /// <summary>
        /// Reads the multi-configuration state of the first sub-device and reflects it in the
        /// function module: the active configuration's icon, the current-value column header, which
        /// switching functions are enabled, and the tooltip labels. Nothing happens when there are
        /// no sub-devices or the function-module brick is not found. The parameter has the same
        /// name as the field and hides it inside this method.
        /// </summary>
        private void UpdateTheConfImageIcons(RENLAVO.SysDev.Architecture.SystemDeviceBrick systemDevice)
        {
            RENLAVO.SysDev.Architecture.DeviceBrick deviceBrick = null;
            foreach (RENLAVO.SysDev.Architecture.IDeviceBrick subDeviceBrick in systemDevice.SubDevices.Values)
            {
                // The direct cast throws InvalidCastException if the first sub-device is not a
                // DeviceBrick.
                deviceBrick = (RENLAVO.SysDev.Architecture.DeviceBrick)subDeviceBrick;
                break;
            }
            if (deviceBrick != null)
            {
                // The as cast gives null when the parameter has another type, and a null here
                // selects the defaults below.
                CommonParameterTemplates.DeviceConfigStateParameters deviceConfigStateParameters = deviceBrick.ParametersManager.GetModel("DeviceParameters").GetConfiguration("DeviceConfigStateManagement").GetParameter("DeviceConfigStatePrm") as CommonParameterTemplates.DeviceConfigStateParameters;
                // These defaults apply when the configuration state parameter is missing: a single
                // configuration with Conf0 active and the default names.
                string multiConfState = "1";
                string activeConfNb = "1";
                string conf0Name = "Conf0";
                string conf1Name = "Conf1";
                string conf2Name = "Conf2";
                string conf3Name = "Conf3";
                if (deviceConfigStateParameters != null)
                {
                    // Both counts become strings so they can be compared with the string literals
                    // in the switch and in the multiConfState test.
                    multiConfState = deviceConfigStateParameters.MultiConfState.ToString();
                    activeConfNb = deviceConfigStateParameters.ActiveConfNb.ToString();
                    conf0Name = deviceConfigStateParameters.GetAttributeValue("Conf0Name");
                    // Empty configuration names fall back to "Conf0" to "Conf3", so headers and
                    // tooltips are never blank.
                    if (string.IsNullOrEmpty(conf0Name))
                    {
                        conf0Name = "Conf0";
                    }
                    conf1Name = deviceConfigStateParameters.GetAttributeValue("Conf1Name");
                    if (string.IsNullOrEmpty(conf1Name))
                    {
                        conf1Name = "Conf1";
                    }
                    conf2Name = deviceConfigStateParameters.GetAttributeValue("Conf2Name");
                    if (string.IsNullOrEmpty(conf2Name))
                    {
                        conf2Name = "Conf2";
                    }
                    conf3Name = deviceConfigStateParameters.GetAttributeValue("Conf3Name");
                    if (string.IsNullOrEmpty(conf3Name))
                    {
                        conf3Name = "Conf3";
                    }
                }
                // Domain-relative. It is prefixed with the DomainId of the sub-device's kernel,
                // not this presenter's.
                string functionmodulePath = "#FunctionModule#FunctionModule.CD.ParameterModel";
                string conf0ServicePath = "MDL#DEV#DriveFunctions|CFG#DEV#DriveFunctions|CFG#DriveV1Functions|CFG#MultiConfigService|CFG#ActiveSwitching|CFG#Config0Service|PRM#Icon|ATB#path";
                // Only the active configuration's icon is written, and always with its green
                // image; the other three icons are left unchanged.
                string conf0ImagePath = "Bitmaps\\ATV9xx\\Conf0_Green.png";
                string conf1ServicePath = "MDL#DEV#DriveFunctions|CFG#DEV#DriveFunctions|CFG#DriveV1Functions|CFG#MultiConfigService|CFG#ActiveSwitching|CFG#Config1Service|PRM#Icon|ATB#path";
                string conf1ImagePath = "Bitmaps\\ATV9xx\\Conf1_Green.png";
                string conf2ServicePath = "MDL#DEV#DriveFunctions|CFG#DEV#DriveFunctions|CFG#DriveV1Functions|CFG#MultiConfigService|CFG#ActiveSwitching|CFG#Config2Service|PRM#Icon|ATB#path";
                string conf2ImagePath = "Bitmaps\\ATV9xx\\Conf2_Green.png";
                string conf3ServicePath = "MDL#DEV#DriveFunctions|CFG#DEV#DriveFunctions|CFG#DriveV1Functions|CFG#MultiConfigService|CFG#ActiveSwitching|CFG#Config3Service|PRM#Icon|ATB#path";
                string conf3ImagePath = "Bitmaps\\ATV9xx\\Conf3_Green.png";

                ParametersManager.Architecture.ParametersManagerBrick functionManagerBrick = kernel.ElementsProvider.GetElement<ParametersManager.Architecture.ParametersManagerBrick>(deviceBrick.Kernel.DomainId + functionmodulePath);
                if (functionManagerBrick != null)
                {
                    // activeConfNb is one-based while the service and name indices are zero-based.
                    // "1" selects Config0Service and conf0Name; "4" selects Config3Service and
                    // conf3Name. Any other text, such as "0" or "5", falls back to Conf0.
                    switch (activeConfNb)
                    {
                        case "1":
                            ParametersManager.Valorizations.Attributes.IAttribute conf0ImageIcon = (ParametersManager.Valorizations.Attributes.IAttribute)functionManagerBrick.GetElement(conf0ServicePath);
                            if (conf0ImageIcon != null)
                            {
                                conf0ImageIcon.ChangeFrom(this, conf0ImagePath, autoCommit: true);
                            }
                            // Each branch also renames the current-value column on every panel and
                            // updates the project name through ChangeGridColumnHeaderName.
                            ChangeGridColumnHeaderName(COLUMN_NAME_CURRENT_VALUE, conf0Name);
                            break;
                        case "2":
                            ParametersManager.Valorizations.Attributes.IAttribute conf1ImageIcon = (ParametersManager.Valorizations.Attributes.IAttribute)functionManagerBrick.GetElement(conf1ServicePath);
                            if (conf1ImageIcon != null)
                            {
                                conf1ImageIcon.ChangeFrom(this, conf1ImagePath, autoCommit: true);
                            }
                            ChangeGridColumnHeaderName(COLUMN_NAME_CURRENT_VALUE, conf1Name);
                            break;
                        case "3":
                            ParametersManager.Valorizations.Attributes.IAttribute conf2ImageIcon = (ParametersManager.Valorizations.Attributes.IAttribute)functionManagerBrick.GetElement(conf2ServicePath);
                            if (conf2ImageIcon != null)
                            {
                                conf2ImageIcon.ChangeFrom(this, conf2ImagePath, autoCommit: true);
                            }
                            ChangeGridColumnHeaderName(COLUMN_NAME_CURRENT_VALUE, conf2Name);
                            break;
                        case "4":
                            ParametersManager.Valorizations.Attributes.IAttribute conf3ImageIcon = (ParametersManager.Valorizations.Attributes.IAttribute)functionManagerBrick.GetElement(conf3ServicePath);
                            if (conf3ImageIcon != null)
                            {
                                conf3ImageIcon.ChangeFrom(this, conf3ImagePath, autoCommit: true);
                            }
                            ChangeGridColumnHeaderName(COLUMN_NAME_CURRENT_VALUE, conf3Name);
                            break;
                        default:
                            ParametersManager.Valorizations.Attributes.IAttribute defaultImageIcon = (ParametersManager.Valorizations.Attributes.IAttribute)functionManagerBrick.GetElement(conf0ServicePath);
                            if (defaultImageIcon != null)
                            {
                                defaultImageIcon.ChangeFrom(this, conf0ImagePath, autoCommit: true);
                            }
                            ChangeGridColumnHeaderName(COLUMN_NAME_CURRENT_VALUE, conf0Name);
                            break;
                    }
                    // The four configuration switching functions are enabled only for
                    // multiConfState "2" or "3", and disabled for every other state, including the
                    // default "1".
                    if (multiConfState == "2" || multiConfState == "3")
                    {
                        deviceBrick.FunctionManager.EnableFunctions("Config0Service", "Config1Service", "Config2Service", "Config3Service");
                    }
                    else
                    {
                        deviceBrick.FunctionManager.DisableFunctions("Config0Service", "Config1Service", "Config2Service", "Config3Service");
                    }
                    // Tooltips are refreshed for all four configurations, not only the active one.
                    UpdateToolTipForTheMultiConfiguration(deviceBrick, conf0Name, conf1Name, conf2Name, conf3Name);
                }
            }
        }

        /// <summary>
        /// Writes each configuration name into the labelId attribute of its switching service: the
        /// Conf0 name to Config0Service, and so on. A missing attribute is skipped on its own
        /// without affecting the others.
        /// </summary>
        private void UpdateToolTipForTheMultiConfiguration(RENLAVO.SysDev.Architecture.DeviceBrick deviceBrick, string conf0Name, string conf1Name, string conf2Name, string conf3Name)
        {
            string functionmodulePath = "#FunctionModule#FunctionModule.CD.ParameterModel";
            string conf0ServicePath = "MDL#DEV#DriveFunctions|CFG#DEV#DriveFunctions|CFG#DriveV1Functions|CFG#MultiConfigService|CFG#ActiveSwitching|CFG#Config0Service|ATB#labelId";
            string conf1ServicePath = "MDL#DEV#DriveFunctions|CFG#DEV#DriveFunctions|CFG#DriveV1Functions|CFG#MultiConfigService|CFG#ActiveSwitching|CFG#Config1Service|ATB#labelId";
            string conf2ServicePath = "MDL#DEV#DriveFunctions|CFG#DEV#DriveFunctions|CFG#DriveV1Functions|CFG#MultiConfigService|CFG#ActiveSwitching|CFG#Config2Service|ATB#labelId";
            string conf3ServicePath = "MDL#DEV#DriveFunctions|CFG#DEV#DriveFunctions|CFG#DriveV1Functions|CFG#MultiConfigService|CFG#ActiveSwitching|CFG#Config3Service|ATB#labelId";

            // The brick is looked up again here instead of being passed in by the caller.
            ParametersManager.Architecture.ParametersManagerBrick functionManagerBrick = kernel.ElementsProvider.GetElement<ParametersManager.Architecture.ParametersManagerBrick>(deviceBrick.Kernel.DomainId + functionmodulePath);
            if (functionManagerBrick != null)
            {
                ParametersManager.Valorizations.Attributes.IAttribute conf0ImageToolTip = (ParametersManager.Valorizations.Attributes.IAttribute)functionManagerBrick.GetElement(conf0ServicePath);
                if (conf0ImageToolTip != null)
                {
                    conf0ImageToolTip.ChangeFrom(this, conf0Name, autoCommit: true);
                }
                ParametersManager.Valorizations.Attributes.IAttribute conf1ImageToolTip = (ParametersManager.Valorizations.Attributes.IAttribute)functionManagerBrick.GetElement(conf1ServicePath);
                if (conf1ImageToolTip != null)
                {
                    conf1ImageToolTip.ChangeFrom(this, conf1Name, autoCommit: true);
                }
                ParametersManager.Valorizations.Attributes.IAttribute conf2ImageToolTip = (ParametersManager.Valorizations.Attributes.IAttribute)functionManagerBrick.GetElement(conf2ServicePath);
                if (conf2ImageToolTip != null)
                {
                    conf2ImageToolTip.ChangeFrom(this, conf2Name, autoCommit: true);
                }
                ParametersManager.Valorizations.Attributes.IAttribute conf3ImageToolTip = (ParametersManager.Valorizations.Attributes.IAttribute)functionManagerBrick.GetElement(conf3ServicePath);
                if (conf3ImageToolTip != null)
                {
                    conf3ImageToolTip.ChangeFrom(this, conf3Name, autoCommit: true);
                }
            }
        }
    }
}
