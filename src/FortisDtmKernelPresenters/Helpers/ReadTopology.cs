/*
 * Reads drive identification data from the kernel's system-device parameter model and turns it
 * into display records. The constructor resolves one drive identification parameter, three
 * option-board identification parameters and a device-name attribute once, and caches them. Every
 * later read goes through the GetAttribute helpers, which look up a named attribute on one cached
 * parameter and return an empty string when it is absent. GetCharacteristics builds a
 * SelectedReferenceData summary, GetStructure builds one DeviceStructure row per card, and
 * GetBricksInfo expands numbered attribute families into one row per module. A parameter that did
 * not resolve at construction stays null, so its values read as empty for the life of the object.
 */
using System;
using System.Collections.Generic;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Attributes;
using RENLAVO.SysDev.Architecture;
using FortisDtmKernelPresenters.Properties;
using ArchitectureLayer.Architecture;

namespace FortisDtmKernelPresenters.Helpers
{
    public class ReadTopology
    {
        private IKernel _kernel;

        const string TOPOLOGY_PROVIDER_PATH = "Fortis#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|";
        /// <summary>
        /// Element paths into the parameter manager are '|'-separated segments, each made of a tag
        /// and a name joined by '#', and each path ends with a '|'. The OB1 to OB3 paths differ
        /// only in the board index and all sit under CFG#Drive_Current.
        /// </summary>
        const string PATH_CURRENT_DRIVE_IDENTIFICATION = "MDL#Topology|CFG#Drive_Current|PRM#Drive_Identification|";
        const string PATH_CURRENT_OB1_IDENTIFICATION = "MDL#Topology|CFG#Drive_Current|CFG#OB1_Current|PRM#OB1_Identification|";
        const string PATH_CURRENT_OB2_IDENTIFICATION = "MDL#Topology|CFG#Drive_Current|CFG#OB2_Current|PRM#OB2_Identification|";
        const string PATH_CURRENT_OB3_IDENTIFICATION = "MDL#Topology|CFG#Drive_Current|CFG#OB3_Current|PRM#OB3_Identification|";

        /// <summary>
        /// Appended directly to kernel.DomainId, so the full element key is the domain id followed
        /// by this string, which begins with '#'.
        /// </summary>
        const string SYSTEM_DEVICE_PATH = "#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice";
        /// <summary>
        /// Resolved through extraDataParametersManager rather than ParametersManager, and read as
        /// an IAttribute directly instead of through an identification parameter.
        /// </summary>
        const string DEVICE_NAME_PATH = "MDL#Environment|CFG#ProjectInformation|ATB#DeviceName";
        /// <summary>
        /// Attribute names are looked up on identificationParamter by GetAttributeValue and must
        /// match exactly, including the embedded spaces. The OB name and reference entries are the
        /// exception: they are read from the per-board parameters.
        /// </summary>
        const string REFERENCE_PATH = "Drive_Reference";
        const string HWTYPE_PATH = "Drive_HardwareType";
        const string SUPPLY_VOLTAGE_PATH = "Drive_Supply Voltage";
        const string NOMINAL_POWER_PATH = "Drive_Nominal Power";
        const string NOMINAL_CURRENT_PATH = "Drive_Nominal Current";
        const string OB1_REFERENCE_PATH = "OB1_Reference";
        const string OB2_REFERENCE_PATH = "OB2_Reference";
        const string OB3_REFERENCE_PATH = "OB3_Reference";
        const string OB1_NAME_PATH = "OB1_Name";
        const string OB2_NAME_PATH = "OB2_Name";
        const string OB3_NAME_PATH = "OB3_Name";
        
        /// <summary>
        /// Drive-level attributes that feed the first row of GetStructure; they are also read from
        /// identificationParamter.
        /// </summary>
        const string ATTRIBUTE_DRIVE_SERIAL_NUMBER = "Drive_Product serial number";
        const string ATTRIBUTE_DRIVE_FIELDBUS = "Drive_Fieldbus";
        const string ATTRIBUTE_DRIVE_FIELDBUS_ADDRESS = "Drive_FieldbusAddress";
        const string FIRMWARE_VERSION_PATH = "Drive_Firmware Version";

