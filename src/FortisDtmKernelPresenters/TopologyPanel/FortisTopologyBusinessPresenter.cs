/*
 * Drives the topology panel: it turns the screen's drive and option-board selection into writes on
 * model attributes, and reads those attributes back for the screen. InitializePresenter looks up
 * the topology model, the environment model and the function brick through the kernel. It then
 * pushes the option-board lists to the screen, disables the confirm button and subscribes to
 * protocol changes. After that, requests arrive as info ids through SetInfoIdValue and
 * GetInfoIdValue, and each is routed to a private helper or, if unknown, to the base presenter.
 * Outbound updates all leave through SendInfoToHMI as events. The attribute fields act as a shared
 * cache that each model read or write refreshes, and ReleasePresenter removes the copy of the
 * filter file made while loading.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using ArchitectureLayer.Architecture;
using CommonDtmShared;
using DD.FM;
using DD.FM.Architecture;
using RENLAVO.SysDev.Architecture;
using CommonServicesPresenter.DriveIdentificationChange;
using GUIDeviceLibrary.TopologyPanel2;
using KernelInterfaces.Techno;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Parameters;
using UIMessagesLibrary.UISpecificMessages;

namespace FortisDtmKernelPresenters.TopologyPanel
{
    /// <summary>
    /// Overrides the base presenter's two info-id handlers plus its initialize and release steps.
    /// Any id not matched in the switches below is passed to the base class unchanged.
    /// </summary>
    public class FortisTopologyBusinessPresenter : TopologyBusinessPresenter
    {
        /// <summary>
        /// Element paths resolved once in InitializePresenter: the system-device parameter model
        /// used as topology model, the user-function brick used to show dialogs, and the extra-data
        /// parameter model used as environment model.
        /// </summary>
        const string TOPOLOGY_PROVIDER_PATH = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel";
        const string FUNCTION_BRICK_PATH = "FORTIS#FunctionModule#FunctionModule.DD.UserFunctions";
        const string EXTRADATA_PARAMETERMODEL_PATH = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";

        /// <summary>
        /// Relative data path that LoadReferenceInforamtion turns into an absolute path. The result
        /// is sent to the screen under REFERENCE_FILTERING_CONTENT.
        /// </summary>
        const string _ReferenceFilterConfigurationFilePath = "data\\TopologyFiles\\ReferenceFilterConfiguration";
        /// <summary>
        /// Environment attribute whose boolean value carries the enabled state of the confirm
        /// button; SetTopologyOkButtonState is the only place that writes it after initialization.
        /// </summary>
        const string _topology_btn_Ok_State = "MDL#Environment|CFG#ApplicativeStates|PRM#Topology_OK_Button_State|ATB#value";

        /// <summary>
        /// Cached attribute handles. Each call to UpdateValueToModel or
        /// GetPreviousSelectionFromModel that finds the drive identification parameter reassigns
        /// them, while attributeDeviceName is looked up only while still null and then kept for the
        /// life of the presenter.
        /// </summary>
        private IAttribute attributeFamily, attributeIp, attributeOcct, attributeReference, attributeVersion, attributeSupplyVoltage, attributeNominalPower, attributeNominalCurrent, attributeOptionBoard1, attributeOptionBoard2, attributeOptionBoard3, attributeMCE, attributeDeviceName, attributeHardwareType;

        /// <summary>
        /// Full path of the temporary drive identification parameter; the constants that follow are
        /// attribute names passed to GetAttribute on that parameter, not full model paths.
        /// </summary>
        const string PATH_TMP_DRIVE_IDENTIFICATION = "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification";
        const string REFERENCE_SELECTED_ITEM_PATH_MODEL = "Drive_Reference";
        const string FIRMWARE_VERSION_SELECTED_ITEM_PATH_MODEL = "Drive_Firmware Version";
        const string DRIVE_FAMILY_PATH_MODEL = "Drive_Family";
        const string DRIVE_IP_PATH_MODEL = "Drive_IP";
        const string DRIVE_OCCT_PATH_MODEL = "Drive_OCCT";
        const string DRIVE_SUPPLY_VOLTAGE_PATH_MODEL = "Drive_Supply Voltage";
        const string DRIVE_NOMINALPOWER_PATH_MODEL = "Drive_Nominal Power";
        const string DRIVE_NOMINALCURRENT_PATH_MODEL = "Drive_Nominal Current";

        const string DRIVE_HARDWARETYPE = "Drive_HardwareType";

        /// <summary>
        /// Compared case-insensitively with the protocol attribute's string value to decide
        /// option-board visibility.
        /// </summary>
        const string ETHERNET_IP_ID = "6cd80f51-019d-4e60-aeac-b10144943b4b";
        const string MODBUS_TCP_ID = "59629a41-285f-11db-a98b-0800200c9a66";

        /// <summary>
        /// Pattern with {0} for the slot number, used only to read supported values. The three
        /// constants below spell out the same paths for slots 1 to 3 and are used to read and write
        /// the selected value.
        /// </summary>
        const string OPTION_BOARD_ITEMS_PATH = "MDL#Topology|CFG#OB{0}_Temp|PRM#OB{0}_Identification|ATB#OB{0}_Name";
        const string OPTION_BOARD1_SELECTED_ITEM_PATH = "MDL#Topology|CFG#OB1_Temp|PRM#OB1_Identification|ATB#OB1_Name";
        const string OPTION_BOARD2_SELECTED_ITEM_PATH = "MDL#Topology|CFG#OB2_Temp|PRM#OB2_Identification|ATB#OB2_Name";
        const string OPTION_BOARD3_SELECTED_ITEM_PATH = "MDL#Topology|CFG#OB3_Temp|PRM#OB3_Identification|ATB#OB3_Name";
        const string MCE_SELECTED_ITEM_PATH = "MDL#Topology|CFG#MCE_Temp|PRM#MCE_Identification|ATB#MCE_Name";
        /// <summary>
        /// Read from the environment model, not the topology model, so its lookup depends on
        /// environmentPM rather than topologyPM.
        /// </summary>
        const string DeviceNamePath = "MDL#Environment|CFG#ProjectInformation|ATB#DeviceName";
        const string DTM_TAG_PATH = "MDL#Environment|CFG#ProjectInformation|ATB#DtmTag";

        /// <summary>
        /// Environment attribute holding the current protocol identifier. It is watched for the
        /// confirm button and read again for option-board visibility.
        /// </summary>
        const string CURRENT_COMM_PROTOCOL = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#CurrentCommProtocol";

        /// <summary>
        /// Info ids shared with the screen. Some are handled in SetInfoIdValue, some in
        /// GetInfoIdValue, and REFERENCE_FILTERING_CONTENT is both received and sent back as an
        /// event.
        /// </summary>
        const string UPDATE_VALUE_TO_MODEL = "updateValueToModel";
        const string OPTION_BOARD_SELECTION = "OPTION_BOARD_SELECTION";
        const string REFERENCE_FILTERING_CONTENT = "referenceFilteringContent";
        const string CREATE_TOPOLOGY_BTN_MANAGEMENT = "createTopologyButtonManagement";
        const string GET_PREVIOUS_SELECTION = "GET_PREVIOUS_SELECTION";
        const string PARTIAL_FACTORY_SETTINGS_MSG = "PARTIAL_FACTORY_SETTINGS_MSG";
        const string GET_DTM_TAG = "GET_DTM_TAG";
        const string GET_DEVICE_NAME = "GET_DEVICE_NAME";
        /// <summary>
        /// Event ids for the supported-value lists: slot 1 goes out as comboBoxOptionBoard1, slot 2
        /// as comboBoxOptionBoard2 and slot 3 as comboBoxOptionBoard3.
        /// </summary>
        const string COMBO_OPTION_BOARD1 = "comboBoxOptionBoard1";
        const string COMBO_OPTION_BOARD2 = "comboBoxOptionBoard2";
        const string COMBO_OPTION_BOARD3 = "comboBoxOptionBoard3";
        const string CONTROL_PARAMETERS_STATUS = "CONTROL_PARAMETERS_STATUS";

        /// <summary>
        /// Slot numbers substituted for {0} in OPTION_BOARD_ITEMS_PATH.
        /// </summary>
        const string OPTION_BOARD_SLOT1 = "1";
        const string OPTION_BOARD_SLOT2 = "2";
        const string OPTION_BOARD_SLOT3 = "3";

        /// <summary>
        /// IP variants filled in by GetPreviousSelectionFromModel when no IP attribute is found;
        /// STANDARD_FAMILY is also a case in the family switch of UpdateValueToModel.
        /// </summary>
        const string IP2x = "IP2x";
        const string IP5x = "IP5x";
        const string STANDARD_FAMILY = "Standard";
        const string IP55_FAMILY = "IP55";


        private string controlParametersPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#ControlParameters";

        /// <summary>
        /// String form of a dialog result that means cancel; only element 0 of the dialog result is
        /// compared with it.
        /// </summary>
        const string DIALOG_CANCEL = "0";

        private IAttribute _topologyBtnState;

        private IAttribute currentCommProtocolAttribute;

        /// <summary>
        /// Each brick may be null when its path is not found, and helpers differ in whether they
        /// test for that before use.
        /// </summary>
        private ParametersManagerBrick environmentPM, topologyPM;
        private FunctionsManagerBrick functionManager;

        /// <summary>
        /// Replaced by the extraction result in LoadReferenceInforamtion and set to null by
        /// ReleasePresenter after the delete.
        /// </summary>
        private string[] tempFileInformation = new string[2];

        /// <summary>
        /// Returns true only when panelId is non-empty and a kernel exists. A missing environment
        /// model or topology model still returns true, but then the button state and protocol
        /// wiring are left undone.
        /// </summary>
        public override bool InitializePresenter(string panelId)
        {
            // The base result is not used; the outcome depends only on the checks that follow.
            base.InitializePresenter(panelId);
            if (!string.IsNullOrEmpty(panelId))
            {
                this.panelId = panelId;
                if (kernel != null)
                {
                    // None of the three lookups is required for success, so each field may stay
                    // null after initialization.
                    environmentPM = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(EXTRADATA_PARAMETERMODEL_PATH);
                    topologyPM = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(TOPOLOGY_PROVIDER_PATH);
                    functionManager = kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(FUNCTION_BRICK_PATH);
                    // This runs before the environment model is checked, so the option-board lists
                    // are pushed to the screen as soon as the topology model is found.
                    GetOptionBoardSupportedValues();

                    if (environmentPM != null)
                    {
                        // When this path is absent the field stays null and every later button
                        // state write is silently dropped.
                        _topologyBtnState = environmentPM.GetElement(_topology_btn_Ok_State) as IAttribute;
                        if (_topologyBtnState != null)
                        {
                            // The confirm button starts disabled. It is enabled through
                            // CREATE_TOPOLOGY_BTN_MANAGEMENT, or when the protocol attribute
                            // changes.
                            _topologyBtnState.ChangeFrom(this, false);
                        }
                        // Only the ValueChanged handler depends on this field;
                        // CheckForCurrentCommunicationProtocol looks the same path up again on
                        // each request.
                        currentCommProtocolAttribute = environmentPM.GetElement(CURRENT_COMM_PROTOCOL) as IAttribute;
                        if (currentCommProtocolAttribute != null)
                        {
                            // A non-empty protocol value enables the confirm button and an empty
                            // one disables it. The handler is never detached in this class.
                            currentCommProtocolAttribute.ValueChanged += CurrentComProtocol_ValueChanged;

                        }

                    }


                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true only when a kernel exists and its data folder is zipped, which is also the
        /// only case where the extracted filter copy is deleted; in every other case the base
        /// release runs and false is returned.
        /// </summary>
        public override bool ReleasePresenter()
        {
            base.ReleasePresenter();
            if (kernel != null && kernel.FilesManager.DataFolderZipped)
            {
                // The array starts with two null entries, so this test passes even when no file
                // was extracted, and the delete call then receives null.
                if (tempFileInformation != null && tempFileInformation.Length != 0)
                {
                    kernel.FilesManager.DeleteIsolatedStorageFile(tempFileInformation[1]);
                    // Clearing the array makes a second release skip the delete.
                    tempFileInformation = null;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Starts with a response marked as failed and sets Success per handled id. A null or empty
        /// infoId returns that failed response without consulting the base class.
        /// </summary>
        protected override UiResponseMessage SetInfoIdValue(string infoId, object newValue)
        {
            SetInfoRsp setInfoRsp = new SetInfoRsp(panelId) { InfoId = infoId, Success = false };
            if (!string.IsNullOrEmpty(infoId))
            {
                switch (infoId)
                {
                    // Both ids share one path: the screen's selection is written into the topology
                    // model, and nothing is sent to a device here.
                    case UPDATE_VALUE_TO_MODEL:
                    case "updateValueToDrive":
                        SelectedReferenceData selectedReferenceData = newValue as SelectedReferenceData;
                        // A payload that is not SelectedReferenceData becomes null and is ignored,
                        // yet the reply still reports success.
                        UpdateValueToModel(selectedReferenceData);
                        setInfoRsp.Success = true;
                        break;

                    // The filter path travels back to the screen as a separate event, so this
                    // reply carries no value and reports success even when the path came back
                    // empty.
                    case REFERENCE_FILTERING_CONTENT:
                        GetReferenceFilteringConfiguration();
                        setInfoRsp.Success = true;
                        break;

                    case CREATE_TOPOLOGY_BTN_MANAGEMENT:
                        // newValue is unboxed directly, so a non-bool value throws
                        // InvalidCastException.
                        SetTopologyOkButtonState((bool)newValue);
                        setInfoRsp.Success = true;
                        break;

                    // Success here mirrors the dialog outcome, so false is returned for a cancel,
                    // for a missing function brick and for a null dialog result alike.
                    case PARTIAL_FACTORY_SETTINGS_MSG:
                        {
                            setInfoRsp.Success = DisplayPartialFactorySettingsMessage((bool)newValue);
                            break;

                        }


                    default:
                        // Unknown ids go to the base presenter, whose response replaces the
                        // default one.
                        setInfoRsp = (SetInfoRsp)base.SetInfoIdValue(infoId, newValue);
                        break;
                }
            }
            return setInfoRsp;
        }




        /// <summary>
        /// Fills Value for known ids. Unknown ids return the base response directly, and a null or
        /// empty id returns a response whose Value was never set.
        /// </summary>
        protected override UiResponseMessage GetInfoIdValue(string infoId)
        {
            GetInfoRsp getInfoRsp = new GetInfoRsp(panelId) { InfoId = infoId };
            if (!string.IsNullOrEmpty(infoId))
            {
                switch (infoId)
                {
                    // Returns a new SelectedReferenceData filled from the current model values.
                    case GET_PREVIOUS_SELECTION:
                        getInfoRsp.Value = GetPreviousSelectionFromModel();
                        break;

                    case GET_DEVICE_NAME:
                        getInfoRsp.Value = GetDeviceName();
                        break;

                    case CONTROL_PARAMETERS_STATUS:
                        // This reads the kernel without a null check, so the request assumes an
                        // initialized kernel.
                        getInfoRsp.Value = kernel.IsControlInterfacePlus;
                        break;
                    // True only when the current protocol attribute matches ETHERNET_IP_ID; a
                    // missing attribute gives false.
                    case OPTION_BOARD_SELECTION:
                        getInfoRsp.Value = CheckForCurrentCommunicationProtocol();
                        break;
                    case "SEPStatus":
                        getInfoRsp.Value = GetSepStatus();
                        break;


                    default:
                        return base.GetInfoIdValue(infoId);
                }

            }
            return getInfoRsp;
        }

        /// <summary>
        /// Does nothing when InitializePresenter did not find the button state attribute.
        /// </summary>
        private void SetTopologyOkButtonState(bool buttonState)
        {
            if (_topologyBtnState != null)
            {
                _topologyBtnState.ChangeFrom(this, buttonState);
            }
        }
        /// <summary>
        /// A null attribute argument leaves the button state unchanged.
        /// </summary>
        private void CurrentComProtocol_ValueChanged(object sender, IAttribute attribute)
        {
            if (attribute != null)
            {
                // An empty protocol string means no protocol is selected, so confirmation is
                // blocked until one is chosen.
                SetTopologyOkButtonState(attribute.AsString() != string.Empty);
            }
        }

        /// <summary>
        /// Resolves the attribute on first call and keeps it; returns an empty string while the
        /// attribute cannot be found.
        /// </summary>
        private string GetDeviceName()
        {
            string deviceName = string.Empty;
            if (attributeDeviceName == null)
            {

                attributeDeviceName = environmentPM.GetElement(DeviceNamePath) as IAttribute;
            }
            if (attributeDeviceName != null)
            {
                deviceName = attributeDeviceName.AsString();

            }
            return deviceName;
        }

        /// <summary>
        /// Writes a screen selection into the drive identification parameter and the option-board
        /// and MCE attributes. A null selection, a missing topology model or a missing parameter
        /// makes the whole call do nothing.
        /// </summary>
        private void UpdateValueToModel(SelectedReferenceData newValue)
        {
            if (newValue != null)
            {
                if (topologyPM != null)
                {
                    IParameter tmpDriveIdentificationParameter = topologyPM.GetElement(PATH_TMP_DRIVE_IDENTIFICATION) as IParameter;
                    if (tmpDriveIdentificationParameter != null)
                    {

                        // Handles are refreshed on every call, so later reads in
                        // GetPreviousSelectionFromModel can reuse what was found here if their own
                        // lookup fails.
                        attributeFamily = tmpDriveIdentificationParameter.GetAttribute(DRIVE_FAMILY_PATH_MODEL);
                        attributeIp = tmpDriveIdentificationParameter.GetAttribute(DRIVE_IP_PATH_MODEL);
                        attributeOcct = tmpDriveIdentificationParameter.GetAttribute(DRIVE_OCCT_PATH_MODEL);
                        attributeReference = tmpDriveIdentificationParameter.GetAttribute(REFERENCE_SELECTED_ITEM_PATH_MODEL);
                        attributeVersion = tmpDriveIdentificationParameter.GetAttribute(FIRMWARE_VERSION_SELECTED_ITEM_PATH_MODEL);
                        attributeSupplyVoltage = tmpDriveIdentificationParameter.GetAttribute(DRIVE_SUPPLY_VOLTAGE_PATH_MODEL);
                        attributeNominalPower = tmpDriveIdentificationParameter.GetAttribute(DRIVE_NOMINALPOWER_PATH_MODEL);
                        attributeNominalCurrent = tmpDriveIdentificationParameter.GetAttribute(DRIVE_NOMINALCURRENT_PATH_MODEL);

                        // Option boards and MCE are full paths in the topology model rather than
                        // attributes of the drive parameter, so they can be null while the drive
                        // attributes exist.
                        attributeOptionBoard1 = topologyPM.GetElement(OPTION_BOARD1_SELECTED_ITEM_PATH) as IAttribute;
                        attributeOptionBoard2 = topologyPM.GetElement(OPTION_BOARD2_SELECTED_ITEM_PATH) as IAttribute;
                        attributeOptionBoard3 = topologyPM.GetElement(OPTION_BOARD3_SELECTED_ITEM_PATH) as IAttribute;
                        attributeMCE = topologyPM.GetElement(MCE_SELECTED_ITEM_PATH) as IAttribute;
                        attributeHardwareType = tmpDriveIdentificationParameter.GetAttribute(DRIVE_HARDWARETYPE);
                        // Receives the OCCT code chosen by the family switch below and stays empty
                        // when the family is empty or not listed.
                        string occt = string.Empty;
                        // Every field is written only when both its attribute exists and the
                        // incoming value is non-empty, so blank fields in the selection never
                        // clear earlier values.
                        if (attributeFamily != null)
                        {
                            if (!string.IsNullOrEmpty(newValue.Family))
                            {
                                // The family is stored before the switch, so an unlisted family is
                                // still written even though OCCT and MCE are left alone.
                                attributeFamily.ChangeFrom(this, newValue.Family, true);

                                // The family also sets the OCCT code: Standard, IP21LHD and the
                                // two APM families give "0", MCECompact, MCELHD and MultiDrive
                                // give "1", and FSP gives "2". Several families also write a fixed
                                // MCE label.
                                switch (newValue.Family)
                                {
                                    // Standard and IP21LHD only choose an OCCT code and leave the
                                    // MCE attribute as it was.
                                    case STANDARD_FAMILY:
                                        occt = "0";
                                        break;

                                    case "IP21LHD":
                                        occt = "0";
                                        break;

                                    // For example, Family "MCECompact" writes the family, then MCE
                                    // "MCE Compact Drive", then OCCT "1". Without an MCE attribute
                                    // only the family and OCCT are written.
                                    case "MCECompact":
                                        occt = "1";
                                        if (attributeMCE != null)
                                        {
                                            attributeMCE.ChangeFrom(this, "MCE Compact Drive", true);
                                        }
                                        break;

                                    case "MCELHD":
                                        occt = "1";
                                        if (attributeMCE != null)
                                        {
                                            attributeMCE.ChangeFrom(this, "MCE Low harmonic drive", true);
                                        }
                                        break;

                                    case "APMStandard":
                                        occt = "0";
                                        if (attributeMCE != null)
                                        {
                                            attributeMCE.ChangeFrom(this, "APM Standard Module", true);
                                        }
                                        break;

                                    case "APMLowHarmonic":
                                        occt = "0";
                                        if (attributeMCE != null)
                                        {
                                            attributeMCE.ChangeFrom(this, "APM Low Harmonic", true);
                                        }
                                        break;

                                    case "FSP":
                                        occt = "2";
                                        if (attributeMCE != null)
                                        {
                                            attributeMCE.ChangeFrom(this, "Floor Standing Drive", true);
                                        }
                                        break;

                                    case "MultiDrive":
                                        occt = "1";
                                        if (attributeMCE != null)
                                        {
                                            attributeMCE.ChangeFrom(this, "MCE Multi Drive", true);
                                        }
                                        break;

                                }

                                // An unknown family leaves occt empty, so the existing OCCT value
                                // stays in the model instead of being cleared.
                                if (attributeOcct != null && !string.IsNullOrEmpty(occt))
                                {
                                    attributeOcct.ChangeFrom(this, occt, true);
                                }

                            }
                        }

                        if (attributeIp != null)
                        {
                            if (!string.IsNullOrEmpty(newValue.IP))
                            {
                                attributeIp.ChangeFrom(this, newValue.IP, true);
                            }
                        }

                        if (attributeReference != null)
                        {
                            if (!string.IsNullOrEmpty(newValue.Reference))
                            {
                                attributeReference.ChangeFrom(this, newValue.Reference, true);
                            }
                        }

                        if (attributeVersion != null)
                        {
                            if (!string.IsNullOrEmpty(newValue.Version))
                            {
                                attributeVersion.ChangeFrom(this, newValue.Version, true);
                            }
                        }

                        if (attributeSupplyVoltage != null)
                        {
                            if (!string.IsNullOrEmpty(newValue.Voltage))
                            {
                                attributeSupplyVoltage.ChangeFrom(this, newValue.Voltage, true);
                            }
                        }

                        if (attributeNominalPower != null)
                        {
                            if (!string.IsNullOrEmpty(newValue.Power))
                            {
                                attributeNominalPower.ChangeFrom(this, newValue.Power, true);
                            }
                        }

                        if (attributeNominalCurrent != null)
                        {
                            if (!string.IsNullOrEmpty(newValue.Current))
                            {
                                attributeNominalCurrent.ChangeFrom(this, newValue.Current, true);
                            }
                        }

                        // Unlike the other fields, the device name is written even when it is null
                        // or empty. The write happens only if the attribute was already cached by
                        // a read of the device name.
                        if (attributeDeviceName != null)
                        {
                            attributeDeviceName.ChangeFrom(this, newValue.DeviceName, true);
                        }

                        if (attributeHardwareType != null)
                        {
                            if (!string.IsNullOrEmpty(newValue.HardwareType))
                            {
                                attributeHardwareType.ChangeFrom(this, newValue.HardwareType, true);
                            }
                        }

                        if (attributeOptionBoard1 != null)
                        {
                            if (!string.IsNullOrEmpty(newValue.OptionBoard1))
                            {
                                attributeOptionBoard1.ChangeFrom(this, newValue.OptionBoard1, true);
                            }
                        }

                        if (attributeOptionBoard2 != null)
                        {
                            if (!string.IsNullOrEmpty(newValue.OptionBoard2))
                            {
                                attributeOptionBoard2.ChangeFrom(this, newValue.OptionBoard2, true);
                            }
                        }

                        if (attributeOptionBoard3 != null)
                        {
                            if (!string.IsNullOrEmpty(newValue.OptionBoard3))
                            {
                                attributeOptionBoard3.ChangeFrom(this, newValue.OptionBoard3, true);
                            }
                        }
                    }

                }
            }
        }



        /// <summary>
        /// Every field whose attribute is missing keeps the default of the newly created object, so
        /// the screen gets a partial record instead of an error.
        /// </summary>
        private SelectedReferenceData GetPreviousSelectionFromModel()
        {
            SelectedReferenceData selectedReferenceData = new SelectedReferenceData();
            if (topologyPM != null)

            {
                // Same lookups as UpdateValueToModel, except that OCCT is not read back and the
                // device name is resolved only if it is not cached yet.
                IParameter tmpDriveIdentificationParameter = topologyPM.GetElement(PATH_TMP_DRIVE_IDENTIFICATION) as IParameter;
                if (tmpDriveIdentificationParameter != null)
                {
                    attributeFamily = tmpDriveIdentificationParameter.GetAttribute(DRIVE_FAMILY_PATH_MODEL);
                    attributeIp = tmpDriveIdentificationParameter.GetAttribute(DRIVE_IP_PATH_MODEL);

                    attributeReference = tmpDriveIdentificationParameter.GetAttribute(REFERENCE_SELECTED_ITEM_PATH_MODEL);
                    attributeVersion = tmpDriveIdentificationParameter.GetAttribute(FIRMWARE_VERSION_SELECTED_ITEM_PATH_MODEL);
                    attributeSupplyVoltage = tmpDriveIdentificationParameter.GetAttribute(DRIVE_SUPPLY_VOLTAGE_PATH_MODEL);
                    attributeNominalPower = tmpDriveIdentificationParameter.GetAttribute(DRIVE_NOMINALPOWER_PATH_MODEL);
                    attributeNominalCurrent = tmpDriveIdentificationParameter.GetAttribute(DRIVE_NOMINALCURRENT_PATH_MODEL);
                    attributeOptionBoard1 = topologyPM.GetElement(OPTION_BOARD1_SELECTED_ITEM_PATH) as IAttribute;
                    attributeOptionBoard2 = topologyPM.GetElement(OPTION_BOARD2_SELECTED_ITEM_PATH) as IAttribute;
                    attributeOptionBoard3 = topologyPM.GetElement(OPTION_BOARD3_SELECTED_ITEM_PATH) as IAttribute;
                    attributeMCE = topologyPM.GetElement(MCE_SELECTED_ITEM_PATH) as IAttribute;

                    // The device name attribute lives in the environment model, not the topology
                    // model, and is looked up once and then reused.
                    if (attributeDeviceName == null)
                    {

                        attributeDeviceName = environmentPM.GetElement(DeviceNamePath) as IAttribute;
                    }
                    attributeHardwareType = tmpDriveIdentificationParameter.GetAttribute(DRIVE_HARDWARETYPE);

                }

            }
            // These reads run even when the parameter lookup above failed, so they fall back to
            // attribute references cached by an earlier read or write.
            if (attributeFamily != null)
            {
                selectedReferenceData.Family = attributeFamily.AsString();

            }
            // For example, with no IP attribute and Family "Standard", IP becomes "IP2x"; any
            // family other than Standard or IP55 leaves IP unset.
            if (attributeIp != null)
            {
                selectedReferenceData.IP = attributeIp.AsString();
            }
            else if (selectedReferenceData.Family == STANDARD_FAMILY)
            {
                selectedReferenceData.IP = IP2x;
            }
            else if (selectedReferenceData.Family == IP55_FAMILY)
            {
                // A stored family of "IP55" with no IP attribute is reported back as the Standard
                // family with IP5x, so the screen only ever sees Standard with an IP variant.
                selectedReferenceData.Family = STANDARD_FAMILY;
                selectedReferenceData.IP = IP5x;
            }
            if (attributeReference != null)
            {
                selectedReferenceData.Reference = attributeReference.AsString();
            }
            if (attributeVersion != null)
            {
                selectedReferenceData.Version = attributeVersion.AsString();
            }
            if (attributeSupplyVoltage != null)
            {
                selectedReferenceData.Voltage = attributeSupplyVoltage.AsString();
            }
            if (attributeNominalPower != null)
            {
                selectedReferenceData.Power = attributeNominalPower.AsString();
            }
            if (attributeNominalCurrent != null)
            {
                selectedReferenceData.Current = attributeNominalCurrent.AsString();
            }
            if (attributeDeviceName != null)
            {
                selectedReferenceData.DeviceName = attributeDeviceName.AsString();
            }
            if (attributeHardwareType != null)
            {
                selectedReferenceData.HardwareType = attributeHardwareType.AsString();
            }
            if (attributeOptionBoard1 != null)
            {
                selectedReferenceData.OptionBoard1 = attributeOptionBoard1.AsString();
            }
            if (attributeOptionBoard2 != null)
            {
                selectedReferenceData.OptionBoard2 = attributeOptionBoard2.AsString();
            }
            if (attributeOptionBoard3 != null)
            {
                selectedReferenceData.OptionBoard3 = attributeOptionBoard3.AsString();
            }

            return selectedReferenceData;

        }

        /// <summary>
        /// Shows the topology-change dialog through the function brick with OK and Cancel buttons
        /// and reports whether the user went ahead. False is returned when there is no function
        /// brick or the dialog returns null.
        /// </summary>
        private bool DisplayPartialFactorySettingsMessage(bool moduleModified)
        {
            bool displayPermissible = false;
            if (functionManager != null)
            {
                const string warningString = "ModifyTopologySafetyDialogBox";
                object[] msgResult = functionManager.DisplayComplexDialogBoxNoBorder(warningString, new object[] { false, (MsgStyle)MsgStyle.vbOKCancel });
                // Any button result other than "0" counts as confirmation, so the modules are
                // reset only after the user has accepted the dialog; on cancel nothing in the
                // model is touched.
                if (msgResult != null)
                {
                    // Element 0 has to be present and non-null for this comparison; its string "0"
                    // is read as the cancel button.
                    if (msgResult[0].ToString() != DIALOG_CANCEL)
                    {
                        // Modules are unloaded only when the caller reports a module change; a
                        // confirmed dialog with no module change just returns true without
                        // touching the model.
                        if (moduleModified)
                        {
                            UnloadApmModules();
                            UnLoadLoadModule();
                        }
                        displayPermissible = true;
                    }
                    else
                    {
                        displayPermissible = false;
                    }
                }
            }
            return displayPermissible;

        }

        /// <summary>
        /// Flags the system device as changing between standard and expert mode.
        /// </summary>
        private void UnLoadLoadModule()
        {
            SystemDeviceBrick systemDeviceBrick = systemDevice as SystemDeviceBrick;
            if (systemDeviceBrick != null)
            {
                // Only a flag is set here; the mode change itself is handled by the system device.
                systemDeviceBrick.ModeChangingBetweenStandardAndExpert = true;
            }
        }

        /// <summary>
        /// Writes "NO" to the loaded flag of four module identifications under the temporary drive
        /// configuration. Each write is skipped on its own when the parameters manager or that
        /// attribute is missing.
        /// </summary>
        private void UnloadApmModules()
        {
            SystemDeviceBrick systemDeviceBrick;
            if ((systemDeviceBrick = systemDevice as SystemDeviceBrick) != null)
            {

                ((DeviceBrick)systemDeviceBrick).ParametersManager?.GetAttribute("MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|CFG#APMSEModule_Temp|PRM#APMSEModule_Identification|ATB#APMSEModule_APMSEModuleLoaded")?.ChangeFrom(this, "NO", true);
                ((DeviceBrick)systemDeviceBrick).ParametersManager?.GetAttribute("MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|CFG#APMSE_LH_Module_Temp|PRM#APMSE_LH_Module_Identification|ATB#APMSE_LH_Module_APMSE_LH_ModuleLoaded")?.ChangeFrom(this, "NO", true);
                ((DeviceBrick)systemDeviceBrick).ParametersManager?.GetAttribute("MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|CFG#AfeModule_Temp|PRM#AfeModule_Identification|ATB#AfeModule_AfeModuleLoaded")?.ChangeFrom(this, "NO", true);
                ((DeviceBrick)systemDeviceBrick).ParametersManager?.GetAttribute("MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|CFG#BUModule_Temp|PRM#BUModule_Identification|ATB#BUModule_BUModuleLoaded")?.ChangeFrom(this, "NO", true);


            }


        }

        /// <summary>
        /// Looks the protocol attribute up again on every request instead of reading the cached
        /// currentCommProtocolAttribute.
        /// </summary>
        private bool CheckForCurrentCommunicationProtocol()
        {
            bool optionBoardVisibility = false;
            // environmentPM is not checked for null here, so this request assumes
            // InitializePresenter found the environment model.
            IAttribute commProtocolAttribute = environmentPM.GetElement(CURRENT_COMM_PROTOCOL) as IAttribute;
            if (commProtocolAttribute != null)
            {
                // Option boards are shown only when the current protocol matches the EtherNet/IP
                // identifier, compared case-insensitively. Any other value, or a missing
                // attribute, hides them.
                if (commProtocolAttribute.AsString().Equals(ETHERNET_IP_ID, StringComparison.InvariantCultureIgnoreCase))
                    optionBoardVisibility = true;
            }
            return optionBoardVisibility;
        }

        /// <summary>
        /// The path goes back to the screen as an event with the same info id rather than in the
        /// SetInfo reply, and an empty path is sent when loading failed.
        /// </summary>
        private void GetReferenceFilteringConfiguration()
        {

            string strfilterconfigPath = LoadReferenceInforamtion();
            SendInfoToHMI(REFERENCE_FILTERING_CONTENT, strfilterconfigPath);

        }

        /// <summary>
        /// Sends each slot's supported-value list as its own event. A slot whose attribute or list
        /// is null is skipped without affecting the other slots.
        /// </summary>
        private void GetOptionBoardSupportedValues()
        {
            if (topologyPM != null)
            {

                {
                    // Slots 1 to 3 use the same path pattern with {0} replaced by the slot number;
                    // for example, slot 2 gives
                    // "...CFG#OB2_Temp|PRM#OB2_Identification|ATB#OB2_Name".
                    IExtendedAttribute mceBoard = topologyPM.GetElement(string.Format(CultureInfo.CurrentCulture, OPTION_BOARD_ITEMS_PATH, OPTION_BOARD_SLOT1)) as IExtendedAttribute;
                    if (mceBoard != null)
                    {
                        // The SupportedValues property is cast straight to List<string>, so any
                        // other stored type throws here.
                        List<string> supportedMceValue = (List<string>)mceBoard.GetProperty("SupportedValues").AsObject();
                        if (supportedMceValue != null)
                        {
                            SendInfoToHMI(COMBO_OPTION_BOARD1, supportedMceValue);
                        }
                    }
                }
                {
                    IExtendedAttribute optionBoard2 = topologyPM.GetElement(string.Format(CultureInfo.CurrentCulture, OPTION_BOARD_ITEMS_PATH, OPTION_BOARD_SLOT2)) as IExtendedAttribute;
                    if (optionBoard2 != null)
                    {
                        List<string> supportedOptionBoard2Value = (List<string>)optionBoard2.GetProperty("SupportedValues").AsObject();
                        if (supportedOptionBoard2Value != null)
                        {
                            SendInfoToHMI(COMBO_OPTION_BOARD2, supportedOptionBoard2Value);
                        }
                    }
                }
                {
                    IExtendedAttribute optionBoard3 = topologyPM.GetElement(string.Format(CultureInfo.CurrentCulture, OPTION_BOARD_ITEMS_PATH, OPTION_BOARD_SLOT3)) as IExtendedAttribute;
                    if (optionBoard3 != null)
                    {
                        List<string> supportedOptionBoard3Value = (List<string>)optionBoard3.GetProperty("SupportedValues").AsObject();
                        if (supportedOptionBoard3Value != null)
                        {
                            SendInfoToHMI(COMBO_OPTION_BOARD3, supportedOptionBoard3Value);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Wraps one id and value into a single-element event array for the base notifier; every
        /// outbound update in this class passes through here.
        /// </summary>
        private void SendInfoToHMI(string infoId, object newValue)
        {
            EventInfo eventInfo = new EventInfo(panelId) { InfoId = infoId, Value = newValue };
            UiEventMessage[] eventMessageList = new EventInfo[] { eventInfo };
            base.NotifyHMIEventOccured(eventMessageList);
        }


        /// <summary>
        /// Returns the absolute filter file path, or the extracted isolated-storage path when the
        /// data folder is zipped. On an exception it returns whatever path had been reached, which
        /// is empty if the first step failed.
        /// </summary>
        private string LoadReferenceInforamtion()
        {
            string filterConfigFilePath = string.Empty;
            try
            {
                // The path is resolved before the null check on kernel below, so a null kernel
                // throws here and is swallowed, returning an empty path.
                filterConfigFilePath = kernel.GetFullAbsoluteDataPath((IArchitectureElement)null, _ReferenceFilterConfigurationFilePath);
                // When the data folder is zipped the file is copied to isolated storage; element 0
                // is the path handed to the screen and element 1 is kept so ReleasePresenter can
                // delete the copy.
                if (kernel != null && kernel.FilesManager.DataFolderZipped)
                {
                    tempFileInformation = kernel.FilesManager.ExtractFileToIsoLatedStorage(filterConfigFilePath);
                    // Each call overwrites tempFileInformation, so only the most recently
                    // extracted copy is deleted on release.
                    filterConfigFilePath = tempFileInformation[0];
                }
            }
            catch (Exception)
            {
                // Since filter configuration file is optional
                // Traces should not be put as Error
            }
            return filterConfigFilePath;
        }

        /// <summary>
        /// Builds a new SingleEntryPointInformation on each request and returns its display
        /// decision.
        /// </summary>
        private bool GetSepStatus()
        {
            bool displaySepStatus = false;
            if (kernel != null)
            {
                // The single entry point status is shown only when a kernel is available;
                // otherwise false is returned.
                SingleEntryPointInformation sepInfo = new CommonDtmShared.SingleEntryPointInformation(kernel);
                displaySepStatus = sepInfo.DisplaySingleEntryPointInformation();
            }
            return displaySepStatus;
        }

    }
}
