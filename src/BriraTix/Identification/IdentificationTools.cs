/*
 * Reads drive identification and compatibility data from two sources, the device's parameter model
 * and the connected drive, and writes topology values back into the model. The drive is queried
 * through the ReadObjects and ReadParamsNonCons communication services. Compatibility words from
 * either source are laid out as a most-significant-first byte buffer and decoded by
 * parseCompatData into a 32-word array indexed by CompatibilityEnum. GetProjectTopologyInfo fills
 * a TopologyInfo from model attributes and GetDriveTopologyInfo fills one from drive objects;
 * UpdateDTMTopology and UpdateDtmInternalTopology push such a TopologyInfo into the model, the
 * latter using a serialized reference catalogue file. The brick used by UpdateValueInModel is
 * resolved only inside getDeviceCompatDatas, so GetDeviceCompatibilityDatas must run before those
 * model writes take effect.
 */
using System;
using ArchitectureLayer.Architecture;
using DriveTransportServices.DriveTransportTypes;
using RENLAVO.SysDev.Architecture;
using MiviRia.TopologyPanel;
using FortisParametersManager;
using ParametersManager;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;

namespace BriraTix.Identification
{
    /// <summary>
    /// Works through two bricks: the device brick from the constructor, used for topology
    /// attributes and all drive communication, and a Fortis parameter manager brick, resolved later
    /// and used for DeviceParameters values.
    /// </summary>
    public class IdentificationTools
    {
        #region Attributs Prives

        /// <summary>
        /// Service name passed to ExecuteCommunicationService for every object read here; the two
        /// parameter reads use "ReadParamsNonCons" instead.
        /// </summary>
        private const string ReadObjectsActionID = "ReadObjects";
        /// <summary>
        /// Default prefix for compatibility parameter paths; a full path is prefix +
        /// "PRM#&lt;name&gt;" + ATB_Value, e.g. MDL#DeviceParameters|CFG#RAM|PRM#PN0|ATB#Value.
        /// </summary>
        private const string MDL_path = "MDL#DeviceParameters|CFG#RAM|";
        /// <summary>
        /// Configuration holding the three SFMPWD passwords; UpdatePasswordInModel passes it in
        /// place of the default MDL_path.
        /// </summary>
        private const string SLOTC_path = "MDL#DeviceParameters|CFG#SafetyPwdConf|";
        /// <summary>
        /// Used only for the CRC1 and CRC2 entries of the compatibility buffer.
        /// </summary>
        private const string PresetConf_Path = "MDL#DeviceParameters|CFG#PresetConf|";
        /// <summary>
        /// Starts with '|', which is why the prefixes end with '|' while the "PRM#name" segment
        /// placed between them has no separator of its own.
        /// </summary>
        private const string ATB_Value = "|ATB#Value";
        /// <summary>
        /// Set only by the constructor; most methods use it without a null check, so a non-null
        /// brick with a kernel, parameter manager and protocols manager is a precondition for them.
        /// </summary>
        private IDeviceBrick _deviceBrick;
        /// <summary>
        /// Relative path of the serialized reference catalogue, resolved against the kernel data
        /// folder or extracted from the zipped data folder by GetSupportedFirmwareList.
        /// </summary>
        private const string _ReferenceFilterConfigurationFilePath = "data\\TopologyFiles\\ReferenceFilterConfiguration";
        /// <summary>
        /// Null until getDeviceCompatDatas runs, and null again after any call whose lookup does
        /// not yield a FortisParametersManagerBrick.
        /// </summary>
        private FortisParametersManagerBrick _fortisParametersManagerBrick;
        /// <summary>
        /// A complete attribute path, not a prefix, so getDeviceCompatDatas adds it to the list as
        /// is; it lies in the topology model rather than in DeviceParameters.
        /// </summary>
        private const string O3SV_PATH = "MDL#Topology|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_O3SV";

        /// <summary>
        /// Each member's numeric value is the word index of that item in the 32-word array from
        /// parseCompatData, so inserting or reordering members changes which word is read.
        /// </summary>
        public enum CompatibilityEnum
        {
            // 0-7
            PN0,
            PN1,
            SPN,
            SFE1,
            SFE2,
            SFE3,
            SFE4,
            VGP,
            // 8-11
            VFDC,
            C1CT,
            CTVU,
            NCV,
            // 12-15
            VCAL,
            PWVU,
            PWT,
            O1CT,
            // 16-19
            O1CG,
            O2CT,
            O2CG,
            CODA,
            // 20-22
            CODB,
            CODC,
            OCCT,
            // 25-27
            O3CT = 25,
            O3CG,
            SM_Version,
            // 28-30
            SFMPWDA,
            SFMPWDB,
            SFMPWDC,
        }

        /// <summary>
        /// Appended to the kernel's DomainId to form the element id looked up in
        /// getDeviceCompatDatas.
        /// </summary>
        private const string DeviceModuleElementId = "#DEV#Drive#DeviceModule.CD.ParameterModel";
        #endregion

        #region Constructeur

        /// <summary>
        /// Only stores the brick; the Fortis brick is not resolved here, so UpdateValueInModel does
        /// nothing until getDeviceCompatDatas has run.
        /// </summary>
        public IdentificationTools(IDeviceBrick deviceBrick)
        {
            _deviceBrick = deviceBrick;
        }

        #endregion

        #region Methodes Publiques

        /// <summary>
        /// Model-side counterpart of GetDriveCompatibilityDatas: builds the buffer from model
        /// attributes, decodes it, and returns a 32-element array rather than null, with zeros
        /// wherever the model had no value.
        /// </summary>
        public ushort[] GetDeviceCompatibilityDatas()
        {
            var compatData = this.getDeviceCompatDatas();
            return parseCompatData(compatData);
        }

        public void UpdateSafetyModuleVersion(ushort[] driveCompatData)
        {
            
        }