        /// <summary>
        /// The Card 1 sub-attributes feed the control-board row and the Card 2 sub-attributes feed
        /// the power-board row.
        /// </summary>
        const string ATTRIBUTE_CONTROL_BOARD_SERIAL_NUMBER = "Drive_Internal Card 1 Info.SerialNumber";
        const string ATTRIBUTE_CONTROL_BOARD_VERSION = "Drive_Internal Card 1 Info.Version";

        const string ATTRIBUTE_POWER_BOARD_SERIAL_NUMBER = "Drive_Internal Card 2 Info.SerialNumber";
        const string ATTRIBUTE_POWER_BOARD_VERSION = "Drive_Internal Card 2 Info.Version";

        /// <summary>
        /// Fieldbus settings for the embedded card and for each option board are all read from the
        /// drive identification parameter, not from the per-board parameters.
        /// </summary>
        const string ATTRIBUTE_DRIVE_EMBEDDED_COMM_FIELDBUS = "Drive_Embedded Card Fieldbus";
        const string ATTRIBUTE_DRIVE_EMBEDDED_COMM_FIELDBUS_ADDRESS = "Drive_Embedded Card Fieldbus Address";
        const string ATTRIBUTE_OB1_FIELDBUS_ADDRESS = "Drive_Option Board 1 Fieldbus Address";
        const string ATTRIBUTE_OB1_FIELDBUS = "Drive_Option Board 1 Fieldbus";
        const string ATTRIBUTE_OB2_FIELDBUS_ADDRESS = "Drive_Option Board 2 Fieldbus Address";
        const string ATTRIBUTE_OB2_FIELDBUS = "Drive_Option Board 2 Fieldbus";
        const string ATTRIBUTE_OB3_FIELDBUS = "Drive_Option Board 3 Fieldbus";
        const string ATTRIBUTE_OB3_FIELDBUS_ADDRESS = "Drive_Option Board 3 Fieldbus Address";

        /// <summary>
        /// These are set only in the constructor. Each is null when its path did not resolve to an
        /// IParameter, and the matching getter then returns empty strings.
        /// </summary>
        IParameter identificationParamter;
        IParameter identificationOB1Paramter;
        IParameter identificationOB2Paramter;
        IParameter identificationOB3Paramter;

        /// <summary>
        /// Null when DEVICE_NAME_PATH did not resolve to an IAttribute; in that case
        /// GetCharacteristics leaves DeviceName unset.
        /// </summary>
        IAttribute deviceNameAttr;

        /// <summary>
        /// The direct cast throws if the element found is not a SystemDeviceBrick, and a null
        /// result fails on the first ParametersManager access. The as-casts below, by contrast,
        /// turn any missing or wrongly typed element into null instead of throwing.
        /// </summary>
        public ReadTopology(IKernel kernel)
        {
            _kernel = kernel;
            SystemDeviceBrick deviceBrick = (SystemDeviceBrick)kernel.ElementsProvider.GetElement<DeviceBrick>
                                          (kernel.DomainId + SYSTEM_DEVICE_PATH);
            identificationParamter = deviceBrick.ParametersManager.GetElement(PATH_CURRENT_DRIVE_IDENTIFICATION) as IParameter;
            identificationOB1Paramter = deviceBrick.ParametersManager.GetElement(PATH_CURRENT_OB1_IDENTIFICATION) as IParameter;
            identificationOB2Paramter = deviceBrick.ParametersManager.GetElement(PATH_CURRENT_OB2_IDENTIFICATION) as IParameter;
            identificationOB3Paramter = deviceBrick.ParametersManager.GetElement(PATH_CURRENT_OB3_IDENTIFICATION) as IParameter;
            deviceNameAttr = deviceBrick.extraDataParametersManager.GetElement(DEVICE_NAME_PATH) as IAttribute;
        }
        public FortisTopologyInformation topologyInformation;
        /// <summary>
        /// Returns the same value as GetCharacteristics().Reference without building the whole
        /// summary; it is empty when the drive parameter or the attribute is missing.
        /// </summary>
        public string GetReference()
        {
            return GetAttributeValue(REFERENCE_PATH);
        }

