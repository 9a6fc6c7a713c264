/*
 * Reads identification data from a connected drive over the active protocol and writes it into the
 * topology parameter model. UpdateTopologyData checks the device type first when the topology does
 * not yet match. It then picks the Temp or Current drive identification parameter, connects, and
 * runs a fixed chain of readers; each reader returns false to stop the chain. The readers share
 * fields: the PWVU and PRT values, driveReference, the three option board type codes and the
 * currentValues dictionary, so the order of the chain decides what each step can see. Most
 * attribute writes go through UpdateInformationToProject onto the chosen identification parameter,
 * and the connection is closed in a finally block whatever the outcome.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Text.RegularExpressions;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using DD.FM;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.System;
using DriveTransportServices.DriveTransportTypes;
using MiviRia.TopologyPanel;
using FortisParametersManager;
using BriraTix.Properties;
using ParametersManager.Architecture;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Parameters;

namespace BriraTix.Identification
{
    /// <summary>
    /// Registered as the default service and handed the name "UpdateTopologyFromPhysical" by its
    /// base. Instance fields carry values from one step of an UpdateTopologyData run to the next,
    /// and currentValues also keeps its entries from one run to the next on the same instance.
    /// </summary>
    [DefaultService(true)]
    public class FortisUpdateTopologyFromPhysical : UpdateTopologyFromPhysical
    {
        #region Paths

        /// <summary>
        /// Chosen when the topology already matches, so the values read from the drive land in the
        /// current drive configuration.
        /// </summary>
        private const string PATH_CURRENT_DRIVE_IDENTIFICATION = "MDL#Topology|CFG#Drive_Current|PRM#Drive_Identification";
        /// <summary>
        /// Chosen when the topology does not match, so the values read from the drive land in the
        /// temporary drive configuration instead of the current one.
        /// </summary>
        private const string PATH_TEMP_DRIVE_IDENTIFICATION = "MDL#Topology|CFG#Drive_Temp|PRM#Drive_Identification";
        /// <summary>
        /// The firmware checks only test whether this attribute exists. When it is missing, the
        /// control board and drive firmware versions are written as read, with no fallback to a
        /// supported entry.
        /// </summary>
        private const string SUPPORTED_FIRMWARE = "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_Firmware Version|PPT#SupportedValues";

        #endregion

        #region Attribute Names

        /// <summary>
        /// Attribute names looked up on identificationParamter by UpdateInformationToProject. A
        /// name with no matching attribute on that parameter turns the write into a no-op and
        /// raises no error.
        /// </summary>
        private const string ATTRIBUTE_DRIVE_VERSION = "Drive_Firmware Version";
        private const string ATTRIBUTE_DRIVE_REFERENCE = "Drive_Reference";
        private const string ATTRIBUTE_DRIVE_PWVU = "Drive_PWVU";
        private const string ATTRIBUTE_DRIVE_DISPLAYED_REFERENCE = "Drive_Displayed Reference";
        private const string ATTRIBUTE_DRIVE_VENDOR_NAME = "Drive_VendorName";
        private const string ATTRIBUTE_DRIVE_SERIAL_NUMBER = "Drive_Product serial number";
        private const string ATTRIBUTE_POWER_BOARD_SERIAL_NUMBER = "Drive_Internal Card 2 Info.SerialNumber";
        private const string ATTRIBUTE_POWER_BOARD_VERSION = "Drive_Internal Card 2 Info.Version";
        private const string ATTRIBUTE_CONTROL_BOARD_SERIAL_NUMBER = "Drive_Internal Card 1 Info.SerialNumber";
        private const string ATTRIBUTE_CONTROL_BOARD_VERSION = "Drive_Internal Card 1 Info.Version";
        private const string ATTRIBUTE_OPTION_BOARD_1_SERIAL_NUMBER = "Drive_Option Board 1 Info.SerialNumber";
        private const string ATTRIBUTE_OPTION_BOARD_1_VERSION = "Drive_Option Board 1 Info.Version";
        private const string ATTRIBUTE_OPTION_BOARD_O1CT = "Drive_O1CT";
        private const string ATTRIBUTE_OPTION_BOARD_2_SERIAL_NUMBER = "Drive_Option Board 2 Info.SerialNumber";
        private const string ATTRIBUTE_OPTION_BOARD_2_VERSION = "Drive_Option Board 2 Info.Version";
        private const string ATTRIBUTE_OPTION_BOARD_O2CT = "Drive_O2CT";
        private const string ATTRIBUTE_OPTION_BOARD_O3CT = "Drive_O3CT";
        private const string ATTRIBUTE_OPTION_BOARD_3_VERSION = "Drive_Option Board 3 Info.Version";
        private const string ATTRIBUTE_OPTION_BOARD_3_SERIAL_NUMBER = "Drive_Option Board 3 Info.SerialNumber";
        private const string ATTRIBUTE_DRIVE_VGP = "Drive_VGP";
        private const string ATTRIBUTE_DRIVE_SUPPLY_VOLTAGE = "Drive_Supply Voltage";
        private const string ATTRIBUTE_DRIVE_NOMINAL_POWER = "Drive_Nominal Power";
        private const string ATTRIBUTE_DRIVE_NOMINAL_CURRENT = "Drive_Nominal Current";
        private const string ATTRIBUTE_HARDWARE_TYPE = "Drive_HardwareType";
        private const string ATTRIBUTE_FAMILY = "Drive_Family";
        /// <summary>
        /// Formatted with the kernel's DomainId in UpdatePanIdToModel to find the parameters
        /// manager brick of the device model, where the PAN values are stored.
        /// </summary>
        private const string MODEL_PATH = "{0}#DEV#Drive#DeviceModule.CD.ParameterModel";
        /// <summary>
        /// Model, configuration and attribute names used together to reach one PAN parameter's
        /// value inside that brick.
        /// </summary>
        private const string DEVICE_PARAMETERS = "DeviceParameters";
        private const string RAM_CONFIGURATION = "RAM";
        private const string VALUE_ATTRIBUTE = "Value";

        /// <summary>
        /// Each prefix ends with a space, and UpdateBrickInformationToModel appends the brick
        /// number to it. For example, power brick 103 gives "Drive_PB Version 103" and "Drive_PB
        /// SerialNo 103".
        /// </summary>
        private const string ATTR_PB_SERIALNO = "Drive_PB SerialNo ";
        private const string ATTR_PB_VERSION = "Drive_PB Version ";
        private const string ATTR_AFE_SERIALNO = "Drive_AFE SerialNo ";
        private const string ATTR_AFE_VERSION = "Drive_AFE Version ";
        private const string ATTR_BU_SERIALNO = "Drive_BU SerialNo ";
        private const string ATTR_BU_VERSION = "Drive_BU Version ";

        /// <summary>
        /// Both are filled at the start of each UpdateTopologyData run, before any other read, and
        /// are read later by UpdateReference. A failed read leaves 0 in either one.
        /// </summary>
        private ushort PWVUValue, PRTValue;
        private const string ATTRIBUTE_DRIVE_FIELDBUS = "Drive_Fieldbus";
        private const string ATTRIBUTE_DRIVE_FIELDBUS_ADDRESS = "Drive_FieldbusAddress";
        private const string ATTRIBUTE_DRIVE_EMBEDDED_COMM_FIELDBUS = "Drive_Embedded Card Fieldbus";
        private const string ATTRIBUTE_DRIVE_EMBEDDED_COMM_FIELDBUS_ADDRESS = "Drive_Embedded Card Fieldbus Address";
        private const string ATTRIBUTE_OB1_FIELDBUS_ADDRESS = "Drive_Option Board 1 Fieldbus Address";
        private const string ATTRIBUTE_OB1_FIELDBUS = "Drive_Option Board 1 Fieldbus";
        private const string ATTRIBUTE_OB2_FIELDBUS_ADDRESS = "Drive_Option Board 2 Fieldbus Address";
        private const string ATTRIBUTE_OB2_FIELDBUS = "Drive_Option Board 2 Fieldbus";
        private const string ATTRIBUTE_OB3_FIELDBUS = "Drive_Option Board 3 Fieldbus";
        private const string ATTRIBUTE_ETHERNET_BOARD_VERSION = "Drive_Internal Card 6 Info.Version";
        private const string ATTRIBUTE_ETHERNET_BOARD_SERIAL_NUMBER = "Drive_Internal Card 6 Info.SerialNumber";
        private const string ATTRIBUTE_DRIVE_OCCT = "Drive_OCCT";
        private const string ATTRIBUTE_DRIVE_DRIVEFIRMWARE = "Drive_DriveFirmware";

        // Communication Identification Parameters
        private const ushort ADD_PARAMETER_ADD = 6001;
        /// <summary>
        /// Parameter addresses for GetCommunicationDetails. ADD_PARAMETER_ADD is always requested,
        /// while the other two are requested only when an option board slot holds a matching type
        /// code.
        /// </summary>
        private const ushort ADRC_PARAMETER_ADD = 6601;
        private const ushort ADCO_PARAMETER_ADD = 6051;

        /// <summary>
        /// Option board type codes compared with O1ctType, O2ctType and O3ctType. Two of them are
        /// also passed as object ids, for the control board and power board reads.
        /// </summary>
        private const ushort OB_CANOPEN_DAISY_CHAIN = 130;
        private const ushort OB_CANOPEN_OPEN_TERMINAL = 131;
        private const ushort OB_CANOPEN_SUBD9 = 17;
        private const ushort OB_DEVICENET = 18;
        private const ushort OB_PROFIBUS_DPV1 = 15;
        private const ushort OB_PROFIBUS_STRAIGHT_CONNECTOR = 52;
        private const ushort OB_ETHERNETIP_MODBUSTCP = 135;
        private const ushort OB_PROFINET = 37;
        private const ushort OB_POWERLINK = 34;

        /// <summary>
        /// Read through systemDevice.extraDataParametersManager in UpdateDeviceName, where it
        /// receives the name decoded from the device.
        /// </summary>
        private const string DEVICE_NAME_PATH = "MDL#Environment|CFG#ProjectInformation|ATB#DeviceName";
        /// <summary>
        /// Element name of the parameters manager brick holding both the downgraded-communication
        /// flag and the current communication protocol attribute.
        /// </summary>
        private const string EXTRADATAPM = "FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
        /// <summary>
        /// Set to true by GetControlBoardInformation when the control board version is not
        /// supported, and read by GetDeviceVGPInformation later in the same run.
        /// </summary>
        private const string DOWNGRADEDCOMPATH = "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#CommunicationMode|PRM#DowngradedCom|ATB#value";
        /// <summary>
        /// Relative to the data folder. GetDeviceCharacteristics turns it into either an absolute
        /// path or the path of an extracted copy.
        /// </summary>
        private const string _ReferenceFilterConfigurationFilePath = @"data\TopologyFiles\ReferenceFilterConfiguration";
        #endregion

        #region Private Members

        /// <summary>
        /// Service names for ExecuteCommunicationService. Object reads are expected to return a
        /// bool and a ReadObjectResult[], and parameter reads a bool and a ReadParamResult[].
        /// </summary>
        private const string ReadObjectsActionID = "ReadObjects";
        private const string ReadParamsNonConsService = "ReadParamsNonCons";

        /// <summary>
        /// Target of every UpdateInformationToProject write. Chosen at the start of each run
        /// between the Temp and Current drive identification.
        /// </summary>
        private IParameter identificationParamter;
        /// <summary>
        /// Set by UpdateReference from the raw reply text, possibly with "C" appended.
        /// GetReferenceDetails and UpdateMceName read it later in the run. An empty reply leaves
        /// the previous value.
        /// </summary>
        private string driveReference;
        /// <summary>
        /// The service owner passed to the constructor. GetParameterValue and the supported
        /// firmware checks use its protocol and parameter managers directly.
        /// </summary>
        private IDeviceBrick deviceBrick;
        private IdentificationTools identificationTools;
        private Regex regularExpForDeviceType;

        /// <summary>
        /// Type codes decoded from the three option board reads. GetCommunicationDetails uses them
        /// to pick address parameters and fieldbus names. An empty slot reply leaves the previous
        /// value in place.
        /// </summary>
        private short O1ctType;
        private short O2ctType;
        private short O3ctType;

        /// <summary>
        /// Family names compared with ReferenceInfo.Family in UpdateRefernceDetails to choose the
        /// nominal power format and the hardware type text.
        /// </summary>
        private const string STANDARD = "Standard";
        private const string IP21 = "IP21";
        private const string IP55 = "IP55";
        private const string MCE = "MCE";
        private const string MCECompact = "MCECompact";
        private const string MCELHD = "MCELHD";
        private const string APMSTD = "APMStandard";
        private const string APMLOWHARMONIC = "APMLowHarmonic";
        private const string MULTIDRIVE = "MultiDrive";
        private const string FSP = "FSP";
        private ushort ADD_PARAMETER_INDEX = 0;

        /// <summary>
        /// Payload sent with the OnParameterChanged event once PAN ids or the device name have
        /// changed.
        /// </summary>
        private const string ON_PARAMETER_CHANGED_ROOT = "<OnParameterChanged/>";
        /// <summary>
        /// Attribute name to value pairs gathered by GetCommunicationDetails and then written in
        /// one pass. Entries are only added and never replaced or removed, so the first value
        /// stored for a key wins.
        /// </summary>
        private Dictionary<string, string> currentValues = new Dictionary<string, string>();
        private ushort commProtocol = 100;

        #endregion

        #region Public Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="FortisUpdateTopologyFromPhysical"/> class.
        /// </summary>
        /// <param name="serviceOwner">The service owner.</param>
        public FortisUpdateTopologyFromPhysical(IDeviceBrick serviceOwner)
            : base("UpdateTopologyFromPhysical", serviceOwner)
        {
            // Kept in its own field so the class can reach the owner's ProtocolsManager and
            // ParametersManager without going through the base class.
            deviceBrick = serviceOwner;

            // Matches any identification containing "ATV9".
            this.regularExpForDeviceType = new Regex("ATV9.*");
            // Built once from the owner. It supplies the drive compatibility data words used by
            // TestType and the supported firmware list used by the firmware checks.
            this.identificationTools = new IdentificationTools(deviceBrick);
        }

        /// <summary>
        /// Updates the topology.
        /// </summary>
        /// <param name="updateTopoArguments">The update topo arguments.</param>
        /// <returns></returns>
        public override bool UpdateTopologyData(object[] updateTopoArguments)
        {
            bool result = false;

            // The type check runs only when the topology does not already match. A mismatch aborts
            // before any connection for the identification reads.
            if (!IsTopologyMatch && !this.TestType())
            {
                // Nothing has been read or written at this point, and no connection is left open,
                // because TestType disconnects in its own finally block.
                this.kernel.ServicesManager.NotifyError(ErrorLevel.RecoverableError, Resources.DTM_DEVICE_TYPE_MISMATCH);
                return false;
            }

            // Without a topology match, all writes go to the Temp drive configuration, otherwise
            // to the Current one.
            bool isOffline = !IsTopologyMatch;
            if (isOffline)
            {
                // The as cast gives null when the element is not an IParameter, and then every
                // UpdateInformationToProject call in the run does nothing.
                identificationParamter = this.parametersManager.GetElement(PATH_TEMP_DRIVE_IDENTIFICATION) as IParameter;
            }
            else
            {
                identificationParamter = this.parametersManager.GetElement(PATH_CURRENT_DRIVE_IDENTIFICATION) as IParameter;
            }

            // Any exception in the chain turns into a false result. Steps that already ran keep
            // their writes, so the model can be left partly updated.
            try
            {
                if ((this.protocolsManager != null) && (this.protocolsManager.GetActiveProtocol() != null))
                {
                    // Connects only when an active protocol exists. TestType has already
                    // disconnected, so this opens a fresh connection for the identification reads.
                    this.protocolsManager.Connect(new object[0]);
                }

                //PWVU Read
                const ushort add_par2032 = 2032;
                // PWVU and PRT must be read before GetDeviceInfo, because UpdateReference uses
                // both to decide whether to append "C" to the reference. A failed read leaves 0.
                PWVUValue = GetParameterValue(add_par2032);

                //PRT Read
                const ushort add_par3009 = 3009;
                PRTValue = GetParameterValue(add_par3009);
                // Order matters. The control board runs first because it may set the
                // downgraded-communication flag that GetDeviceVGPInformation checks, and because
                // UpdateReference reads the control board version it writes. GetDeviceInfo sets
                // driveReference, which GetDeviceCharacteristics and GetCabinetIdentification use.
                // The option board reads fill O1ctType..O3ctType before GetCommunicationDetails
                // uses them.
                result = this.GetControlBoardInformation();

                if (result)
                {
                    // Reads the vendor name and product reference. It sets driveReference, and
                    // with it the reference attributes, which need the PWVU and PRT values read
                    // above.
                    result = this.GetDeviceInfo();
                }

                if (result)
                {
                    // Returns true only when the serial number, Ethernet card and firmware reads
                    // all come back well formed.
                    result = this.GetDriveProductIdentification();
                }
                if (result)
                {
                    // The VGP read does not affect result, so a missing VGP never stops the chain.
                    this.GetDeviceVGPInformation(isOffline);
                }

                if (result)
                {
                    result = this.GetPowerBoardInformation();
                }

                if (result)
                {
                    // 138, 139 and 140 are 0x008a, 0x008b and 0x008c, the three slot ids that
                    // GetOptionBoardInformation tests when it stores type codes and picks
                    // attribute names.
                    result = this.GetOptionBoardInformation(138); //OB1
                }

                if (result)
                {
                    result = this.GetOptionBoardInformation(139); //OB2
                }

                if (result)
                {
                    result = this.GetOptionBoardInformation(140); //OB3
                }

                if (result)
                {
                    // Reads the reference catalogue file, not the device, and returns false only
                    // when kernel is null.
                    result = this.GetDeviceCharacteristics();
                }

                if (result)
                {
                    // Returns false only when the device name reply is malformed or does not hold
                    // exactly one result.
                    result = this.GetDeviceName();
                }

                if (result)
                {
                    // Returns false when the parameter reply lacks two elements or a bool status.
                    // The IP address and fieldbus values are still gathered and written before it
                    // returns.
                    result = this.GetCommunicationDetails();
                }

                if (result)
                {
                    // Catches its own exceptions and returns false for them, so a failure here
                    // stops only the brick step after it.
                    result = GetCabinetIdentification();
                }

                if (result)
                {
                    // update brick information
                    result = GetBrickInformation();
                }

            }
            catch (Exception)
            {
                // The exception is swallowed without an error notification, so callers see only
                // false.
                result = false;
            }
            finally
            {
                // Uses the same condition as the connect above, so each Connect made in this
                // method is paired with one Disconnect.
                if ((this.protocolsManager != null) && (this.protocolsManager.GetActiveProtocol() != null))
                {
                    this.protocolsManager.Disconnect(new object[0]);
                }
            }

            return result;
        }

        /// <summary>
        /// Reads the sub-brick list object, then reads each power, AFE and BU brick it names and
        /// writes their version and serial number. It returns true in every case that does not
        /// throw, so brick failures never stop the chain.
        /// </summary>
        private bool GetBrickInformation()
        {


            // Stays empty unless the configuration read succeeds, and then the method returns true
            // with nothing read.
            Dictionary<TopologyBoardType, List<ushort>> parametersTobeFetched = new Dictionary<TopologyBoardType, List<ushort>>();

            // 0x0091 is the object whose reply is parsed as the brick list by
            // GetBrickInformationObjectIds.
            object[] objs = new object[] { (ushort)0x0091 };
            object[] args = protocolsManager.ExecuteCommunicationService(ReadObjectsActionID, objs);
            // The reply must have exactly two elements, a bool and a result array holding one
            // item. Any other shape leaves the dictionary empty.
            if ((args != null) && (args.Length == 2) && (args[0] is bool) && (args[1] is ReadObjectResult[]))
            {
                ReadObjectResult[] results = (ReadObjectResult[])args[1];
                if ((results != null) && (results.Length == 1))
                {
                    ReadObjectResult result = results[0];
                    // The brick list is parsed only when the reply status equals this value.
                    // Otherwise no bricks are read, and the method still returns true.
                    if (result.result == eReadWriteObj.READ_OBJECTS_RESP_APPLICATION_ERROR)
                    {
                        byte[] configInfoResult = result.value;
                        // Throws when the buffer is shorter than its count byte demands. The
                        // exception reaches the catch in UpdateTopologyData and ends the run with
                        // false.
                        parametersTobeFetched = GetBrickInformationObjectIds(configInfoResult);

                    }
                }
            }
            if ((parametersTobeFetched != null) && (parametersTobeFetched.Count > 0))
            {
                // Each listed object id gets its own read request, and a failed or malformed reply
                // for one brick does not stop the others.
                foreach (KeyValuePair<TopologyBoardType, List<ushort>> result in parametersTobeFetched)
                {
                    foreach (ushort subBrickId in result.Value)
                    {
                        this.ReadBrickInformation(result.Key, subBrickId);
                    }

                }


            }
            return true;
        }

        /// <summary>
        /// Reads one brick object by id and, when the reply status matches, decodes its serial
        /// number and version and writes them under numbered attribute names.
        /// </summary>
        private void ReadBrickInformation(TopologyBoardType brickType, ushort id)
        {
            ushort brickId = id;
            // All brick versions start at byte 50. The serial number offset depends on the brick
            // type, with 30 as the default.
            int productVersionIndex = 50;
            int productSerialNumberIndex = 30;
            switch (brickType)
            {
                case TopologyBoardType.AFE_BRICK:
                    // AFE and BU bricks share the serial number offset 22, and power bricks use
                    // 10.
                    productSerialNumberIndex = 22;
                    break;
                case TopologyBoardType.POWER_BRICK:
                    productSerialNumberIndex = 10;
                    break;
                case TopologyBoardType.BU_BRICK:
                    productSerialNumberIndex = 22;
                    break;
            }
            object[] objs = new object[] { brickId };
            object[] args = protocolsManager.ExecuteCommunicationService(ReadObjectsActionID, objs);
            if ((args != null) && (args.Length == 2) && (args[0] is bool) && (args[1] is ReadObjectResult[]))
            {
                ReadObjectResult[] results = (ReadObjectResult[])args[1];
                if ((results != null) && (results.Length == 1))
                {
                    ReadObjectResult result = results[0];
                    if (result.result == eReadWriteObj.READ_OBJECTS_RESP_APPLICATION_ERROR)
                    {
                        // GetSerialNumber returns an empty string when the value is shorter than
                        // the offset plus 20 or fails its format checks. The empty string is still
                        // written.
                        string serialNumber = GetSerialNumber(result, productSerialNumberIndex);
                        // With index 50 the value must be longer than 52 bytes, otherwise the
                        // version is empty.
                        string version = FormatVersionToString(result, productVersionIndex);
                        UpdateBrickInformationToModel(brickType, brickId, serialNumber, version);
                    }

                }
            }
        }

        /// <summary>
        /// Builds the two attribute names from the brick type and object id, then writes version
        /// and serial number into the identification parameter.
        /// </summary>
        private void UpdateBrickInformationToModel(TopologyBoardType brickType, ushort brickObjectId, string serialNumber, string version)
        {

            string versionAttributeName = string.Empty;
            string serialNumberAttributeName = string.Empty;
            // Drops the first hex digit of the object id, parses the rest as a decimal number and
            // adds one to get the brick number used in the attribute name. For example, 0x3102
            // gives "3102", then "102", so the attributes end in 103. If the remainder does not
            // parse, brickAddr stays 0 and no one is added.
            string brickObjAddr = brickObjectId.ToString("X").Substring(1);

            ushort brickAddr = 0;
            if (ushort.TryParse(brickObjAddr, out brickAddr))
            {
                // Example continued: object 0x3001 gives "3001", then "001", which parses as 1, so
                // the brick number is 2.
                brickAddr += 1;
            }

            // Any other brick type leaves both names empty, so the two checks below skip the
            // writes.
            switch (brickType)
            {
                case TopologyBoardType.POWER_BRICK:
                    versionAttributeName = ATTR_PB_VERSION + brickAddr.ToString();
                    serialNumberAttributeName = ATTR_PB_SERIALNO + brickAddr.ToString();

                    break;
                case TopologyBoardType.AFE_BRICK:
                    versionAttributeName = ATTR_AFE_VERSION + brickAddr.ToString();
                    serialNumberAttributeName = ATTR_AFE_SERIALNO + brickAddr.ToString();

                    break;
                case TopologyBoardType.BU_BRICK:
                    versionAttributeName = ATTR_BU_VERSION + brickAddr.ToString();
                    serialNumberAttributeName = ATTR_BU_SERIALNO + brickAddr.ToString();

                    break;
            }

            if (!string.IsNullOrEmpty(versionAttributeName))
            {
                this.UpdateInformationToProject(versionAttributeName, version);
            }

            if (!string.IsNullOrEmpty(serialNumberAttributeName))
            {
                this.UpdateInformationToProject(serialNumberAttributeName, serialNumber);
            }


        }

        /// <summary>
        /// Decodes the brick list reply into a map from brick type to object ids. Only power, AFE
        /// and BU entries are kept, in the order they appear.
        /// </summary>
        private Dictionary<TopologyBoardType, List<ushort>> GetBrickInformationObjectIds(byte[] configInfoResult)
        {
            // i is the read cursor shared by the count byte, each type byte and each pair of id
            // bytes.
            int i = 0;
            // The first byte is the entry count. The buffer must hold 1 + 3 × count bytes, or the
            // indexing below throws.
            ushort noOfSubBricks = Convert.ToUInt16(configInfoResult[i++]);
            Dictionary<TopologyBoardType, List<ushort>> parametersTobeFetched = new Dictionary<TopologyBoardType, List<ushort>>();
            // Each entry is three bytes: a type byte read through i++, then a two-byte big-endian
            // object id skipped by the loop's i += 2. A `continue` still runs that increment, so
            // skipped types stay aligned. For example, {2, 3,0x30,0x01, 4,0x40,0x02} yields
            // POWER_BRICK 0x3001 and AFE_BRICK 0x4002.
            for (int j = 0; j < noOfSubBricks; j++, i += 2)
            {
                ushort brickIdentification = Convert.ToUInt16(configInfoResult[i++]);
                switch ((TopologyBoardType)brickIdentification)
                {
                    case TopologyBoardType.POWER_BRICK:
                        // Each type gets one list, created the first time its type byte appears.
                        // Later entries of the same type are appended to that list.
                        if (!parametersTobeFetched.ContainsKey(TopologyBoardType.POWER_BRICK))
                        {
                            parametersTobeFetched.Add(TopologyBoardType.POWER_BRICK, new List<ushort>());
                        }
                        break;

                    case TopologyBoardType.AFE_BRICK:
                        if (!parametersTobeFetched.ContainsKey(TopologyBoardType.AFE_BRICK))
                        {
                            parametersTobeFetched.Add(TopologyBoardType.AFE_BRICK, new List<ushort>());
                        }
                        break;
                    case TopologyBoardType.BU_BRICK:
                        if (!parametersTobeFetched.ContainsKey(TopologyBoardType.BU_BRICK))
                        {
                            parametersTobeFetched.Add(TopologyBoardType.BU_BRICK, new List<ushort>());
                        }
                        break;
                    case TopologyBoardType.OPTION_MODULE:
                    case TopologyBoardType.CABINET:
                    // Option modules, cabinets and unknown type bytes get no list, so only power,
                    // AFE and BU bricks are read back.
                    default:
                        continue;
                }
                // At this point i points at the id's high byte, and the loop's i += 2 moves past
                // both id bytes.
                int subBId = ConvertToInt(new byte[]{configInfoResult[i],configInfoResult[i+1]});
                // The two-byte value always fits in a ushort, so the cast keeps it exactly. For
                // example, 0x30 and 0x01 give 12289.
                parametersTobeFetched[(TopologyBoardType)brickIdentification].Add((ushort)subBId);


            }
            return parametersTobeFetched;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Connects, reads the compatibility data words, builds the identification text and checks
        /// the accepted code, then disconnects. It returns true only when the regex matches and the
        /// code is accepted.
        /// </summary>
        private bool TestType()
        {
            string identification = string.Empty;
            bool typeAccepted = false;
            ushort[] objs = null;
            try
            {
                if ((this.protocolsManager != null) && (this.protocolsManager.GetActiveProtocol() != null))
                {
                    this.protocolsManager.Connect(new object[0]);
                    // Read only when an active protocol exists. Otherwise objs stays null and the
                    // method returns false.
                    objs = this.identificationTools.GetDriveCompatibilityDatas();
                }

                // Fewer than four words leaves the identification empty and typeAccepted false.
                if ((objs != null) && (objs.Length > 3))
                {
                    // Only words 0 and 1 are used, which gives four characters of identification
                    // text.
                    for (ushort index = 0; index < 2; index++)
                    {
                        // Each of the first two words is turned into two ASCII characters from its
                        // hex digits. For example, 0x4142 gives "AB". Each word must print as four
                        // hex digits for the pairing below to work.
                        identification += this.ConvertHexStringToString(objs[index].ToString("X"));
                    }

                    // objs[9] must equal one of the two accepted codes. The second code also asks
                    // the user, and answering No rejects the device.
                    typeAccepted = (objs.Length > 9) && ((objs[9] == 0x44) || (objs[9] == 0x694C));

                    // The dialog appears only for the second accepted code and only when kernel is
                    // set.
                    if ((objs[9] == 0x694C) && this.kernel != null)
                    {
                        // The UI culture is applied to Resources first, so the dialog title and
                        // message appear in the user's language.
                        CultureInfo culture = this.kernel.ServicesManager.GetUICulture();
                        if (culture != null)
                        {
                            Resources.Culture = culture;
                        }

                        // No is the default button. Any answer other than No keeps the device
                        // accepted.
                        if (systemDevice.functionManager.DisplayMessageDialogBox(new MsgConf(MsgIco.WARNING, MsgStyle.YESNO, MsgBt.NO, Resources.COMMAND_DISCONNECT_SAFETY_DIALOGBOX_TITLE), new List<string> { Resources.Message_C1CTMismatch }) == MsgBt.NO)
                        {
                            typeAccepted = false;
                        }
                    }
                }
            }
            catch
            {
                // After a failure, the return value still combines whatever identification and
                // typeAccepted held when the exception was thrown.
                this.kernel.ServicesManager.NotifyError(ErrorLevel.RecoverableError, Resources.REF_UNREADABLE);
            }
            finally
            {
                if ((this.protocolsManager != null) && (this.protocolsManager.GetActiveProtocol() != null))
                {
                    this.protocolsManager.Disconnect(new object[0]);
                }
            }

            // The regex is not anchored, so "ATV9" may appear anywhere in the four characters. A
            // failed read leaves identification empty and returns false.
            return this.regularExpForDeviceType.IsMatch(identification) && typeAccepted;
        }

        /// <summary>
        /// Turns a string of hex digit pairs into characters, one character per pair. Each pair is
        /// parsed as base 16 and cast to char.
        /// </summary>
        public string ConvertHexStringToString(string hexStr)
        {
            string tmpStr = "";
            // Consumes two hex digits per character, so hexStr must have even length or Substring
            // throws.
            for (; hexStr.Length > 0; hexStr = hexStr.Substring(2, hexStr.Length - 2))
            {
                // Each pass takes the first two digits, and the loop's update step drops them from
                // hexStr.
                tmpStr = tmpStr + Convert.ToChar(Convert.ToUInt32(hexStr.Substring(0, 2), 16)).ToString();
            }
            return tmpStr;
        }

        //added for PWVU
        private ushort GetParameterValue(ushort ParamAddress)
        {
            // Reads one parameter by address through the non-consecutive parameter service. Any
            // unexpected reply shape returns 0, which callers cannot tell apart from a real 0.
            ushort nRetValue = 0;
            object[] objs = new object[] { ParamAddress };
            // Goes through deviceBrick.ProtocolsManager rather than the inherited protocolsManager
            // field that the other reads use.
            object[] reply = deviceBrick.ProtocolsManager.ExecuteCommunicationService(ReadParamsNonConsService, objs);

            if (reply != null && reply.Length != 0 && reply[0] is bool && reply[1] is ReadParamResult[])
            {
                ReadParamResult[] results = (ReadParamResult[])reply[1];
                if ((results != null) && (results.Length == 1))
                {
                    // Only a reply with exactly one result gives a value, converted to ushort.
                    nRetValue = Convert.ToUInt16(results[0].value);
                }
            }
            return nRetValue;
        }

        /// <summary>
        /// Reads the VGP object and writes its first word to the identification attribute, unless
        /// communication is downgraded.
        /// </summary>
        private void GetDeviceVGPInformation(bool refreshTopologyData)
        {
            // Skipped when the downgraded flag is set, which GetControlBoardInformation may have
            // done in the same run.
            bool isDowngraded = ((IAttribute)kernel.ElementsProvider.GetElement<ParametersManagerBrick>(
                 EXTRADATAPM).GetElement(DOWNGRADEDCOMPATH)).AsBoolean();

            if (!isDowngraded)
            {
                // Only the first two bytes of this object's reply are used.
                object[] objs = new object[] { (ushort)129 };
                object[] args = this.protocolsManager.ExecuteCommunicationService(ReadObjectsActionID, objs);
                if ((args != null) && (args.Length == 2) && (args[0] is bool) && (args[1] is ReadObjectResult[]))
                {
                    ReadObjectResult[] results = (ReadObjectResult[])args[1];
                    if ((results != null) && (results.Length == 1))
                    {
                        
                        
                        byte[] reslt = results[0].value;
                        // The cast to short makes replies above 0x7FFF negative.
                        short hwType = (short)ConvertToInt(new byte[] { reslt[0], reslt[1] });
                        UpdateInformationToProject(ATTRIBUTE_DRIVE_VGP, hwType);
                    }
                }
            }
        }

        /// <summary>
        /// Combines the first two bytes of the array into a 16-bit value held in an int. Any bytes
        /// after the second are ignored.
        /// </summary>
        public int ConvertToInt(byte[] inTwoBytePassword)
        {
            byte msb = inTwoBytePassword[0];
            int lsb = (int)inTwoBytePassword[1];
            // Big-endian: the first byte is high. For example, {0x12, 0x34} gives 0x1234 = 4660.
            int value = (msb << 8) + lsb;
            return value;
        }

        /// <summary>
        /// Resolves the path of the reference catalogue file and passes it, with driveReference, to
        /// GetReferenceDetails. Returns true whenever kernel is present.
        /// </summary>
        private bool GetDeviceCharacteristics()
        {
            bool result = false;
            string dataPath = string.Empty;
            if (kernel != null)
            {
                if (kernel != null && kernel.FilesManager.DataFolderZipped)
                {
                    // When the data folder is zipped, the file is first extracted to isolated
                    // storage and that copy is read.
                    dataPath = kernel.FilesManager.ExtractFileToIsoLatedStorage(_ReferenceFilterConfigurationFilePath)[0];
                }

                else
                {
                    // Without zipping, the catalogue is read in place from the absolute data path.
                    dataPath = kernel.GetFullAbsoluteDataPath(null, _ReferenceFilterConfigurationFilePath);
                }
                // Exceptions from the lookup propagate, and result is set only after it returns.
                this.GetReferenceDetails(this.driveReference, dataPath);
                result = true;
            }

            return result;
        }
        
        /// <summary>
        /// Normalizes the reference, deserializes the reference catalogue and writes the details of
        /// the matching entry. An entry matches either exactly or after its trailing "C" is
        /// dropped.
        /// </summary>
        private void GetReferenceDetails(string reference, string binaryConfigFilePath)
        {
            bool found = false;

            // Same suffix stripping as in UpdateReference. The two must stay identical, or the
            // file lookup will miss references that the model accepts.
            if (reference.EndsWith("X1") || reference.EndsWith("X2") || reference.EndsWith("X3") || reference.EndsWith("X4") || reference.EndsWith("X5"))
            {
                reference = reference.Remove(reference.Length - 2);
            }
            else if (reference.EndsWith("X"))
            {
                if (reference.StartsWith("ATV960") || reference.StartsWith("ATV980") || reference.StartsWith("ATV993"))
                    reference = reference.Remove(reference.Length - 1);
            }


            // The file must exist. An open or deserialization failure throws out of this method
            // and is caught by the broad catch in UpdateTopologyData, which ends the chain.
            using (System.IO.Stream stream = File.Open(binaryConfigFilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read, FileShare.Read))
            {
                BinaryFormatter bformatter = new BinaryFormatter();
                // The binder rejects types outside mscorlib, System and the assembly of the
                // collection type, plus delegate holders and System.Security types. Returning null
                // lets the formatter resolve allowed types itself.
                bformatter.Binder = new ReferenceConfigurationBinder();


                // The as cast gives null for any other root type, and then nothing matches and the
                // family falls back to Standard.
                FamilyFirmwareReferenceInfoCollection config =
                    bformatter.Deserialize(stream) as FamilyFirmwareReferenceInfoCollection;

                if (config != null)
                {
                    // Families are scanned in stored order. The break leaves only the inner loop,
                    // so a later family holding the same reference also matches and overwrites the
                    // details.
                    foreach (FamilyFirmWareReferenceInfo familyInfo in config.FamilyFirmWareReferenceInfoCollObj)
                    {
                        if(familyInfo != null)
                        {
                            foreach (ReferenceInfo refInfo in familyInfo.ReferenceInfoCollection)
                            {
                                if (refInfo != null && refInfo.Reference == reference)
                                {
                                    UpdateRefernceDetails(refInfo);
                                    found = true;
                                    break;
                                }
                                else if (refInfo != null && refInfo.Reference.EndsWith("C") && refInfo.Reference.Remove(refInfo.Reference.Length - 1) == reference)
                                {
                                    UpdateRefernceDetails(refInfo);
                                    found = true;
                                    break;
                                }
                            }
                        }
                        
                    }
                }
            }


            // With no match, only the family is set to Standard. Supply voltage, power, current
            // and hardware type keep their previous values.
            if (!found)
            {
                UpdateInformationToProject(ATTRIBUTE_FAMILY, STANDARD);
            }
        }
        /// <summary>
        /// Writes supply voltage, nominal power, nominal current, hardware type and family from one
        /// catalogue entry, in that order.
        /// </summary>
        private void UpdateRefernceDetails(ReferenceInfo referenceInfo)
        {
            if (referenceInfo != null)
            {
                // Both branches tag the voltage with "ThreePhase". The branches differ only in
                // which voltage text comes before it.
                if (string.IsNullOrEmpty(referenceInfo.SinglePhase))
                {
                    UpdateInformationToProject(ATTRIBUTE_DRIVE_SUPPLY_VOLTAGE, referenceInfo.ThreePhase + "/" + "ThreePhase");
                }
                else
                {
                    UpdateInformationToProject(ATTRIBUTE_DRIVE_SUPPLY_VOLTAGE, referenceInfo.SinglePhase + "/" + "ThreePhase");
                }

                // The Standard family always joins Power and HP with a slash, even when one is
                // empty. For example, Power "5.5" with an empty HP gives "5.5/".
                if (referenceInfo.Family == STANDARD)
                {
                    UpdateInformationToProject(ATTRIBUTE_DRIVE_NOMINAL_POWER, referenceInfo.Power + "/" + referenceInfo.HP);
                }
                else if (referenceInfo.Family == APMSTD || referenceInfo.Family == APMLOWHARMONIC)
                {
                    // APM families drop the slash and the empty part when either value is missing.
                    if (string.IsNullOrEmpty(referenceInfo.HP))
                    {
                        UpdateInformationToProject(ATTRIBUTE_DRIVE_NOMINAL_POWER, referenceInfo.Power);
                    }
                    else if (string.IsNullOrEmpty(referenceInfo.Power))
                    {
                        UpdateInformationToProject(ATTRIBUTE_DRIVE_NOMINAL_POWER, referenceInfo.HP);
                    }
                    else
                    {
                        UpdateInformationToProject(ATTRIBUTE_DRIVE_NOMINAL_POWER, referenceInfo.Power + "/" + referenceInfo.HP);
                    }
                }
                else
                {
                    // Every other family writes only Power.
                    UpdateInformationToProject(ATTRIBUTE_DRIVE_NOMINAL_POWER, referenceInfo.Power);
                }

                UpdateInformationToProject(ATTRIBUTE_DRIVE_NOMINAL_CURRENT, referenceInfo.Current);
                // Families not matched below leave the hardware type empty. MultiDrive gets a
                // fixed literal, while the others use localized resource text.
                string harwareType = "";
                if (referenceInfo.Family == STANDARD)
                    harwareType = Resources.Standard;
                else if (referenceInfo.Family == IP21)
                    harwareType = Resources.IP21_LHD;
                else if (referenceInfo.Family == IP55)
                    harwareType = Resources.IP55_Standard;
                else if (referenceInfo.Family == MCE)
                    harwareType = Resources.HighPerformance;
                else if (referenceInfo.Family == MCECompact)
                    harwareType = Resources.HighPerformance;
                else if (referenceInfo.Family == MCELHD)
                    harwareType = Resources.Regenerative;
                else if (referenceInfo.Family == APMSTD)
                    harwareType = Resources.APMSingleDrives;
                else if (referenceInfo.Family == APMLOWHARMONIC)
                    harwareType = Resources.APMLowHarmonicDrives;
                else if (referenceInfo.Family == MULTIDRIVE)
                    harwareType = "MultiDrive Systems";
                else if (referenceInfo.Family == FSP)
                    harwareType = Resources.FSP;

                UpdateInformationToProject(ATTRIBUTE_HARDWARE_TYPE, harwareType);

                // The family is written last, after the hardware type derived from it.
                UpdateInformationToProject(ATTRIBUTE_FAMILY, referenceInfo.Family);
            }
        }


        /// <summary>
        /// Reads object 0x0006, whose bytes supply both the PAN ids and the device name.
        /// </summary>
        private bool GetDeviceName()
        {
            bool result = false;
            object[] objs = new object[]{(ushort)0x0006};
            object[] args = this.protocolsManager.ExecuteCommunicationService(ReadObjectsActionID, objs);
            if ((args != null) && (args.Length == 2) && (args[0] is bool) && (args[1] is ReadObjectResult[]))
            {
                ReadObjectResult[] results = (ReadObjectResult [])args[1];
                if ((results != null) && (results.Length == 1))
                {
                    // Success is reported once the reply is well formed, whether or not
                    // UpdateDeviceName writes anything.
                    UpdateDeviceName(results[0]);
                    result = true;
                }
            }

            return result;
        }
        /// <summary>
        /// get device info
        /// </summary>
        /// <returns></returns>
        private bool GetDeviceInfo()
        {
            // Reads objects 0 and 1 in one request. The two results are taken as vendor name and
            // product reference, in that order.
            bool result = false;
            object[] objs = new object[]{(ushort)0x0000,(ushort)0x0001};
            object[] args = this.protocolsManager.ExecuteCommunicationService(ReadObjectsActionID, objs);
            if ((args != null) && (args.Length == 2) && (args[0] is bool) && (args[1] is ReadObjectResult[]))
            {
                ReadObjectResult[] results = (ReadObjectResult[])args[1];
                if ((results != null) && (results.Length == 2))
                {
                    UpdateVendorName(results[0]);
                    // UpdateReference also writes the PWVU value read at the start of the run.
                    UpdateReference(results[1]);
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Writes three attributes: the reference with its X suffix removed, the displayed
        /// reference and the PWVU value.
        /// </summary>
        private void UpdateReference(ReadObjectResult productCodeResult)
        {
            if (productCodeResult.value != null && productCodeResult.value.Length != 0)
            {
                // The whole value is decoded as ASCII with no trimming.
                string refString = Encoding.ASCII.GetString(productCodeResult.value);
                string productVersion = string.Empty;
                // driveReference keeps the text as read, before any suffix is removed.
                driveReference = refString;
                // X1 to X5 suffixes are always removed. A bare trailing X is removed only for the
                // three prefixes listed. For example, "ATV960xxX2" becomes "ATV960xx".
                // GetReferenceDetails repeats the same rule, so the lookup key matches the stored
                // reference.
                if (refString.EndsWith("X1") || refString.EndsWith("X2") || refString.EndsWith("X3") || refString.EndsWith("X4") || refString.EndsWith("X5"))
                {
                    refString = refString.Remove(refString.Length - 2);
                }
                else if (refString.EndsWith("X"))
                {
                    if (refString.StartsWith("ATV960") || refString.StartsWith("ATV980") || refString.StartsWith("ATV993"))
                        refString = refString.Remove(refString.Length - 1);
                }


                if (identificationParamter != null)
                {
                    // Reads back the control board version that GetControlBoardInformation wrote
                    // earlier in the same run.
                    productVersion =  ((IAttribute)(identificationParamter.GetAttribute(ATTRIBUTE_CONTROL_BOARD_VERSION))).AsString();
                }

                // Both the model reference and the displayed reference get a "C" suffix only when
                // all four conditions hold. The displayed reference keeps any X suffix removed
                // above.
                if (productVersion.Equals("V1.2IE02") && PWVUValue == 0x0000 && PRTValue == 0x81 && !refString.EndsWith("F"))
                {
                    refString = refString + "C";
                    driveReference = driveReference + "C";
                }

                // Example: "ATV960xxX2" with the four conditions met writes "ATV960xxC" as the
                // reference and "ATV960xxX2C" as the displayed reference.
                this.UpdateInformationToProject(ATTRIBUTE_DRIVE_REFERENCE, refString);
                this.UpdateInformationToProject(ATTRIBUTE_DRIVE_DISPLAYED_REFERENCE, driveReference);

                this.UpdateInformationToProject(ATTRIBUTE_DRIVE_PWVU, PWVUValue);
            }
        }

        private void UpdateVendorName(ReadObjectResult vendorNameResult)
        {
            // An empty value leaves the vendor name attribute unchanged.
            if (vendorNameResult.value != null && vendorNameResult.value.Length != 0)
            {
                string refString = Encoding.ASCII.GetString(vendorNameResult.value);
                this.UpdateInformationToProject(ATTRIBUTE_DRIVE_VENDOR_NAME, refString);
            }
        }

        /// <summary>
        /// Writes the PAN ids to the device model and the device name to the project environment,
        /// then raises one change event if either changed.
        /// </summary>
        private void UpdateDeviceName(ReadObjectResult deviceNameResult)
        {
            // Under IsControlInterfacePlus, the PAN ids and device name are never written, yet
            // GetDeviceName still reports success.
            if (this.kernel != null && kernel.IsControlInterfacePlus)
            {
                return;
            }


            // Only a null value skips the update. An empty array still runs the steps below.
            if (deviceNameResult.value != null)
            {
                bool modelUpdated = false;
                bool projectUpdated = false;
                string deviceName;

                // PAN
                if (this.systemDevice.IsTopologyInitialized)
                {
                    // PAN ids are read only once the system topology is initialized. Otherwise
                    // only the device name is updated.
                    ushort[] panIdList = new ushort[8];                    
                    byte[] panIdData = new byte[2 * 8];
                    // deviceNameResult.length must not exceed 16 or the value length, otherwise
                    // Array.Copy throws. Bytes not copied stay 0, so those PAN ids become 0.
                    Array.Copy(deviceNameResult.value, panIdData, deviceNameResult.length); 

                    int panIdListIndex = 0;
                    for (int i = 0; i < 8; i++)
                    {
                        ushort panId;
                        byte[] panByte = new byte[2];
                        for (int j = 1; j >= 0; j--)
                        {                            
                            panByte[j] = panIdData[panIdListIndex];
                            panIdListIndex++;
                        }
                        // Each PAN id is two big-endian bytes. The inner loop writes them into
                        // panByte in reverse for BitConverter on a little-endian host. For
                        // example, 0x01, 0x02 give 0x0102. Eight ids use all 16 bytes.
                        panId = BitConverter.ToUInt16(panByte, 0);
                        panIdList[i] = panId;

                        // store PAN id into the model
                        bool result = UpdatePanIdToModel("PAN" + i.ToString(CultureInfo.InvariantCulture), panId);
                        // ChangeFrom reports whether anything changed. A single notification is
                        // raised below only if the model or the name changed.
                        modelUpdated |= result;
                    }
                }

                // DeviceName
                deviceName = Encoding.ASCII.GetString(deviceNameResult.value);
                // The name is the whole value decoded as ASCII, the same bytes that fed the PAN
                // ids.
                if (this.systemDevice.extraDataParametersManager != null)
                {
                    IAttribute deviceNameAttribute = this.systemDevice.extraDataParametersManager.GetElement(DEVICE_NAME_PATH) as IAttribute;
                    if (deviceNameAttribute != null)
                    {
                        // The third argument is passed as true here, as in every ChangeFrom call
                        // in this class.
                        projectUpdated = deviceNameAttribute.ChangeFrom(this, deviceName, true);
                    }
                }

                // Notification
                if (modelUpdated | projectUpdated)
                {
                    // Raised once per call, however many PAN ids changed.
                    NotifyToFDTOnParameterChanged();
                }
            }
        }

        /// <summary>
        /// Writes one PAN value to the Value attribute of the named parameter in the RAM
        /// configuration of the device model. Returns false when the brick, the configuration, the
        /// parameter or its attribute is missing, or when nothing changed.
        /// </summary>
        private bool UpdatePanIdToModel(string paramId, ushort paramValue)
        {
            bool result = false;

            ParametersManager.Architecture.ParametersManagerBrick parametersManager = this.kernel.ElementsProvider.GetElement<ParametersManager.Architecture.ParametersManagerBrick>(string.Format(MODEL_PATH, this.kernel.DomainId));
            if (parametersManager != null)
            {
                IConfiguration configuration = parametersManager.GetModel(DEVICE_PARAMETERS).GetConfiguration(RAM_CONFIGURATION);
                if (configuration != null)
                {
                    IParameter modelParameter = configuration.GetParameter(paramId);
                    if (modelParameter != null && modelParameter.GetAttribute(VALUE_ATTRIBUTE) != null)
                    {
                        // The returned flag feeds modelUpdated in UpdateDeviceName.
                        result = modelParameter.GetAttribute(VALUE_ATTRIBUTE).ChangeFrom(this, paramValue, true);
                    }
                }
            }

            return result;
        }

        private void NotifyToFDTOnParameterChanged()
        {
            this.kernel.ServicesManager.NotifyEvent("OnParameterChanged",
                ON_PARAMETER_CHANGED_ROOT);
        }

        /// <summary>
        /// This is General Get Serial Number method for Product/Power board/Control board/Option board/Ethernet board
        /// </summary>
        /// <param name="readObjectResult"></param>
        /// <param name="productSerialNumberIndex"></param>
        /// <returns></returns>
        private string GetSerialNumber(ReadObjectResult readObjectResult, int productSerialNumberIndex)
        {
            if (readObjectResult.value.Length >= (productSerialNumberIndex + 20))
            {
                // A 20-byte field with trailing NULs trimmed. It must be only ASCII letters and
                // digits and at least 14 characters long, otherwise an empty string is returned.
                // The value must hold at least index + 20 bytes.
                string serialNo = Encoding.ASCII.GetString(readObjectResult.value, productSerialNumberIndex, 20).Trim('\0');
                // {0,20} also accepts an empty string, so it is the length check below that
                // rejects empty and short values.
                Regex regularExpression = new Regex(@"^[a-zA-Z0-9]{0,20}$");
                if (regularExpression.Match(serialNo).Success)
                {
                    if (serialNo.Length >= 14)
                    {
                        return serialNo;
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Expects at least four characters. A leading '0' in the major or minor pair is dropped.
        /// For example, "0102" becomes "V1.2IEXX" and "1203" becomes "V12.3IEXX".
        /// </summary>
        private string BuildFirmwareVersion(string version)
        {
            StringBuilder firmWareVersion = new StringBuilder("V");
            if ('0' != version[0])
            {
                firmWareVersion.Append(version[0]);
            }
            firmWareVersion.Append(version[1]).Append(".");
            if ('0' != version[2])
            {
                firmWareVersion.Append(version[2]);
            }

            // version[3] is appended even when it is '0', so "0100" gives "V1.0IEXX".
            firmWareVersion.Append(version[3]).Append("IEXX");
            return firmWareVersion.ToString();
        }


        /// <summary>
        /// Sends three object reads, for the product serial number, the Ethernet card and the
        /// control board firmware, before looking at any reply.
        /// </summary>
        private bool GetDriveProductIdentification()
        {
            bool productSerialNumberRead = false;
            bool ethernetBoardValuesRead = false;
            bool controllBoardValuesRead = false;

            //Colllecting Data From status.
            object[] objsProductSerialNumber = new object[] { (ushort)0x80 };
            object[] objsEthernetBoard = new object[] { (ushort)135 };
            object[] modbusControlBoard = new object[] { (ushort)0x0002 };

            // All three requests are sent even when an earlier one fails.
            object[] args = this.protocolsManager.ExecuteCommunicationService(ReadObjectsActionID, objsProductSerialNumber);
            object[] argsEthernet = this.protocolsManager.ExecuteCommunicationService(ReadObjectsActionID, objsEthernetBoard);
            object[] argmodbusControlBoard = this.protocolsManager.ExecuteCommunicationService(ReadObjectsActionID, modbusControlBoard);
            if ((args != null) && (args.Length == 2) && (args[0] is bool) && (args[1] is ReadObjectResult[]))
            {
                ReadObjectResult[] results = (ReadObjectResult[])args[1];
                if ((results != null) && (results.Length == 1))
                {
                    // The product serial number starts at byte 14 of object 0x80.
                    string productSerialNumberValue = GetSerialNumber(results[0], 14);
                    if (string.IsNullOrEmpty(productSerialNumberValue))
                    {
                        productSerialNumberValue = "";
                    }
                    UpdateInformationToProject(ATTRIBUTE_DRIVE_SERIAL_NUMBER, productSerialNumberValue);
                    productSerialNumberRead = true;
                }
            }

            if ((argsEthernet != null) && (argsEthernet.Length == 2) && (argsEthernet[0] is bool) && (argsEthernet[1] is ReadObjectResult[]))
            {
                ReadObjectResult[] resultsEthernet = (ReadObjectResult[])argsEthernet[1];

                if ((resultsEthernet != null) && (resultsEthernet.Length == 1))
                {
                    // Ethernet card Version
                    string ethenetBoardVersion = this.FormatFirmwareVersionToString(resultsEthernet[0], 4);
                    if (string.IsNullOrEmpty(ethenetBoardVersion))
                    {
                        ethenetBoardVersion = "";
                    }
                    UpdateInformationToProject(ATTRIBUTE_ETHERNET_BOARD_VERSION, ethenetBoardVersion);

                    // Ethernet card Serial Number
                    string ethernetBoardSerialNumber = this.GetSerialNumber(resultsEthernet[0], 30);
                    if (string.IsNullOrEmpty(ethernetBoardSerialNumber))
                    {
                        ethernetBoardSerialNumber = "";
                    }
                    UpdateInformationToProject(ATTRIBUTE_ETHERNET_BOARD_SERIAL_NUMBER, ethernetBoardSerialNumber);
                    ethernetBoardValuesRead = true;
                }
            }

            if ((argmodbusControlBoard != null) && (argmodbusControlBoard.Length == 2) && (argmodbusControlBoard[0] is bool) && (argmodbusControlBoard[1] is ReadObjectResult[]))
            {
                ReadObjectResult[] modbusControlBoardResults = (ReadObjectResult[])argmodbusControlBoard[1];
                if ((modbusControlBoardResults != null) && (modbusControlBoardResults.Length == 1))
                {
                    // The control board object's bytes are taken as ASCII digits, and
                    // BuildFirmwareVersion reads the first four of them.
                    string firmwareVersion = Encoding.ASCII.GetString(modbusControlBoardResults[0].value);
                    string softwareVersion = BuildFirmwareVersion(firmwareVersion);
                    if (string.IsNullOrEmpty(softwareVersion))
                    {
                        softwareVersion = "";
                    }

                    // As in GetControlBoardInformation, the fallback runs only when the supported
                    // firmware attribute exists.
                    IAttribute supportedFirmwaresAttribute = deviceBrick.ParametersManager.GetAttribute(SUPPORTED_FIRMWARE);
                    if (supportedFirmwaresAttribute != null)
                    {
                        List<string> supportedFirmwareList = identificationTools.GetSupportedFirmwareList();
                        if (!supportedFirmwareList.Contains(softwareVersion))
                        {
                            supportedFirmwareList.Sort();
                            // Here the whole built string, such as "V1.2IEXX", must be in the
                            // list. Otherwise it is replaced by the last entry in sort order.
                            softwareVersion = supportedFirmwareList[supportedFirmwareList.Count - 1];
                        }
                    }
                    UpdateInformationToProject(ATTRIBUTE_DRIVE_VERSION, softwareVersion);
                    controllBoardValuesRead = true;
                }
            }

            // All three reads must succeed. Each one still writes its own values on its own.
            return productSerialNumberRead && ethernetBoardValuesRead && controllBoardValuesRead;
        }

        /// <summary>
        /// Reads the control board object, checks its version against the supported firmware list,
        /// and writes version and serial number. It runs first in the chain because later steps
        /// read what it writes.
        /// </summary>
        private bool GetControlBoardInformation()
        {
            bool result = false;
            object[] objs = new object[] { OB_CANOPEN_DAISY_CHAIN };
            object[] args = this.protocolsManager.ExecuteCommunicationService(ReadObjectsActionID, objs);
            if ((args != null) && (args.Length == 2) && (args[0] is bool) && (args[1] is ReadObjectResult[]))
            {
                ReadObjectResult[] results = (ReadObjectResult[])args[1];
                if ((results != null) && (results.Length == 1))
                {
                    // Built from bytes 4 and 5 of the reply. An empty version skips the supported
                    // list check below and is written as it is.
                    string controlBoardVersion = FormatVersionToString(results[0], 4);
                    if (string.IsNullOrEmpty(controlBoardVersion))
                    {
                        controlBoardVersion = "";
                    }

                    if ((IAttribute)this.deviceBrick.ParametersManager.GetAttribute(SUPPORTED_FIRMWARE) != null)
                    {
                        List<string> supportedFirmwareList = identificationTools.GetSupportedFirmwareList();
                        // Only the "x.y" part of the read version is compared. For example,
                        // "V1.2IE05" gives "1.2", which must appear inside some supported entry.
                        // Otherwise the last entry after sorting replaces the version and the
                        // downgraded-communication flag is set to true.
                        if (!string.IsNullOrEmpty(controlBoardVersion) && controlBoardVersion.Length >= 4 && !supportedFirmwareList.Any(x => x.Contains(controlBoardVersion.Substring(1, 3))))
                        {
                            supportedFirmwareList.Sort();
                            // List.Sort uses the default culture string order, so the last entry
                            // is the highest by text, not by number; "V9.1" sorts after "V10.1".
                            // Sort also reorders the list returned by GetSupportedFirmwareList.
                            controlBoardVersion = supportedFirmwareList[supportedFirmwareList.Count - 1];
                            // The flag is set only when the extra data brick exists. The
                            // null-conditional call skips the write when the path holds no
                            // element.
                            if (this.kernel.ElementsProvider.ContainsElement(EXTRADATAPM))
                            {
                                ParametersManagerBrick extraParametersManager = this.kernel.ElementsProvider.GetElement<ParametersManagerBrick>(EXTRADATAPM);
                                if (extraParametersManager != null)
                                {
                                    ((IAttribute)extraParametersManager.GetElement(DOWNGRADEDCOMPATH))?.ChangeFrom(this, true, true);

                                }
                            }
                        }
                    }
                    this.UpdateInformationToProject(ATTRIBUTE_CONTROL_BOARD_VERSION, controlBoardVersion);

                    // Serial number at byte 30, the same offset used for the power board and the
                    // Ethernet card.
                    string serialNumber = this.GetSerialNumber(results[0], 30);
                    if (string.IsNullOrEmpty(serialNumber))
                    {
                        serialNumber = "";
                    }
                    this.UpdateInformationToProject(ATTRIBUTE_CONTROL_BOARD_SERIAL_NUMBER, serialNumber);
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Same layout as the control board, with the version at byte 4 and the serial number at
        /// byte 30, but with no firmware check.
        /// </summary>
        private bool GetPowerBoardInformation()
        {
            bool result = false;
            object[] objs = new object[] { OB_CANOPEN_OPEN_TERMINAL };
            object[] args = this.protocolsManager.ExecuteCommunicationService(ReadObjectsActionID, objs);
            if ((args != null) && (args.Length == 2) && (args[0] is bool) && (args[1] is ReadObjectResult[]))
            {
                ReadObjectResult[] results = (ReadObjectResult[])args[1];
                if ((results != null) && (results.Length == 1))
                {
                    string version = FormatVersionToString(results[0], 4);
                    if (string.IsNullOrEmpty(version))
                    {
                        version = "";
                    }
                    this.UpdateInformationToProject(ATTRIBUTE_POWER_BOARD_VERSION, version);

                    string serialNumber = this.GetSerialNumber(results[0], 30);
                    if (string.IsNullOrEmpty(serialNumber))
                    {
                        serialNumber = "";
                    }
                    this.UpdateInformationToProject(ATTRIBUTE_POWER_BOARD_SERIAL_NUMBER, serialNumber);
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Reads one option board slot, records its type code in the matching O1ctType, O2ctType or
        /// O3ctType field, and writes or clears that slot's attributes.
        /// </summary>
        private bool GetOptionBoardInformation(ushort optionBoardIdentification)
        {
            bool optionBoardInfoRead = false;
            object[] objs = new object[] { optionBoardIdentification };
            try
            {
                object[] args = this.protocolsManager.ExecuteCommunicationService(ReadObjectsActionID, objs);
                if ((args != null) && (args.Length == 2) && (args[0] is bool) && (args[1] is ReadObjectResult[]))
                {
                    ReadObjectResult[] results = (ReadObjectResult[])args[1];
                    if ((results != null) && (results.Length == 1))
                    {
                        if (results[0].value != null && results[0].value.Length != 0)
                        {
                            // The first two bytes form a big-endian signed type code. For example,
                            // {0x00, 0x87} gives 135. A type of 0 means no board, and then nothing
                            // is written for that slot.
                            short optionBoardType = BitConverter.ToInt16(new byte[] { results[0].value[1], results[0].value[0] }, 0);
                            // 138, 139 and 140 map to slots 1, 2 and 3. Any other id records
                            // nothing and writes nothing.
                            if (optionBoardIdentification == 0x008a)
                            {
                                this.O1ctType = optionBoardType;
                            }
                            else if (optionBoardIdentification == 0x008b)
                            {
                                this.O2ctType = optionBoardType;
                            }
                            else if (optionBoardIdentification == 0x008c)
                            {
                                this.O3ctType = optionBoardType;
                            }

                            if (optionBoardType != 0)
                            {
                                string version = FormatVersionToString(results[0], 4);
                                if (string.IsNullOrEmpty(version))
                                {
                                    version = "";
                                }
                                // Option board serial numbers start at byte 10. Versions start at
                                // byte 4.
                                string serialNumber = this.GetSerialNumber(results[0], 0x0004 + 6);
                                if (string.IsNullOrEmpty(serialNumber))
                                {
                                    serialNumber = "";
                                }
                                if (optionBoardIdentification == 0x008a)
                                {
                                    this.UpdateInformationToProject(ATTRIBUTE_OPTION_BOARD_O1CT, optionBoardType.ToString());
                                    this.UpdateInformationToProject(ATTRIBUTE_OPTION_BOARD_1_VERSION, version);
                                    this.UpdateInformationToProject(ATTRIBUTE_OPTION_BOARD_1_SERIAL_NUMBER, serialNumber);
                                }
                                else if (optionBoardIdentification == 0x008b)
                                {
                                    this.UpdateInformationToProject(ATTRIBUTE_OPTION_BOARD_O2CT, optionBoardType.ToString());
                                    this.UpdateInformationToProject(ATTRIBUTE_OPTION_BOARD_2_VERSION, version);
                                    this.UpdateInformationToProject(ATTRIBUTE_OPTION_BOARD_2_SERIAL_NUMBER, serialNumber);
                                }
                                else if (optionBoardIdentification == 0x008c)
                                {
                                    this.UpdateInformationToProject(ATTRIBUTE_OPTION_BOARD_O3CT, optionBoardType.ToString());
                                    this.UpdateInformationToProject(ATTRIBUTE_OPTION_BOARD_3_VERSION, version);
                                    this.UpdateInformationToProject(ATTRIBUTE_OPTION_BOARD_3_SERIAL_NUMBER, serialNumber);
                                }
                            }
                        }
                        else
                        {
                            // An empty or null value clears the slot's type, version and serial
                            // number. The stored O1ctType..O3ctType is left unchanged in this
                            // case.
                            if (optionBoardIdentification == 0x008a)
                            {
                                // Here the type is cleared with int 0, while a present board
                                // writes its type as text.
                                this.UpdateInformationToProject(ATTRIBUTE_OPTION_BOARD_O1CT, 0);
                                this.UpdateInformationToProject(ATTRIBUTE_OPTION_BOARD_1_VERSION, string.Empty);
                                this.UpdateInformationToProject(ATTRIBUTE_OPTION_BOARD_1_SERIAL_NUMBER, string.Empty);
                            }
                            else if (optionBoardIdentification == 0x008b)
                            {
                                this.UpdateInformationToProject(ATTRIBUTE_OPTION_BOARD_O2CT, 0);
                                this.UpdateInformationToProject(ATTRIBUTE_OPTION_BOARD_2_VERSION, string.Empty);
                                this.UpdateInformationToProject(ATTRIBUTE_OPTION_BOARD_2_SERIAL_NUMBER, string.Empty);
                            }
                            else if (optionBoardIdentification == 0x008c)
                            {
                                this.UpdateInformationToProject(ATTRIBUTE_OPTION_BOARD_O3CT, 0);
                                this.UpdateInformationToProject(ATTRIBUTE_OPTION_BOARD_3_VERSION, string.Empty);
                                this.UpdateInformationToProject(ATTRIBUTE_OPTION_BOARD_3_SERIAL_NUMBER, string.Empty);
                            }
                        }
                    }
                    // This becomes true whenever the reply is well formed, even if the result
                    // count is not one and nothing was written.
                    optionBoardInfoRead = true;
                }
            }
            catch (Exception)
            {
            }
            // An exception returns false, which stops the chain in UpdateTopologyData.
            return optionBoardInfoRead;
        }

        /// <summary>
        /// Copies eight bytes starting at the index and prints only bytes 3 to 7 as hex nibbles,
        /// with fixed spacing.
        /// </summary>
        private string FormatSerialNumberToString(ReadObjectResult readObjectResult, int productSerialNumberIndex)
        {
            string sn = "";
            byte[] serialNumber = new byte[8];
            if (readObjectResult.value == null)
            {
                return sn;
            }
            // Needs more than index + 7 bytes. Bytes 3 to 7 of the 8-byte window are printed
            // nibble by nibble after a fixed "XX X" prefix. For example, 0x05, 0x23, 0x19, 0x45,
            // 0x67 give "XX X5 23 194 567".
            if (readObjectResult.value.Length <= (productSerialNumberIndex + 7))
            {
                return sn;
            }
            for (int cpt = 0; cpt < 8; cpt++)
            {
                serialNumber[cpt] = readObjectResult.value[productSerialNumberIndex];
                productSerialNumberIndex++;
            }

            StringBuilder sb = new StringBuilder();
            sb.Append("XX");
            sb.Append(' ');
            sb.Append("X");
            // Only the low nibble of byte 3 is printed.
            byte hexValue = (byte)(serialNumber[3] & 0x0F);
            sb.Append(hexValue.ToString("X"));
            sb.Append(' ');
            byte serNoByte4 = serialNumber[4];
            // Byte 4 prints both nibbles, high first.
            byte week1 = (byte)((serNoByte4 >> 4) & 0x0F);
            byte week2 = (byte)(serNoByte4 & 0x0F);
            sb.Append(week1.ToString("X"));
            sb.Append(week2.ToString("X"));
            sb.Append(' ');
            byte serNoByte5 = serialNumber[5];
            byte year1 = (byte)((serNoByte5 >> 4) & 0x0F);
            byte year2 = (byte)(serNoByte5 & 0x0F);
            sb.Append(year1.ToString("X"));
            sb.Append(year2.ToString("X"));
            byte serNoByte6 = serialNumber[6];
            // A space splits byte 6 between its two nibbles, and byte 7 follows with no space.
            byte sn1 = (byte)((serNoByte6 >> 4) & 0x0F);
            byte sn2 = (byte)(serNoByte6 & 0x0F);
            sb.Append(sn1.ToString("X"));
            sb.Append(' ');
            sb.Append(sn2.ToString("X"));
            byte serNoByte7 = serialNumber[7];
            byte sn3 = (byte)((serNoByte7 >> 4) & 0x0F);
            byte sn4 = (byte)(serNoByte7 & 0x0F);
            sb.Append(sn3.ToString("X"));
            sb.Append(sn4.ToString("X"));

            sn = sb.ToString();
            return sn;
        }

        /// <summary>
        /// Requires the value to be longer than index + 2, although only one byte is read.
        /// </summary>
        private string FormatFirmwareVersionToString(ReadObjectResult results, int productVersionIndex)
        {
            string version = "";
            if ((results.value != null) && (results.value.Length > (productVersionIndex + 2)))
            {
                byte firmWareRelease = results.value[productVersionIndex];
                byte versionByte1 = (byte)((firmWareRelease >> 4) & 0x0F);
                byte versionByte2 = (byte)(firmWareRelease & 0x0F);
                // Only the release byte is used, and the internal part is fixed. For example, 0x12
                // gives "V1.2IEXX".
                version = "V" + versionByte1.ToString("X") + "." + versionByte2.ToString("X") + "IEXX";
            }
            return version;
        }

        private string FormatVersionToString(ReadObjectResult results, int productVersionIndex)
        {
            string version = "";
            if ((results.value != null) && (results.value.Length > (productVersionIndex + 2)))
            {
                byte firmWareRelease = results.value[productVersionIndex];
                byte internalRelease = results.value[productVersionIndex + 1];
                byte versionByte1 = (byte)((firmWareRelease >> 4) & 0x0F);
                byte versionByte2 = (byte)(firmWareRelease & 0x0F);
                byte versionByte3 = (byte)((internalRelease >> 4) & 0x0F);
                byte versionByte4 = (byte)(internalRelease & 0x0F);
                // Each nibble becomes one hex digit. For example, bytes 0x12, 0x05 give
                // "V1.2IE05". The value must be longer than index + 2, otherwise "" is returned.
                version = "V" + versionByte1.ToString("X") + "." + versionByte2.ToString("X") + "IE" + versionByte3.ToString("X") + versionByte4.ToString("X");
            }
            return version;
        }

        #endregion

        #region Communication IP Address and Fieldbus types

        /// <summary>
        /// Gathers fieldbus names, addresses and the IP address into currentValues, then writes
        /// every entry in currentValues to the project.
        /// </summary>
        private bool GetCommunicationDetails()
        {
            bool result = false;

            // The list always starts with the slave address parameter. The CANopen and second
            // address parameters are added only for matching option boards, and each is added at
            // most once.
            object[] parametersToBeFetched = GetOptionBoardAddressParametersToRead();
            object[] args = protocolsManager.ExecuteCommunicationService(ReadParamsNonConsService, parametersToBeFetched);
            if ((args != null) && (args.Length == 2) && (args[0] is bool))
            {
                // A false status skips the values but still counts as success.
                if ((bool)args[0])
                {
                    ReadParamResult[] nonConsecutiveParameterValues = (ReadParamResult[])args[1];
                    if (nonConsecutiveParameterValues != null)
                    {
                        UpdateCurrentParamValues(nonConsecutiveParameterValues, parametersToBeFetched);
                    }
                }

                result = true;
            }

            // The IP address and slot fieldbus names are gathered even when the parameter read
            // failed.
            ReadIpAddress();

            this.UpdateCommunicationProtocolInfo(ATTRIBUTE_OB1_FIELDBUS, O1ctType);
            this.UpdateCommunicationProtocolInfo(ATTRIBUTE_OB2_FIELDBUS, O2ctType);
            this.UpdateCommunicationProtocolInfo(ATTRIBUTE_OB3_FIELDBUS, O3ctType);

            // Writes every entry, including entries kept from earlier runs on this instance.
            this.UpdateCommunicationDetailsToTopologyModel();

            return result;
        }

        /// <summary>
        /// Get MCE Implementation
        /// </summary>
        /// <returns></returns>
        private bool GetCabinetIdentification()
        {
            bool result = false;

            try
            {
                short occtValue = 0;
                short pwtValue = 0;


                // Addresses 0xE9D (3741) and 0x7EF (2031) are read in one request, and the results
                // are taken in request order.
                object[] parametersToFetchCabinetIdentification = new object[] { (ushort)0xE9D, (ushort)0x7EF }; // OCCT, PWT
                object[] args = protocolsManager.ExecuteCommunicationService(ReadParamsNonConsService, parametersToFetchCabinetIdentification);

                if ((args != null) && (args.Length == 2))
                {
                    if (args[0] is bool)
                    {
                        bool success = (bool)args[0];
                        if (success)
                        {
                            ReadParamResult[] paramValues = (ReadParamResult[])args[1];
                            if ((paramValues != null) && (paramValues.Length == 2))
                            {
                                // If the read fails or returns a different count, both values stay
                                // 0. The MCE name and OCCT are still written, and the method still
                                // returns true.
                                occtValue = (short)paramValues[0].value;
                                pwtValue = (short)paramValues[1].value;
                            }
                        }
                    }
                }

                UpdateMceName(occtValue, pwtValue, this.driveReference);
                // OCCT is written as a short, and it is 0 whenever the read did not succeed.
                this.UpdateInformationToProject(ATTRIBUTE_DRIVE_OCCT, occtValue);
                result = true;
            }
            catch (Exception)
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Derives a cabinet name from OCCT, PWT and the reference prefix, then writes it to the
        /// MCE identification instead of identificationParamter.
        /// </summary>
        private void UpdateMceName(short occtValue, short pwtValue, string reference)
        {
            // Always the temporary MCE configuration, whether or not the topology matches.
            var topologyModel = this.parametersManager?.GetElement("MDL#Topology|CFG#MCE_Temp|PRM#MCE_Identification|ATB#MCE_Name") as IAttribute;
            string mceName = string.Empty;

            // Prefix checks run in order without else, so a later matching prefix overrides an
            // earlier one. With no matching prefix, an empty name is written.
            if (topologyModel != null && occtValue == 1)
            {
                // Example: with OCCT 1, a reference starting "ATV980" gives "MCE Low harmonic
                // drive".
                if (reference.StartsWith("ATV96"))
                {
                    mceName = "MCE Compact Drive";
                }


                if (reference.StartsWith("ATV98"))
                {
                    mceName = "MCE Low harmonic drive";
                }

                if (reference.StartsWith("ATV99"))
                {
                    mceName = "MCE Multi Drive";
                }

                topologyModel.ChangeFrom(this, mceName, true);
            }

            if (topologyModel != null && occtValue == 2)
            {
                // OCCT 2 ignores both the reference and PWT.
                mceName = "Floor Standing Drive";
                topologyModel.ChangeFrom(this, mceName, true);
            }

            // With OCCT 0, the name is written only for these exact PWT and prefix pairs.
            // Otherwise the attribute is left unchanged.
            if (topologyModel != null && occtValue == 0 && pwtValue == 27 && reference.StartsWith("ATV9A0"))
            {
                mceName = "APM Standard Module";
                topologyModel.ChangeFrom(this, mceName, true);
            }

            if (topologyModel != null && occtValue == 0 && pwtValue == 28 && reference.StartsWith("ATV9B0"))
            {
                mceName = "APM Low Harmonic";
                topologyModel.ChangeFrom(this, mceName, true);
            }


        }

        /// <summary>
        /// Writes each stored pair through UpdateInformationToProject. Keys without an attribute on
        /// the identification parameter are skipped silently.
        /// </summary>
        private void UpdateCommunicationDetailsToTopologyModel()
        {
            if (currentValues != null && currentValues.Count > 0)
            {
                foreach (KeyValuePair<string, string> pair in currentValues)
                {
                    this.UpdateInformationToProject(pair.Key, pair.Value);
                }
            }
        }

        /// <summary>
        /// Builds the address list for the parameter read, with the slave address first. Slot 3's
        /// type code is not consulted here.
        /// </summary>
        private object[] GetOptionBoardAddressParametersToRead()
        {
            List<object> parametersToBeRead = new List<object>();
            parametersToBeRead.Add(ADD_PARAMETER_ADD);

            // The short type code is cast to ushort, so a negative code matches none of the cases.
            switch ((ushort)this.O1ctType)
            {
                case OB_CANOPEN_SUBD9:
                case OB_CANOPEN_DAISY_CHAIN:
                case OB_CANOPEN_OPEN_TERMINAL:
                    parametersToBeRead.Add(ADCO_PARAMETER_ADD);
                    break;

                case OB_PROFIBUS_DPV1:
                case OB_DEVICENET:
                case OB_POWERLINK:
                case OB_PROFIBUS_STRAIGHT_CONNECTOR:
                    parametersToBeRead.Add(ADRC_PARAMETER_ADD);
                    break;
            }

            // For slot 2, the POWERLINK code adds no second address parameter, whereas slot 1 adds
            // one.
            switch ((ushort)this.O2ctType)
            {
                case OB_CANOPEN_SUBD9:
                case OB_CANOPEN_DAISY_CHAIN:
                case OB_CANOPEN_OPEN_TERMINAL:
                    if (!parametersToBeRead.Contains(ADCO_PARAMETER_ADD))
                    {
                        parametersToBeRead.Add(ADCO_PARAMETER_ADD);
                    }
                    break;
                case OB_PROFIBUS_DPV1:
                case OB_DEVICENET:
                case OB_PROFIBUS_STRAIGHT_CONNECTOR:
                    if (!parametersToBeRead.Contains(ADRC_PARAMETER_ADD))
                    {
                        parametersToBeRead.Add(ADRC_PARAMETER_ADD);
                    }
                    break;
            }

            // Elements are boxed ushort constants, which UpdateCurrentParamValues casts back by
            // position.
            return parametersToBeRead.ToArray();
        }

        /// <summary>
        /// Reads object 0x0301 and stores the address starting at byte 1 as the embedded card
        /// fieldbus address.
        /// </summary>
        private void ReadIpAddress()
        {
            object[] objs = new object[] { (ushort)0x0301 };
            object[] result = this.protocolsManager.ExecuteCommunicationService(ReadObjectsActionID, objs);
            if ((result != null) && (result.Length == 2) && (result[0] is bool) && (result[1] is ReadObjectResult[]))
            {
                ReadObjectResult[] results = (ReadObjectResult[])result[1];
                if ((results != null) && (results.Length == 1))
                {
                    string ipAddresssValue = this.GetIp(results[0], 1);
                    // currentValues is kept for the life of the object and never cleared. Each key
                    // is added only once, so later runs on the same instance keep the first value.
                    if (!currentValues.ContainsKey(ATTRIBUTE_DRIVE_EMBEDDED_COMM_FIELDBUS_ADDRESS))
                    {
                        currentValues.Add(ATTRIBUTE_DRIVE_EMBEDDED_COMM_FIELDBUS_ADDRESS, ipAddresssValue);
                    }
                }
            }
        }

        private string GetIp(ReadObjectResult result, int ipAddressIndex)
        {
            string ipAddress = string.Empty;
            if (result.value != null)
            {
                ushort ipAddress1 = result.value[ipAddressIndex];
                ushort ipAddress2 = result.value[ipAddressIndex + 1];
                ushort ipAddress3 = result.value[ipAddressIndex + 2];
                ushort ipAddress4 = result.value[ipAddressIndex + 3];

                ipAddress = ipAddress1.ToString() + "." + ipAddress2.ToString() + "." + ipAddress3.ToString() + "." + ipAddress4.ToString();
            }

            return ipAddress;
        }

        private void UpdateCommunicationProtocolInfo(string path, short optionBoardId)
        {
            // A type of 0 means no board and adds no entry.
            if (optionBoardId != 0)
            {
                // Unlisted type codes add no fieldbus entry for that slot.
                switch ((ushort)optionBoardId)
                {
                    case OB_PROFIBUS_DPV1:
                    case OB_PROFIBUS_STRAIGHT_CONNECTOR:
                        if (!currentValues.ContainsKey(path))
                        {
                            currentValues.Add(path, Resources.Profibus);
                        }
                        break;

                    case OB_CANOPEN_SUBD9:
                    case OB_CANOPEN_DAISY_CHAIN:
                    case OB_CANOPEN_OPEN_TERMINAL:
                        if (!currentValues.ContainsKey(path))
                        {
                            currentValues.Add(path, Resources.CanOpen);
                        }
                        break;
                    case OB_DEVICENET:
                        if (!currentValues.ContainsKey(path))
                        {
                            currentValues.Add(path, Resources.DeviceNet);
                        }
                        break;
                    case OB_ETHERNETIP_MODBUSTCP:
                        // One board type covers two protocols, so both localized names are joined
                        // with a slash.
                        string value = Resources.EthernetIp + "/" + Resources.ModbusTcp;
                        if (!currentValues.ContainsKey(path))
                        {
                            currentValues.Add(path, value);
                        }
                        break;
                    case OB_POWERLINK:
                        if (!currentValues.ContainsKey(path))
                        {
                            currentValues.Add(path, Resources.Powerlink);
                        }
                        break;
                    case OB_PROFINET:
                        if (!currentValues.ContainsKey(path))
                        {
                            currentValues.Add(path, Resources.Profinet);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Adds the fixed drive fieldbus entries, then maps each address value read back to the
        /// attribute of the slot that requested it.
        /// </summary>
        private void UpdateCurrentParamValues(ReadParamResult[] nonConsecutiveParameterValues, object[] parametersRead)
        {
            if (!currentValues.ContainsKey(ATTRIBUTE_DRIVE_FIELDBUS))
            {
                currentValues.Add(ATTRIBUTE_DRIVE_FIELDBUS, Resources.DriveCommunication);
            }

            if (!currentValues.ContainsKey(ATTRIBUTE_DRIVE_EMBEDDED_COMM_FIELDBUS))
            {
                currentValues.Add(ATTRIBUTE_DRIVE_EMBEDDED_COMM_FIELDBUS, this.GetFieldBusName());
            }

            // Values are paired with the requested addresses by position, so the reply must have
            // the same length. Otherwise only the two fieldbus name entries are stored.
            if (nonConsecutiveParameterValues != null && nonConsecutiveParameterValues.Length == parametersRead.Length)
            {
                for (int index = 0; index < parametersRead.Length; index++)
                {
                    ushort parameterValue = (ushort)nonConsecutiveParameterValues[index].value;
                    ushort paramaterAdd = (ushort)parametersRead[index];
                    switch (paramaterAdd)
                    {
                        case ADD_PARAMETER_ADD:
                            // A slave address of 0 is shown as "248".
                            string slaveAddress = parameterValue == 0 ? "248" : parameterValue.ToString(CultureInfo.InvariantCulture);
                            if (!currentValues.ContainsKey(ATTRIBUTE_DRIVE_FIELDBUS_ADDRESS))
                            {
                                currentValues.Add(ATTRIBUTE_DRIVE_FIELDBUS_ADDRESS, slaveAddress);
                            }
                            break;
                        case ADCO_PARAMETER_ADD:
                            // The same CANopen address is stored for every slot that holds a
                            // CANopen board.
                            if (O1ctType == OB_CANOPEN_SUBD9 || O1ctType == OB_CANOPEN_DAISY_CHAIN || O1ctType == OB_CANOPEN_OPEN_TERMINAL)
                            {
                                if (!currentValues.ContainsKey(ATTRIBUTE_OB1_FIELDBUS_ADDRESS))
                                {
                                    currentValues.Add(ATTRIBUTE_OB1_FIELDBUS_ADDRESS, parameterValue.ToString(CultureInfo.InvariantCulture));
                                }
                            }

                            if (O2ctType == OB_CANOPEN_SUBD9 || O2ctType == OB_CANOPEN_DAISY_CHAIN || O2ctType == OB_CANOPEN_OPEN_TERMINAL)
                            {
                                if (!currentValues.ContainsKey(ATTRIBUTE_OB2_FIELDBUS_ADDRESS))
                                {
                                    currentValues.Add(ATTRIBUTE_OB2_FIELDBUS_ADDRESS, parameterValue.ToString(CultureInfo.InvariantCulture));
                                }
                            }
                            break;
                        case ADRC_PARAMETER_ADD:
                            // The POWERLINK code counts for slot 1 only, matching the way
                            // GetOptionBoardAddressParametersToRead builds the request.
                            if (O1ctType == OB_PROFIBUS_DPV1 || O1ctType == OB_DEVICENET || O1ctType == OB_PROFIBUS_STRAIGHT_CONNECTOR || O1ctType == OB_POWERLINK)
                            {
                                if (!currentValues.ContainsKey(ATTRIBUTE_OB1_FIELDBUS_ADDRESS))
                                {
                                    currentValues.Add(ATTRIBUTE_OB1_FIELDBUS_ADDRESS, parameterValue.ToString(CultureInfo.InvariantCulture));
                                }
                            }

                            if (O2ctType == OB_PROFIBUS_DPV1 || O2ctType == OB_DEVICENET || O2ctType == OB_PROFIBUS_STRAIGHT_CONNECTOR)
                            {
                                if (!currentValues.ContainsKey(ATTRIBUTE_OB2_FIELDBUS_ADDRESS))
                                {
                                    currentValues.Add(ATTRIBUTE_OB2_FIELDBUS_ADDRESS, parameterValue.ToString(CultureInfo.InvariantCulture));
                                }
                            }
                            break;
                    }
                }
            }
        }


        /// <summary>
        /// Returns the embedded card fieldbus name, based on the current protocol identifier stored
        /// in the extra data brick.
        /// </summary>
        private string GetFieldBusName()
        {
            // Both protocol names are used when the attribute is missing or holds neither of the
            // two identifiers.
            string result = Resources.EthernetIp + "/" + Resources.ModbusTcp;
            IAttribute currentCommProtcolAttribute = this.kernel.ElementsProvider.GetElement<ParametersManagerBrick>(
                  EXTRADATAPM).parameterManagerPort.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#CurrentCommProtocol");

            if (currentCommProtcolAttribute != null)
            {
                string protocols = currentCommProtcolAttribute.AsString();
                // The identifiers are compared without regard to case.
                if (String.Equals(protocols, "59629a41-285f-11db-a98b-0800200c9a66", StringComparison.InvariantCultureIgnoreCase))
                {
                    result = Resources.ModbusTcp;
                }
                else if (String.Equals(protocols, "6CD80F51-019D-4e60-AEAC-B10144943B4B", StringComparison.InvariantCultureIgnoreCase))
                {
                    result = Resources.EthernetIp;
                }
            }

            return result;
        }
        #endregion

        /// <summary>
        /// Writes one value to a named attribute of the chosen identification parameter.
        /// </summary>
        private void UpdateInformationToProject(string attributeName, object value)
        {
            // Writes are silently dropped when the identification parameter or the named attribute
            // does not exist.
            if (this.identificationParamter != null)
            {
                // Update to Model
                IAttribute attribute = this.identificationParamter.GetAttribute(attributeName);
                if (attribute != null)
                {
                    attribute.ChangeFrom(this, value, true);
                }
            }
        }

        private sealed class ReferenceConfigurationBinder : SerializationBinder
        {
            /// <summary>
            /// Matching is by simple assembly name and ignores case, so any version or key with
            /// these names is allowed.
            /// </summary>
            private static readonly string[] allowedAssemblies = new string[]
            {
                "mscorlib",
                "System",
                typeof(FamilyFirmwareReferenceInfoCollection).Assembly.GetName().Name
            };

            public override Type BindToType(string assemblyName, string typeName)
            {
                // AssemblyName parses the full display name, and only its simple name is kept.
                string simpleAssemblyName = new AssemblyName(assemblyName).Name;
                if (!allowedAssemblies.Contains(simpleAssemblyName, StringComparer.OrdinalIgnoreCase)
                    || typeName.StartsWith("System.DelegateSerializationHolder", StringComparison.Ordinal)
                    || typeName.StartsWith("System.Security.", StringComparison.Ordinal))
                {
                    throw new SerializationException("Type not allowed in reference configuration: " + typeName);
                }

                return null;
            }
        }

        /// <summary>
        /// The values match the type byte in the brick list reply, so they must not be renumbered.
        /// </summary>
        private enum TopologyBoardType : int
        {
            /// <summary>
            /// INTERNAL_CARD has no case in the brick list decoder, so it falls to default and is
            /// skipped.
            /// </summary>
            INTERNAL_CARD = 1,
            OPTION_MODULE = 2,
            POWER_BRICK = 3,
            AFE_BRICK = 4,
            BU_BRICK = 5,
            CABINET = 6
        }
    }
}