        /// <summary>
        /// Writes the three safety passwords from the compatibility words into the SafetyPwdConf
        /// configuration of the model.
        /// </summary>
        public void UpdatePasswordInModel(ushort[] driveCompatData)
        {
            // Member names double as parameter names, so SFMPWDA is written to PRM#SFMPWDA under
            // SLOTC_path and read from word 28.
            CompatibilityEnum[] pwdsConstants =
            {
                CompatibilityEnum.SFMPWDA, CompatibilityEnum.SFMPWDB, CompatibilityEnum.SFMPWDC
            };

            // Each write returns quietly when the brick is unresolved or the attribute is missing,
            // so some passwords may be written and others not.
            foreach (var compatibility in pwdsConstants)
            {
                // Reads words 28, 29 and 30 of the array; the array must hold at least 31 entries,
                // which parseCompatData guarantees.
                this.UpdateValueInModel(compatibility.ToString(),
                    driveCompatData[(int) compatibility], SLOTC_path);
            }
        }

        /// <summary>
        /// Takes a complete attribute path, unlike UpdateValueInModel which builds one, and writes
        /// through the device brick's own parameter manager; it returns without effect when the
        /// brick, its manager or the attribute is missing.
        /// </summary>
        public void UpdateValueInTopologyModel(string path, ushort value)
        {
            if (_deviceBrick == null || _deviceBrick.ParametersManager == null)
                return;

            IAttribute attribute = _deviceBrick.ParametersManager.GetAttribute(path);

            if (attribute == null)
                return;

            attribute.ChangeFrom(this, value);
        }

        /// <summary>
        /// path must end with '|' because PRM# is appended directly, e.g. paramId "VGP" with the
        /// default gives MDL#DeviceParameters|CFG#RAM|PRM#VGP|ATB#Value.
        /// </summary>
        public void UpdateValueInModel(string paramId, ushort value, string path = MDL_path)
        {
            // Stays silent when getDeviceCompatDatas has not yet resolved the brick.
            if (_fortisParametersManagerBrick == null || _fortisParametersManagerBrick.parameterManagerPort == null)
                return;


            string model_param = string.Format("PRM#{0}", paramId);
            IAttribute attribute =
                _fortisParametersManagerBrick.parameterManagerPort.GetAttribute(
                    path +
                    model_param +
                    ATB_Value);
            // An unknown parameter id leaves the model unchanged and reports nothing to the
            // caller.
            if (attribute == null)
                return;

            attribute.ChangeFrom(this, value);
        }

        /// <summary>
        /// Resolves the parameter manager brick as a side effect, so UpdateValueInModel does
        /// nothing until this has run at least once.
        /// </summary>
        private byte[] getDeviceCompatDatas()
        {
            // The lookup id is DomainId followed by DeviceModuleElementId; the generic call asks
            // for a ParametersManagerBrick, and the result is narrowed to the Fortis type below.
            var deviceModuleBrick =
                _deviceBrick.Kernel.ElementsProvider.GetElement<ParametersManagerBrick>(_deviceBrick.Kernel.DomainId +
                                                                                        DeviceModuleElementId);

            // Reassigned on every call with an as-cast, so a lookup that finds nothing or a
            // different brick type sets the field back to null.
            _fortisParametersManagerBrick = deviceModuleBrick as FortisParametersManagerBrick;
            // The order of this list is the word order of the buffer and must match
            // CompatibilityEnum: PN0 is word 0, OCCT word 22, CRC1 and CRC2 words 23 and 24, O3CT
            // word 25, the O3SV attribute word 27 (SM_Version) and SFMPWDA..C words 28 to 30.
            IList<string> devAttributeList = new List<string>();
            devAttributeList.Add(MDL_path + "PRM#PN0" + ATB_Value);
            devAttributeList.Add(MDL_path + "PRM#PN1" + ATB_Value);
            devAttributeList.Add(MDL_path + "PRM#SPN" + ATB_Value);
            devAttributeList.Add(MDL_path + "PRM#SFE1" + ATB_Value);
            devAttributeList.Add(MDL_path + "PRM#SFE2" + ATB_Value);
            devAttributeList.Add(MDL_path + "PRM#SFE3" + ATB_Value);
            devAttributeList.Add(MDL_path + "PRM#SFE4" + ATB_Value);

            devAttributeList.Add(MDL_path + "PRM#VGP" + ATB_Value);
            devAttributeList.Add(MDL_path + "PRM#VFDC" + ATB_Value);
            devAttributeList.Add(MDL_path + "PRM#C1CT" + ATB_Value);
            devAttributeList.Add(MDL_path + "PRM#CTVU" + ATB_Value);
            devAttributeList.Add(MDL_path + "PRM#NCV" + ATB_Value);

            devAttributeList.Add(MDL_path + "PRM#VCAL" + ATB_Value);
            devAttributeList.Add(MDL_path + "PRM#PWVU" + ATB_Value);
            devAttributeList.Add(MDL_path + "PRM#PWT" + ATB_Value);
            devAttributeList.Add(MDL_path + "PRM#O1CT" + ATB_Value);

            devAttributeList.Add(MDL_path + "PRM#O1CG" + ATB_Value);
            devAttributeList.Add(MDL_path + "PRM#O2CT" + ATB_Value);
            devAttributeList.Add(MDL_path + "PRM#O2CG" + ATB_Value);
            devAttributeList.Add(MDL_path + "PRM#CODA" + ATB_Value);

            devAttributeList.Add(MDL_path + "PRM#CODB" + ATB_Value);
            devAttributeList.Add(MDL_path + "PRM#CODC" + ATB_Value);
            devAttributeList.Add(MDL_path + "PRM#OCCT" + ATB_Value);
            // CRC1 and CRC2 fill words 23 and 24, which CompatibilityEnum skips before O3CT = 25;
            // removing them would shift every later word.
            devAttributeList.Add(PresetConf_Path + "PRM#CRC1" + ATB_Value);

            devAttributeList.Add(PresetConf_Path + "PRM#CRC2" + ATB_Value);

            devAttributeList.Add(MDL_path + "PRM#O3CT" + ATB_Value);
            devAttributeList.Add(MDL_path + "PRM#O3CG" + ATB_Value);

            // Unlike the other entries this one comes from the topology model, which is why a
            // constant full path is used.
            devAttributeList.Add(O3SV_PATH);

            devAttributeList.Add(
                SLOTC_path +
                "PRM#SFMPWDA" +
                ATB_Value);
            devAttributeList.Add(SLOTC_path +
                                 "PRM#SFMPWDB" +
                                 ATB_Value);
            devAttributeList.Add(SLOTC_path +
                                 "PRM#SFMPWDC" +
                                 ATB_Value);

            // Two bytes per attribute; with 31 entries the buffer is 62 bytes, which
            // parseCompatData reads as 31 words.
            var buffer = new byte[devAttributeList.Count*2];

            // Byte offset of the current word; it advances by two whatever the attribute lookup
            // returns, so later words stay at their enum positions.
            int index = 0;
            // When the brick is not a FortisParametersManagerBrick the buffer stays all zero, so
            // every parsed word is 0.
            if (_fortisParametersManagerBrick != null)
            {
                foreach (string attributeName in devAttributeList)
                {
                    // Reads through parameterManagerPort, not through the device brick's
                    // ParametersManager used for topology paths.
                    var value = _fortisParametersManagerBrick.parameterManagerPort.GetAttribute(attributeName);

                    if (value != null)
                    {
                        // Only the first two bytes of the attribute are used; an attribute shorter
                        // than two bytes would throw here.
                        var bytes = value.AsBytes();
                        // The attribute bytes are written swapped into the buffer so that the
                        // buffer has the same most-significant-first layout as the drive answer,
                        // letting parseCompatData decode both sources alike.
                        buffer[index + 1] = bytes[0];
                        buffer[index] = bytes[1];
                    }
                    else
                    {
                        // A missing attribute yields word 0 in its own slot instead of shifting
                        // later words down.
                        buffer[index + 1] = 0;
                        buffer[index] = 0;
                    }
                    index += 2;
                }
            }

            // Always 62 bytes for the current list, whether or not the brick was resolved.
            return buffer;
        }