        /// <summary>
        /// Builds a new object on every call. Family, Version, IP and the three OptionBoard
        /// properties are left null here.
        /// </summary>
        public SelectedReferenceData GetCharacteristics()
        {
            SelectedReferenceData characteristics = new SelectedReferenceData();

            characteristics.Reference = GetAttributeValue(REFERENCE_PATH);
            characteristics.HardwareType = GetAttributeValue(HWTYPE_PATH);           
            characteristics.Voltage = GetAttributeValue(SUPPLY_VOLTAGE_PATH);
            characteristics.Power = GetAttributeValue(NOMINAL_POWER_PATH);
            characteristics.Current = GetAttributeValue(NOMINAL_CURRENT_PATH);
            // Guarded separately because deviceNameAttr comes from a different manager. When it is
            // null, DeviceName stays null, while the other fields are at worst empty strings.
            if (deviceNameAttr != null)
            {
                characteristics.DeviceName = deviceNameAttr.AsString();
            }
            return characteristics;
        }

        /// <summary>
        /// Always returns exactly seven rows in a fixed order: device, control board, power board,
        /// embedded comm board, then option boards 1, 2 and 3. A row is added even when nothing was
        /// found, so an absent board appears as a row of empty strings rather than being dropped,
        /// and callers can rely on each row's position. Columns that do not apply are set to "" so
        /// they are not null; Slot is not set on any row.
        /// </summary>
        public List<DeviceStructure> GetStructure()
        {
            List<DeviceStructure> structureInfoList = new List<DeviceStructure>();

            DeviceStructure deviceStructure = new DeviceStructure();
            deviceStructure.Card = Resources.DEVICE;
            deviceStructure.Reference = GetAttributeValue(REFERENCE_PATH);
            deviceStructure.SerialNumber = GetAttributeValue(ATTRIBUTE_DRIVE_SERIAL_NUMBER);
            deviceStructure.FieldBus = GetAttributeValue(ATTRIBUTE_DRIVE_FIELDBUS);
            deviceStructure.Address = GetAttributeValue(ATTRIBUTE_DRIVE_FIELDBUS_ADDRESS);
            deviceStructure.Version = GetAttributeValue(FIRMWARE_VERSION_PATH);
            structureInfoList.Add(deviceStructure);

            DeviceStructure ctrlBoardStructure = new DeviceStructure();
            ctrlBoardStructure.Card = Resources.CONTROL_BOARD;
            // Reference, fieldbus and address are blank for the control board; only its serial
            // number and version are read.
            ctrlBoardStructure.Reference = "";
            ctrlBoardStructure.SerialNumber = GetAttributeValue(ATTRIBUTE_CONTROL_BOARD_SERIAL_NUMBER);
            ctrlBoardStructure.FieldBus = "";
            ctrlBoardStructure.Address = "";
            ctrlBoardStructure.Version = GetAttributeValue(ATTRIBUTE_CONTROL_BOARD_VERSION);
            structureInfoList.Add(ctrlBoardStructure);

            DeviceStructure powerBoardStructure = new DeviceStructure();
            powerBoardStructure.Card = Resources.POWER_BOARD;
            powerBoardStructure.Reference = "";
            powerBoardStructure.SerialNumber = GetAttributeValue(ATTRIBUTE_POWER_BOARD_SERIAL_NUMBER);
            powerBoardStructure.FieldBus = "";
            powerBoardStructure.Address = "";
            powerBoardStructure.Version = GetAttributeValue(ATTRIBUTE_POWER_BOARD_VERSION);
            structureInfoList.Add(powerBoardStructure);

            DeviceStructure embeddedCommStructure = new DeviceStructure();
            embeddedCommStructure.Card = Resources.EMBEDDED_COMM_BOARD;
            embeddedCommStructure.Reference = "";
            embeddedCommStructure.SerialNumber = "";
            embeddedCommStructure.FieldBus = GetAttributeValue(ATTRIBUTE_DRIVE_EMBEDDED_COMM_FIELDBUS);
            embeddedCommStructure.Address = GetAttributeValue(ATTRIBUTE_DRIVE_EMBEDDED_COMM_FIELDBUS_ADDRESS);
            embeddedCommStructure.Version = "";
            structureInfoList.Add(embeddedCommStructure);

            // Card and Reference come from the OB1 parameter, while FieldBus and Address come from
            // the drive parameter. So if the OB1 parameter did not resolve but the drive parameter
            // did, this row has an empty name yet can still show a fieldbus and address.
            DeviceStructure optionBoardSlot1_1Structure = new DeviceStructure();
            optionBoardSlot1_1Structure.Card = GetAttributeOB1Value(OB1_NAME_PATH);
            optionBoardSlot1_1Structure.Reference = GetAttributeOB1Value(OB1_REFERENCE_PATH);
            optionBoardSlot1_1Structure.SerialNumber = "";
            optionBoardSlot1_1Structure.FieldBus = GetAttributeValue(ATTRIBUTE_OB1_FIELDBUS);
            optionBoardSlot1_1Structure.Address = GetAttributeValue(ATTRIBUTE_OB1_FIELDBUS_ADDRESS);
            optionBoardSlot1_1Structure.Version = "";
            structureInfoList.Add(optionBoardSlot1_1Structure);

            // The second and third option-board rows split their sources the same way, using the
            // OB2 and OB3 parameters respectively.
            DeviceStructure optionBoardSlot1_2Structure = new DeviceStructure();
            optionBoardSlot1_2Structure.Card = GetAttributeOB2Value(OB2_NAME_PATH);
            optionBoardSlot1_2Structure.Reference = GetAttributeOB2Value(OB2_REFERENCE_PATH);
            optionBoardSlot1_2Structure.SerialNumber = "";
            optionBoardSlot1_2Structure.FieldBus = GetAttributeValue(ATTRIBUTE_OB2_FIELDBUS);
            optionBoardSlot1_2Structure.Address = GetAttributeValue(ATTRIBUTE_OB2_FIELDBUS_ADDRESS);
            optionBoardSlot1_2Structure.Version = "";
            structureInfoList.Add(optionBoardSlot1_2Structure);

            DeviceStructure optionBoardSlot2Structure = new DeviceStructure();
            optionBoardSlot2Structure.Card = GetAttributeOB3Value(OB3_NAME_PATH);
            optionBoardSlot2Structure.Reference = GetAttributeOB3Value(OB3_REFERENCE_PATH);
            optionBoardSlot2Structure.SerialNumber = "";
            optionBoardSlot2Structure.FieldBus = GetAttributeValue(ATTRIBUTE_OB3_FIELDBUS);
            optionBoardSlot2Structure.Address = GetAttributeValue(ATTRIBUTE_OB3_FIELDBUS_ADDRESS);
            optionBoardSlot2Structure.Version = "";
            structureInfoList.Add(optionBoardSlot2Structure);

            return structureInfoList;
        }