        /// <summary>
        /// Plain pass-through of ExecuteDeviceCompatibility, so it can return null just like that
        /// method.
        /// </summary>
        public ushort[] GetDriveCompatibilityDatas()
        {
            var driveCompatibilityDatas = ExecuteDeviceCompatibility();
            return driveCompatibilityDatas;
        }

        public ushort[] ExecuteDeviceCompatibility()
        {
            // Stays null unless a reply with a single, non-empty result arrives.
            ushort[] defaultValue = null;
            // Object 144 returns the whole compatibility block in one value, decoded in the same
            // word layout as the model buffer.
            var args = new object[] {(ushort) 144};
            // Object numbers are sent as ushort; the reply is expected as [bool,
            // ReadObjectResult[]], and the bool's value is type-checked but not consulted.
            var ret = _deviceBrick.ProtocolsManager.ExecuteCommunicationService(ReadObjectsActionID, args);
            // ret[1] is accessed after only checking Length > 0; a one-element answer would throw
            // here.
            if (ret != null && ret.Length > 0 && ret[0] is bool && ret[1] is ReadObjectResult[])
            {
                var res = (ret[1] as ReadObjectResult[]);
                // Returns null instead of an array when the drive gives no usable answer, so
                // callers must check before indexing.
                if (res != null && res.Length == 1 && res[0].value != null && res[0].value.Length > 0)
                {
                    // A short reply still yields 32 words, with the words the drive did not send
                    // left at 0, because parseCompatData pads.
                    defaultValue = parseCompatData(res[0].value);
                }
            }
            return defaultValue;
        }

        /// <summary>
        /// Decodes most-significant-first 16-bit words into host-order ushorts; both the model
        /// buffer and the drive reply pass through here, so their word layouts must agree.
        /// </summary>
        private static ushort[] parseCompatData(byte[] compatData)
        {
            // The result always has 32 entries whatever the input length; missing words read as 0,
            // so indexing by CompatibilityEnum never goes out of range here.
            var parsedData = new ushort[32];
            // One two-byte scratch array is reused for every word, as BitConverter reads it before
            // the next overwrite.
            var data = new byte[2];
            for (int i = 0; i < compatData.Length/2; ++i)
            {
                // Only 31 words are ever parsed, so parsedData[31] always stays 0 even when 32 or
                // more words are supplied; an odd trailing byte is ignored by the integer
                // division.
                if (i == 31)
                {
                    break;
                }
                // Each word arrives most significant byte first; swapping into data before
                // BitConverter gives the host-order value, e.g. bytes 0x12,0x34 at positions 0 and
                // 1 yield 0x1234 on a little-endian machine.
                data[0] = compatData[i*2 + 1];
                data[1] = compatData[i*2];
                parsedData[i] = BitConverter.ToUInt16(data, 0);
            }
            return parsedData;
        }

        /// <summary>
        /// Turns each pair of hex digits into one char, e.g. "4142" gives "AB"; upper- and
        /// lower-case digits both parse, and an empty input gives an empty string.
        /// </summary>
        public string ConvertHexStringToString(string hexStr)
        {
            string sb = "";

            // Consumes two hex digits per step, so the string must have an even length; an odd one
            // throws on the last Substring.
            for (; hexStr.Length > 0; hexStr = hexStr.Substring(2, hexStr.Length - 2))
            {
                // Convert.ToChar maps the parsed value 0 to 255 to the UTF-16 character of the
                // same number.
                sb += Convert.ToChar(Convert.ToUInt32(hexStr.Substring(0, 2), 16));
            }

            return sb;
        }

        public string FormatFirmwareVersionToString(ushort productVersionCoupled)
        {
            // The high byte holds both displayed digits: its upper nibble becomes the major digit
            // and its lower nibble the minor digit.
            byte vf1 = GetMostSignificantByte(productVersionCoupled);
            GetLeastSignificantByte(productVersionCoupled);
            // Shows only the high byte, as two hex digits, e.g. 0x32A1 gives "V3.2IEXX"; the low
            // byte is read but discarded.
            var vv1 = (byte) ((vf1 >> 4) & 0x0f); // VF1
            var vv2 = (byte) (vf1 & 0x0f); // VF1

            return "V" + vv1.ToString("X") + "." + vv2.ToString("X") + "IEXX";
        }

        /// <summary>
        /// Shows all four nibbles, e.g. 0x32A1 gives "V3.2IEA1".
        /// </summary>
        public string FormatVersionToString(ushort productVersionCoupled)
        {
            // Same split as FormatFirmwareVersionToString, plus the low byte's two nibbles printed
            // after "IE" in place of "XX".
            var vf1 = this.GetMostSignificantByte(productVersionCoupled);
            var vf2 = GetLeastSignificantByte(productVersionCoupled);
            var vv1 = (byte) ((vf1 >> 4) & 0x0f); // VF1
            var vv2 = (byte) (vf1 & 0x0f); // VF1
            var vv3 = (byte) ((vf2 >> 4) & 0x0f); // VF0
            var vv4 = (byte) (vf2 & 0x0f); // VF0

            return "V" + vv1.ToString("X") + "." + vv2.ToString("X") + "IE" + vv3.ToString("X") + vv4.ToString("X");
        }

        /// <summary>
        /// Keeps the low eight bits, e.g. 0x32A1 gives 0xA1.
        /// </summary>
        public byte GetLeastSignificantByte(ushort code)
        {
            return (byte) (code & 0xff);
        }

        /// <summary>
        /// Shifts the high byte down, e.g. 0x32A1 gives 0x32.
        /// </summary>
        public byte GetMostSignificantByte(ushort code)
        {
            return (byte) ((byte) (code >> 8) & 0xff);
        }

        /// <summary>
        /// Returns null for an empty or odd-length array instead of truncating.
        /// </summary>
        public ushort[] ByteToShort(byte[] bytesArray)
        {
            ushort[] shortArray = null;
            if ((bytesArray.Length == 0) || (bytesArray.Length%2) != 0)
            {
                return shortArray;
            }

            // Pairs are combined first byte high through GetWord, which on a little-endian host
            // gives the same numbers as parseCompatData, but here there is no 31-word cap and no
            // padding to 32.
            int nbWord = bytesArray.Length/2;
            shortArray = new ushort[nbWord];

            for (int i = 0; i < nbWord; i++)
            {
                shortArray[i] = GetWord(bytesArray[i*2], bytesArray[i*2 + 1]);
            }
            return shortArray;
        }

        protected static ushort GetWord(byte firstByte, byte secondByte)
        {
            // The first byte becomes the high byte, e.g. 0x12, 0x34 give 0x1234.
            return (ushort) ((firstByte << 8) | (secondByte));
        }

        /// <summary>
        /// Reads the project's identification back from the topology model, the same
        /// Drive_Identification attributes UpdateDTMTopology writes; each field keeps
        /// TopologyInfo's default when its attribute is missing.
        /// </summary>
        public TopologyInfo GetProjectTopologyInfo()
        {
            TopologyInfo projetInfo = new TopologyInfo();
            IAttribute att =
                _deviceBrick.ParametersManager.GetAttribute(
                    "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_Reference");
            if (att != null)
            {
                projetInfo.Reference = att.AsString();
            }

            att =
                _deviceBrick.ParametersManager.GetAttribute(
                    "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_Firmware Version");
            if (att != null)
            {
                projetInfo.FirmwareVersion = att.AsString();
            }

            att =
                _deviceBrick.ParametersManager.GetAttribute(
                    "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_O1CT");
            if (att != null)
            {
                projetInfo.SlotA = att.AsString();
            }

            att =
                _deviceBrick.ParametersManager.GetAttribute(
                    "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_O2CT");
            if (att != null)
            {
                projetInfo.SlotB = att.AsString();
            }

            att =
                _deviceBrick.ParametersManager.GetAttribute(
                    "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_O3CT");
            if (att != null)
            {
                projetInfo.SlotC = att.AsString();
            }


            // Slot names come from the per-slot OB1 to OB3 configurations rather than from
            // Drive_Identification, where only the slot codes are kept.
            att =
                _deviceBrick.ParametersManager.GetAttribute(
                    "MDL#Topology|CFG#OB1_Temp|PRM#OB1_Identification|ATB#OB1_Name");
            if (att != null)
            {
                projetInfo.SlotAName = att.AsString();
            }
            att =
                _deviceBrick.ParametersManager.GetAttribute(
                    "MDL#Topology|CFG#OB2_Temp|PRM#OB2_Identification|ATB#OB2_Name");
            if (att != null)
            {
                projetInfo.SlotBName = att.AsString();
            }

            att =
                _deviceBrick.ParametersManager.GetAttribute(
                    "MDL#Topology|CFG#OB3_Temp|PRM#OB3_Identification|ATB#OB3_Name");
            if (att != null)
            {
                projetInfo.SlotCName = att.AsString();
            }

            att =
                _deviceBrick.ParametersManager.GetAttribute(
                    "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_Family");
            if (att != null)
            {
                projetInfo.Family = att.AsString();
            }

            att =
                _deviceBrick.ParametersManager.GetAttribute(
                    "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_IsStandardMode");
            if (att != null)
            {
                // Only the exact text "YES" counts as standard mode; any other text gives false.
                projetInfo.IsStandardMode = att.AsString().Equals("YES");
            }

            return projetInfo;
        }