        /// <summary>
        /// Concatenates 12 POWER_MODULE rows, then 16 AFE_MODULE rows and 16 BREAKING_UNIT_MODULE
        /// rows, giving 44 in total when every resource name is non-empty. Each attribute prefix
        /// ends in a space so that the index can be appended directly.
        /// </summary>
        private List<DeviceStructure> GetBricksInfo()
        {
            List<DeviceStructure> bricksInfo = new List<DeviceStructure>();            
            bricksInfo.AddRange(ReadBrickInfo(Resources.POWER_MODULE, 12, "Drive_PB Version ", "Drive_PB SerialNo "));
            bricksInfo.AddRange(ReadBrickInfo(Resources.AFE_MODULE, 16, "Drive_AFE Version ", "Drive_AFE SerialNo "));            
            bricksInfo.AddRange(ReadBrickInfo(Resources.BREAKING_UNIT_MODULE, 16, "Drive_BU Version ", "Drive_BU SerialNo "));           
            return bricksInfo;
        }

        /// <summary>
        /// Indexes run from 1 to numberOfBricks inclusive, so a count of 0 yields an empty list.
        /// For example, versionAttr "Drive_PB Version " with index 3 reads the attribute "Drive_PB
        /// Version 3", and that row's Card becomes brickName + " 3". A row is added for every index
        /// even when both values are empty. If brickName is null or empty, the attributes are still
        /// read but no rows are added. Reference, FieldBus, Address and Slot stay null on these
        /// rows.
        /// </summary>
        private List<DeviceStructure> ReadBrickInfo(string brickName, UInt16 numberOfBricks, string versionAttr, string serialNoAttr)
        {
            List<DeviceStructure> bricksInfo = new List<DeviceStructure>();
            for (int brickNumber = 1; brickNumber <= numberOfBricks; brickNumber++)
            {
                string version = GetAttributeValue(versionAttr + brickNumber.ToString());
                string serialNo = GetAttributeValue(serialNoAttr + brickNumber.ToString());
                if (!string.IsNullOrEmpty(brickName))
                {
                    bricksInfo.Add(new DeviceStructure { Card = brickName + " " + brickNumber.ToString(), SerialNumber = serialNo, Version = version });
                }
            }
            return bricksInfo;
        }