        /// <summary>
        /// Collects the distinct, non-empty firmware versions named in the reference catalogue, in
        /// the order first seen; the list is empty when the kernel is missing or the file holds
        /// another root type.
        /// </summary>
        public List<string> GetSupportedFirmwareList()
        {
            List<string> firmWareList = new List<string>();
            if (_deviceBrick != null && _deviceBrick.Kernel != null)
            {
                string firmwareTopologyFilterFolderPath;

                // A zipped data folder requires extracting the file first; only the first
                // extracted path is used.
                if (_deviceBrick.Kernel != null && _deviceBrick.Kernel.FilesManager.DataFolderZipped)
                {
                    firmwareTopologyFilterFolderPath =
                        _deviceBrick.Kernel.FilesManager.ExtractFileToIsoLatedStorage(
                            _ReferenceFilterConfigurationFilePath)[0];
                }
                else
                {
                    //Normal folder
                    firmwareTopologyFilterFolderPath =
                        _deviceBrick.Kernel.GetFullAbsoluteDataPath(null, _ReferenceFilterConfigurationFilePath);
                }
                // The stream is opened read-only with read sharing and is closed by the using
                // block even if deserialization throws.
                using (
                    Stream fileStream = File.Open(firmwareTopologyFilterFolderPath, FileMode.Open, FileAccess.Read,
                        FileShare.Read))
                {
                    BinaryFormatter binaryFormatter = new BinaryFormatter();
                    // The binder resolves the type names stored in the file to types while the
                    // formatter rebuilds the object graph.
                    binaryFormatter.Binder = new CommonDtmShared.BinarySerializerUtility.ModelTypesBinder();
                    // The as-cast gives null for any other root type, which leaves the list empty
                    // instead of failing.
                    FamilyFirmwareReferenceInfoCollection familyReferenceDictionary =
                        binaryFormatter.Deserialize(fileStream) as FamilyFirmwareReferenceInfoCollection;
                    if (familyReferenceDictionary != null)
                    {
                        foreach (
                            FamilyFirmWareReferenceInfo referenceFilter in
                                familyReferenceDictionary.FamilyFirmWareReferenceInfoCollObj)
                        {
                            if (referenceFilter != null)
                            {
                                // Several versions in one entry are separated by '|'; empty
                                // fragments and duplicates are skipped so each version appears
                                // once.
                                if (referenceFilter.FirmWareVersion.Contains("|"))
                                {
                                    // Each fragment is checked on its own, e.g. "A|B||A" adds A
                                    // and B once each and drops the empty fragment.
                                    string[] arrFW = referenceFilter.FirmWareVersion.Split('|');
                                    for (int i = 0; i < arrFW.Length; i++)
                                    {
                                        if (!firmWareList.Contains(arrFW[i]) && !string.IsNullOrEmpty(arrFW[i]))
                                        {
                                            firmWareList.Add(arrFW[i]);
                                        }
                                    }
                                }
                                else
                                {
                                    if (!firmWareList.Contains(referenceFilter.FirmWareVersion) &&
                                        !string.IsNullOrEmpty(referenceFilter.FirmWareVersion))
                                    {
                                        firmWareList.Add(referenceFilter.FirmWareVersion);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return firmWareList;
        }

        /// <summary>
        /// Reads reference, firmware and three slot codes from the drive with five separate
        /// ReadObjects calls, all issued before any reply is examined; each field is set only when
        /// its reply is [bool, ReadObjectResult[] of length 1] with a non-empty value.
        /// </summary>
        public TopologyInfo GetDriveTopologyInfo()
        {
            TopologyInfo driveInfo = new TopologyInfo();
            object[] argsPn = {(ushort) 1};
            object[] argsFirmware = {(ushort) 2};
            object[] argsSlotA = {(ushort) 138};
            object[] argsSlotB = {(ushort) 139};
            object[] argsSlotC = {(ushort) 140};

            object[] retPn = _deviceBrick.ProtocolsManager.ExecuteCommunicationService(ReadObjectsActionID, argsPn);
            object[] retFirmware = _deviceBrick.ProtocolsManager.ExecuteCommunicationService(ReadObjectsActionID, argsFirmware);
            object[] retSlotA = _deviceBrick.ProtocolsManager.ExecuteCommunicationService(ReadObjectsActionID,
                argsSlotA);
            object[] retSlotB = _deviceBrick.ProtocolsManager.ExecuteCommunicationService(ReadObjectsActionID,
                argsSlotB);
            object[] retSlotC = _deviceBrick.ProtocolsManager.ExecuteCommunicationService(ReadObjectsActionID,
                argsSlotC);

            if (retPn != null && retPn.Length == 2 && retPn[0] is bool && retPn[1] is ReadObjectResult[])
            {
                ReadObjectResult[] results = (retPn[1] as ReadObjectResult[]);
                if (results != null && results.Length == 1)
                {
                    ReadObjectResult result = results[0];
                    if (result.value != null && result.value.Length != 0)
                    {
                        // Every byte of the value is decoded as ASCII, so any trailing bytes the
                        // drive sends stay part of the reference.
                        var refName = System.Text.Encoding.ASCII.GetString(result.value);
                        driveInfo.Reference = refName;
                    }
                }
            }


            if (retFirmware != null && retFirmware.Length == 2 && retFirmware[0] is bool && retFirmware[1] is ReadObjectResult[])
            {
                ReadObjectResult[] results = (retFirmware[1] as ReadObjectResult[]);
                if (results != null && results.Length == 1 && results[0].value != null && results[0].value.Length >= 4)
                {
                    // The firmware string is expected to hold at least four characters;
                    // BuildFirmwareVersion indexes positions 0 to 3 and throws on a shorter one.
                    var firmWareVersion = System.Text.Encoding.ASCII.GetString(results[0].value);

                    var fwVersion = this.BuildFirmwareVersion(firmWareVersion);

                    // The supported-list fallback applies only when the model defines
                    // SupportedValues on the firmware attribute; otherwise FirmwareVersion is the
                    // drive's version as built and FWToUpdate is not set.
                    if (_deviceBrick.ParametersManager.GetAttribute(
                        "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_Firmware Version|PPT#SupportedValues") !=
                        null)
                    {
                        // Reads and deserializes the catalogue file from disk on each call.
                        var fwList = this.GetSupportedFirmwareList();

                        if (fwList != null)
                        {
                            fwList.Sort();
                            // FWToUpdate keeps the version read from the drive, while
                            // FirmwareVersion falls back to the highest supported one after an
                            // ordinal-aware string sort.
                            driveInfo.FWToUpdate = fwVersion;
                            if (!fwList.Contains(fwVersion)){
                                // An empty supported list would throw here since Count - 1 is -1.
                                fwVersion = fwList[fwList.Count - 1];
                            }
                        }
                    }

                    driveInfo.FirmwareVersion = fwVersion;
                }
            }

            if (retSlotA != null && retSlotA.Length == 2 && retSlotA[0] is bool && retSlotA[1] is ReadObjectResult[])
            {
                ReadObjectResult[] results = (retSlotA[1] as ReadObjectResult[]);
                if (results != null && results.Length == 1)
                {
                    ReadObjectResult result = results[0];
                    if (result.value != null && result.value.Length != 0)
                    {
                        // The slot code comes most significant byte first; swapping gives a signed
                        // value, e.g. bytes 0x00,0x05 give "5". A one-byte answer would throw.
                        byte[] toSwap = {(result.value)[1], (result.value)[0]};
                        short val = BitConverter.ToInt16(toSwap, 0);
                        driveInfo.SlotA = val.ToString();
                    }
                }
            }

            // Same decoding as slot A, applied to the reply for object 139; slot C below uses the
            // reply for object 140.
            if (retSlotB != null && retSlotB.Length == 2 && retSlotB[0] is bool && retSlotB[1] is ReadObjectResult[])
            {
                ReadObjectResult[] results = (retSlotB[1] as ReadObjectResult[]);
                if (results != null && results.Length == 1)
                {
                    ReadObjectResult result = results[0];
                    if (result.value != null && result.value.Length != 0)
                    {
                        byte[] toSwap = {(result.value)[1], (result.value)[0]};
                        short val = BitConverter.ToInt16(toSwap, 0);
                        driveInfo.SlotB = val.ToString();
                    }
                }
            }

            if (retSlotC != null && retSlotC.Length == 2 && retSlotC[0] is bool && retSlotC[1] is ReadObjectResult[])
            {
                ReadObjectResult[] results = (retSlotC[1] as ReadObjectResult[]);
                if (results != null && results.Length == 1)
                {
                    ReadObjectResult result = results[0];
                    if (result.value != null && result.value.Length != 0)
                    {
                        byte[] toSwap = {(result.value)[1], (result.value)[0]};
                        short val = BitConverter.ToInt16(toSwap, 0);
                        driveInfo.SlotC = val.ToString();
                    }
                }
            }

            // Family, IsStandardMode and the phase fields are not set here, so a caller wanting
            // them written by UpdateDTMTopology or UpdateDtmInternalTopology must fill them first.
            return driveInfo;
        }

        /// <summary>
        /// Leading zeros of each pair are dropped, e.g. "0123" becomes "V1.23IEXX" and "1203"
        /// becomes "V12.3IEXX".
        /// </summary>
        private string BuildFirmwareVersion(string version)
        {
            var builder = new StringBuilder("V");

            // Only positions 0 and 2 may be dropped; positions 1 and 3 are always kept, so "0000"
            // gives "V0.0IEXX".
            if ('0' != version[0])
            {
                builder.Append(version[0]);
            }
            builder.Append(version[1]).Append(".");

            if ('0' != version[2])
            {
                builder.Append(version[2]);
            }
            builder.Append(version[3]).Append("IEXX");

            return builder.ToString();
        }

        /// <summary>
        /// Same decoding as the slot blocks in GetDriveTopologyInfo, but checks the result count
        /// against expectedResultLength and reports success through isSuccess, which is left as it
        /// was when nothing is decoded.
        /// </summary>
        private string GetSlotInformation(ReadObjectResult[] results, int expectedResultLength, ref bool isSuccess)
        {
            string stringInfo = string.Empty;
            if (results != null && results.Length == expectedResultLength)
            {
                if (results[0].value != null && results[0].value.Length != 0)
                {
                    byte[] toSwap = {(results[0].value)[1], (results[0].value)[0]};
                    short val = BitConverter.ToInt16(toSwap, 0);
                    stringInfo = val.ToString();
                    isSuccess = true;
                }
            }
            return stringInfo;
        }

        /// <summary>
        /// Reads parameter 6092 with ReadParamsNonCons and reduces it to a 0 or 1 flag; unlike the
        /// ReadObjects replies, the leading bool must be true, otherwise the result is 0.
        /// </summary>
        public ushort GetMLFAValueFromDrive()
        {
            var mlfaValue = (ushort) 0;
            ushort address = 6092;
            object[] readParametersArgs = {address};
            object[] reply = _deviceBrick.ProtocolsManager.ExecuteCommunicationService("ReadParamsNonCons",
                readParametersArgs);
            if (reply != null && reply.Length == 2 && reply[0] is bool && (bool) reply[0])
            {
                ReadParamResult[] results = (reply[1] as ReadParamResult[]);
                if (results != null && results.Length == 1)
                {
                    // Only bit 1 of the parameter matters; e.g. a value of 6 gives 1, a value of 4
                    // gives 0.
                    mlfaValue = (((ushort) results[0].value & 0x2) == 0x2) ? (ushort) 1 : (ushort) 0;
                }
            }

            return mlfaValue;
        }

        /// <summary>
        /// Looks up the drive's reference in the catalogue at binaryConfigFilePath and, when found,
        /// writes IP, country standard, supply voltage, nominal power and nominal current into
        /// Drive_Identification; each write is skipped when its attribute is missing.
        /// </summary>
        internal void UpdateDtmInternalTopology(string binaryConfigFilePath, TopologyInfo driveTopologyInfo)
        {
            ReferenceInfo currentReferenceInfo = CheckForReferenceCompatibility(driveTopologyInfo.Reference,
                binaryConfigFilePath);
            if (currentReferenceInfo != null)
            {
                IAttribute att =
                    _deviceBrick.ParametersManager.GetAttribute(
                        "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_IP");
                if (att != null)
                {
                    att.ChangeFrom(this, currentReferenceInfo.IP);
                }
                //country standard
                att =
                    _deviceBrick.ParametersManager.GetAttribute(
                        "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_Country Standard");
                if (att != null)
                {
                    att.ChangeFrom(this, currentReferenceInfo.CountryStandard);
                }
                //Supply Voltage
                att =
                    _deviceBrick.ParametersManager.GetAttribute(
                        "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_Supply Voltage");
                if (att != null)
                {
                    // A non-empty SinglePhase from driveTopologyInfo is written as is; otherwise
                    // ThreePhase is written, taken from driveTopologyInfo when non-empty and from
                    // the catalogue entry when not.
                    if (!string.IsNullOrEmpty(driveTopologyInfo.SinglePhase))
                    {
                        if (string.IsNullOrEmpty(driveTopologyInfo.SinglePhase))
                        {
                            att.ChangeFrom(this, currentReferenceInfo.SinglePhase);
                        }
                        else
                        {
                            att.ChangeFrom(this, driveTopologyInfo.SinglePhase);
                        }
                    }
                    else
                    {
                        if (String.IsNullOrEmpty(driveTopologyInfo.ThreePhase))
                        {
                            att.ChangeFrom(this, currentReferenceInfo.ThreePhase);
                        }
                        else
                        {
                            att.ChangeFrom(this, driveTopologyInfo.ThreePhase);
                        }
                    }
                }

                att =
                    _deviceBrick.ParametersManager.GetAttribute(
                        "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_Nominal Power");
                if (att != null)
                {
                    // For the two APM families both ratings are shown as "Power/HP" when both
                    // exist, otherwise whichever is present.
                    if (currentReferenceInfo.Family == "APMStandard" ||
                        currentReferenceInfo.Family == "APMLowHarmonic")
                    {
                        // E.g. Power "15kW" with HP "20HP" gives "15kW/20HP"; with HP empty only
                        // "15kW" is written.
                        if (String.IsNullOrEmpty(currentReferenceInfo.HP))
                        {
                            att.ChangeFrom(this, currentReferenceInfo.Power);
                        }
                        else if (String.IsNullOrEmpty(currentReferenceInfo.Power))
                        {
                            att.ChangeFrom(this, currentReferenceInfo.HP);
                        }
                        else
                        {
                            att.ChangeFrom(this, currentReferenceInfo.Power + "/" + currentReferenceInfo.HP);
                        }
                    }
                    else
                    {
                        // Every other family writes Power alone, even when it is empty.
                        att.ChangeFrom(this, currentReferenceInfo.Power);
                    }
                }
                //Nominal Current
                att =
                    _deviceBrick.ParametersManager.GetAttribute(
                        "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_Nominal Current");
                if (att != null)
                {
                    att.ChangeFrom(this, currentReferenceInfo.Current);
                }
            }
        }

        /// <summary>
        /// Normalizes the reference, then scans each family's ReferenceInfoCollection in the
        /// catalogue file for an exact, case-sensitive match.
        /// </summary>
        private ReferenceInfo CheckForReferenceCompatibility(string produtReference, string binaryConfigFilePath)
        {
            // Suffixes X1 to X5 are removed from every reference, a lone trailing X only for
            // ATV660 and ATV680 references, so the catalogue lookup uses the base reference.
            if (produtReference.EndsWith("X1") || produtReference.EndsWith("X2") || produtReference.EndsWith("X3") ||
                produtReference.EndsWith("X4") || produtReference.EndsWith("X5"))
            {
                // Only one suffix is removed, e.g. "ABCX2" becomes "ABC"; because these checks
                // come first, a reference ending in X1 to X5 never reaches the lone-X branch.
                produtReference = produtReference.Remove(produtReference.Length - 2);
            }
            else if (produtReference.EndsWith("X"))
            {
                if (produtReference.StartsWith("ATV660") || produtReference.StartsWith("ATV680"))
                {
                    produtReference = produtReference.Remove(produtReference.Length - 1);
                }
            }

            using (
                Stream fileStream = File.Open(binaryConfigFilePath, FileMode.Open, FileAccess.Read,
                    FileShare.Read))
            {
                BinaryFormatter binaryFormatter = new BinaryFormatter();
                binaryFormatter.Binder = new CommonDtmShared.BinarySerializerUtility.ModelTypesBinder();
                // The whole file is reopened and deserialized on each lookup; a root of any other
                // type yields null.
                FamilyFirmwareReferenceInfoCollection familyReferenceDictionary =
                    binaryFormatter.Deserialize(fileStream) as FamilyFirmwareReferenceInfoCollection;
                if (familyReferenceDictionary != null)
                {
                    foreach (
                        FamilyFirmWareReferenceInfo referenceFilter in
                            familyReferenceDictionary.FamilyFirmWareReferenceInfoCollObj)
                    {
                        if (referenceFilter != null)
                        {
                            foreach (
                                ReferenceInfo referenceInfo in referenceFilter.ReferenceInfoCollection)
                            {
                                // The first matching entry in catalogue order wins; a null result
                                // means the reference is unknown and UpdateDtmInternalTopology
                                // changes nothing.
                                if (referenceInfo != null && referenceInfo.Reference == produtReference)
                                {
                                    return referenceInfo;
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Writes a TopologyInfo into Drive_Identification: reference, firmware and the three slot
        /// codes whenever their attributes exist, and family, hardware type, OCCT and the MCE name
        /// only for a non-empty Family.
        /// </summary>
        internal void UpdateDTMTopology(TopologyInfo driveTopologyInfo)
        {
            IAttribute att =
                _deviceBrick.ParametersManager.GetAttribute(
                    "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_Reference");
            if (att != null)
            {
                att.ChangeFrom(this, driveTopologyInfo.Reference);
            }

            att =
                _deviceBrick.ParametersManager.GetAttribute(
                    "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_Firmware Version");
            if (att != null)
            {
                att.ChangeFrom(this, driveTopologyInfo.FirmwareVersion);
            }
            if (!String.IsNullOrEmpty(driveTopologyInfo.Family))
            {
                att =
                    _deviceBrick.ParametersManager.GetAttribute(
                        "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_Family");
                if (att != null)
                {
                    att.ChangeFrom(this, driveTopologyInfo.Family);
                }

                // Stays empty for a family the switch does not list, which is what the checks
                // below use to skip HardwareType and OCCT.
                string firmWareValueString = String.Empty;
                string driveHardType = string.Empty;
                // Families map to an OCCT code: "0" for Standard, IP21, IP21LHD and the two APM
                // families, "1" for MCE, MCECompact, MCELHD and MultiDrive, "2" for FSP; all but
                // Standard, IP21 and IP21LHD also set MCE_Name.
                switch (driveTopologyInfo.Family)
                {
                    case "Standard":
                        firmWareValueString = "0";
                        driveHardType = Properties.Resources.Standard;
                        break;
                    case "IP21":
                    case "IP21LHD":
                        firmWareValueString = "0";
                        driveHardType = Properties.Resources.IP21_LHD;
                        break;
                    case "MCE":
                    case "MCECompact":
                        firmWareValueString = "1";
                        // att is reused for MCE_Name here and reassigned below before the
                        // HardwareType write, so this lookup does not carry over.
                        att =
                            _deviceBrick.ParametersManager.GetAttribute(
                                "MDL#Topology|CFG#MCE_Temp|PRM#MCE_Identification|ATB#MCE_Name");
                        if (att != null)
                        {
                            att.ChangeFrom(this, "MCE Compact Drive");
                        }
                        driveHardType = Properties.Resources.HighPerformance;
                        break;
                    case "MCELHD":
                        firmWareValueString = "1";
                        att =
                            _deviceBrick.ParametersManager.GetAttribute(
                                "MDL#Topology|CFG#MCE_Temp|PRM#MCE_Identification|ATB#MCE_Name");
                        if (att != null)
                        {
                            att.ChangeFrom(this, "MCE Low harmonic drive");
                        }
                        driveHardType = Properties.Resources.Regenerative;
                        break;
                    case "APMStandard":
                        firmWareValueString = "0";
                        att =
                            _deviceBrick.ParametersManager.GetAttribute(
                                "MDL#Topology|CFG#MCE_Temp|PRM#MCE_Identification|ATB#MCE_Name");
                        if (att != null)
                        {
                            att.ChangeFrom(this, "APM Standard Module");
                        }
                        driveHardType = Properties.Resources.APMSingleDrives;
                        break;
                    case "APMLowHarmonic":
                        firmWareValueString = "0";
                        att =
                            _deviceBrick.ParametersManager.GetAttribute(
                                "MDL#Topology|CFG#MCE_Temp|PRM#MCE_Identification|ATB#MCE_Name");
                        if (att != null)
                        {
                            att.ChangeFrom(this, "APM Low Harmonic");
                        }
                        driveHardType = Properties.Resources.APMLowHarmonicDrives;
                        break;
                    case "FSP":
                        firmWareValueString = "2";
                        att =
                            _deviceBrick.ParametersManager.GetAttribute(
                                "MDL#Topology|CFG#MCE_Temp|PRM#MCE_Identification|ATB#MCE_Name");
                        if (att != null)
                        {
                            att.ChangeFrom(this, "Floor Standing Drive");
                        }
                        driveHardType = Properties.Resources.FSP;
                        break;
                    case "MultiDrive":
                        firmWareValueString = "1";
                        att =
                            _deviceBrick.ParametersManager.GetAttribute(
                                "MDL#Topology|CFG#MCE_Temp|PRM#MCE_Identification|ATB#MCE_Name");
                        if (att != null)
                        {
                            att.ChangeFrom(this, "MCE Multi Drive");
                        }
                        driveHardType = Properties.Resources.MultiDrive;
                        break;
                }

                att =
                    _deviceBrick.ParametersManager.GetAttribute(
                        "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_HardwareType");
                // HardwareType and OCCT are written only for families listed in the switch; any
                // other family leaves both attributes unchanged.
                if (att != null && string.IsNullOrEmpty(firmWareValueString) == false)
                {
                    att.ChangeFrom(this, driveHardType);
                }

                att =
                    _deviceBrick.ParametersManager.GetAttribute(
                        "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_OCCT");
                if (att != null && string.IsNullOrEmpty(firmWareValueString) == false)
                {
                    att.ChangeFrom(this, firmWareValueString);
                }
            }
            // A null IsStandardMode leaves the model attribute unchanged.
            if (driveTopologyInfo.IsStandardMode.HasValue)
            {
                att =
                    _deviceBrick.ParametersManager.GetAttribute(
                        "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_IsStandardMode");
                if (att != null)
                {
                    if (driveTopologyInfo.IsStandardMode.Value)
                    {
                        att.ChangeFrom(this, "YES");
                    }
                    else
                    {
                        att.ChangeFrom(this, "NO");
                    }
                }
            }
            // Slot codes are written whenever the attribute exists, whatever the slot value,
            // unlike Family and IsStandardMode.
            att =
                _deviceBrick.ParametersManager.GetAttribute(
                    "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_O1CT");
            if (att != null)
            {
                att.ChangeFrom(this, driveTopologyInfo.SlotA);
            }

            att =
                _deviceBrick.ParametersManager.GetAttribute(
                    "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_O2CT");
            if (att != null)
            {
                att.ChangeFrom(this, driveTopologyInfo.SlotB);
            }


            att =
                _deviceBrick.ParametersManager.GetAttribute(
                    "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_O3CT");
            if (att != null)
            {
                att.ChangeFrom(this, driveTopologyInfo.SlotC);
            }
        }

        /// <summary>
        /// Model-side rated voltage, parsed from the Drive_WCAL text; e.g. "400" gives 400, while a
        /// negative value or one above 65535 fails TryParse and gives 0.
        /// </summary>
        public ushort GetDTMRatedVoltage()
        {
            var rateVoltage = (ushort) 0;
            IAttribute att =
                _deviceBrick.ParametersManager.GetAttribute(
                    "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_WCAL");
            if (att != null)
            {
                // On a missing attribute or unparsable text the result stays 0.
                UInt16.TryParse(att.AsString(), out rateVoltage);
            }

            return rateVoltage;
        }

        /// <summary>
        /// Reads parameter 3021 through ReadParamsNonCons; the reply's bool is type-checked but its
        /// value not consulted, and anything but a single result gives 0.
        /// </summary>
        public ushort GetDriveRatedVoltage()
        {
            var driverRatedVoltage = (ushort) 0;
            ushort address = 3021;
            object[] readParametersArgs = {address};
            object[] ret = _deviceBrick.ProtocolsManager.ExecuteCommunicationService("ReadParamsNonCons",
                readParametersArgs);
            // ret[1] is read after only checking Length > 0.
            if (ret != null && ret.Length > 0 && ret[0] is bool && ret[1] is ReadParamResult[])
            {
                ReadParamResult[] res = (ret[1] as ReadParamResult[]);
                if (res != null && res.Length == 1)
                {
                    // Convert.ToUInt16 accepts any convertible numeric value, e.g. an int 400
                    // gives 400.
                    driverRatedVoltage = Convert.ToUInt16(res[0].value);
                }
            }

            return driverRatedVoltage;
        }

        #endregion
    }
}