        /// <summary>
        /// Returns string.Empty rather than null when the drive parameter is missing or has no
        /// attribute of that name; otherwise it returns whatever AsString gives. The three OB
        /// variants below repeat this logic, each against its own cached parameter.
        /// </summary>
        private string GetAttributeValue(string attributeName)
        {
            string attributeValue = string.Empty;
            if (identificationParamter != null)
            {
                IAttribute attr = identificationParamter.GetAttribute(attributeName);
                if (attr != null)
                {
                    attributeValue = attr.AsString();
                }
            }
            return attributeValue;
        }

        /// <summary>
        /// Same lookup as GetAttributeValue, against the second option-board parameter.
        /// </summary>
        private string GetAttributeOB2Value(string attributeName)
        {
            string attributeValue = string.Empty;
            if (identificationOB2Paramter != null)
            {
                IAttribute attr = identificationOB2Paramter.GetAttribute(attributeName);
                if (attr != null)
                {
                    attributeValue = attr.AsString();
                }
            }
            return attributeValue;
        }

        /// <summary>
        /// Same lookup as GetAttributeValue, against the third option-board parameter.
        /// </summary>
        private string GetAttributeOB3Value(string attributeName)
        {
            string attributeValue = string.Empty;
            if (identificationOB3Paramter != null)
            {
                IAttribute attr = identificationOB3Paramter.GetAttribute(attributeName);
                if (attr != null)
                {
                    attributeValue = attr.AsString();
                }
            }
            return attributeValue;
        }

        /// <summary>
        /// Same lookup as GetAttributeValue, against the first option-board parameter.
        /// </summary>
        private string GetAttributeOB1Value(string attributeName)
        {
            string attributeValue = string.Empty;
            if (identificationOB1Paramter != null)
            {
                IAttribute attr = identificationOB1Paramter.GetAttribute(attributeName);
                if (attr != null)
                {
                    attributeValue = attr.AsString();
                }
            }
            return attributeValue;
        }
    }
}
