/*
 * Builds a fixed-layout byte buffer describing a set of drive configuration files and returns its
 * MD5 hash, and separately reads a signature from a connected drive into the device parameters.
 * BuildFileSignature runs InitilizeFileList, then BuildSignatureSchema, which writes a header of a
 * two-byte data offset followed by one four-byte entry per file, and then fills each file's data
 * slot with CRC bytes from PrepareFileUtility through UpdateCRCData. The file list, id map, type
 * map and buffer length are virtual so a subclass can change them, but the length must cover the
 * header plus all slots. UpdateDtmSignature and GetSignatureFromDrive are static and share no
 * state with the hashing path.
 */
using RENLAVO.SysDev.Architecture;
using CommonParameterTemplates;
using System;
using System.Security.Cryptography;
using System.Collections.Generic;
using CommonDtmShared.Ethernet;
using UIMessagesLibrary.UIBaseMessages;

namespace CommonDtmShared
{
    public class ComputeDynamicSignature
    {
        /// <summary>
        /// Type byte written into each header entry; it also fixes the slot size: Standard 32,
        /// Common 4, ConfComm 8, External 16 bytes.
        /// </summary>
        public enum FileType : int
        {
            Standard = 0,
            Common = 1,
            ConfComm = 2,
            External = 3,
        }
        /// <summary>
        /// Object identifier passed as the only ReadObjects parameter in GetSignatureFromDrive.
        /// </summary>
        const UInt16 ConfigSignature = 0x09A2;
        const string ReadObjectsActionID = "ReadObjects";
        const UInt16 StatusIndex = 0x0;
        const UInt16 ResultIndex = 0x1;
        private const string DEVICE_STATE_MANAGEMENT_CONFIGURATION = "DeviceConfigStateManagement";
        /// <summary>
        /// fileID, fileType and fileIndex are scratch values overwritten on every pass of the
        /// BuildSignatureSchema loop.
        /// </summary>
        private byte fileID;
        private byte fileType;
        private byte[] fileIndex = new byte[2];
        private byte[] commonFileSignSize = new byte[4];
        private byte[] standardFileSignSize = new byte[32];
        private byte[] commonConfFileSignSize = new byte[8];
        private byte[] externalFileSignSize = new byte[16];
        /// <summary>
        /// Buffer that gets hashed; BuildSignatureSchema replaces it with a new zeroed array of
        /// DynamicSignatureByteLength bytes on each run.
        /// </summary>
        private byte[] dynamicSignatureByte = new byte[366];
        private PrepareFileUtility fileUtility;
        public CommonEthernetInfo.AdvancedBoardType AdvancedBoardType { get; private set; }
        /// <summary>
        /// Name-to-type and name-to-id maps; a name missing from them reads back through
        /// TryGetValue as FileType.Standard and id 0.
        /// </summary>
        protected Dictionary<string, FileType> _driveFileTypeList;
        protected Dictionary<string, byte> _driveFileIdList;
        protected List<string> fileList;
        private DeviceBrick deviceBrick;

        public ComputeDynamicSignature(DeviceBrick deviceBrick, CommonEthernetInfo.AdvancedBoardType advancedBoardType)
        {
            this.AdvancedBoardType = advancedBoardType;
            fileUtility = new PrepareFileUtility(deviceBrick);
        }

        /// <summary>
        /// Header plus slots for the default list: 14 entries give 14 * 4 + 2 = 58 header bytes,
        /// and 8 Standard, 4 ConfComm, 1 Common and 1 External slots give 256 + 32 + 4 + 16 = 308,
        /// totalling 366.
        /// </summary>
        protected virtual UInt16 DynamicSignatureByteLength
        {
            get
            {
                return 0x016E;//366
            }
        }

        /// <summary>
        /// List order sets both the header entry order and the slot order, so reordering changes
        /// the buffer and therefore the hash.
        /// </summary>
        protected virtual void InitilizeFileList()
        {
            this.fileList = new List<string>()
            {
                "CfgBaseNotFactVar",
                "CfgCommonNotFactVar",
                "CfgCommonPrm",
                "CfgConfigurationPrm",
                "CfgMotorPrm",
                "CfgMotorWithRglConfPrm",
                "CfgConfWithRglMotorPrm",
                "CfgProductCommPrm",
                "CfgNetPrm",
                "CfgParametersProtectionVar",
                "CfgHmiParamUserMenuCustomVar",
                "CfgHmiConfigurationsNameVar",
                "CfgHmiPresenceTokenMenuVar",
                "EthernetEmbV2"
            };
        }

        protected virtual void UpdateFileIdDetails()
        {
            this._driveFileIdList.Add("CfgBaseNotFactVar", 0x01);
            this._driveFileIdList.Add("CfgCommonNotFactVar", 0x02);
            this._driveFileIdList.Add("CfgCommonPrm", 0x03);
            this._driveFileIdList.Add("CfgConfigurationPrm", 0x04);
            this._driveFileIdList.Add("CfgMotorPrm", 0x05);
            this._driveFileIdList.Add("CfgMotorWithRglConfPrm", 0x06);
            this._driveFileIdList.Add("CfgConfWithRglMotorPrm", 0x07);
            this._driveFileIdList.Add("CfgProductCommPrm", 0x08);
            this._driveFileIdList.Add("CfgNetPrm", 0x09);
            this._driveFileIdList.Add("CfgParametersProtectionVar", 0x0A);
            this._driveFileIdList.Add("CfgHmiParamUserMenuCustomVar", 0x0B);
            this._driveFileIdList.Add("CfgHmiConfigurationsNameVar", 0x0C);
            this._driveFileIdList.Add("CfgHmiPresenceTokenMenuVar", 0x0D);
            this._driveFileIdList.Add("EthernetEmbV2", 0x0F);
        }

        protected virtual void UpdateFileTypeDetails()
        {
            this._driveFileTypeList.Add("CfgBaseNotFactVar", FileType.Common);
            this._driveFileTypeList.Add("CfgCommonNotFactVar", FileType.ConfComm);
            this._driveFileTypeList.Add("CfgCommonPrm", FileType.ConfComm);
            this._driveFileTypeList.Add("CfgConfigurationPrm", FileType.Standard);
            this._driveFileTypeList.Add("CfgMotorPrm", FileType.Standard);
            this._driveFileTypeList.Add("CfgMotorWithRglConfPrm", FileType.Standard);
            this._driveFileTypeList.Add("CfgConfWithRglMotorPrm", FileType.Standard);
            this._driveFileTypeList.Add("CfgProductCommPrm", FileType.Standard);
            this._driveFileTypeList.Add("CfgNetPrm", FileType.Standard);
            this._driveFileTypeList.Add("CfgParametersProtectionVar" , FileType.ConfComm);
            this._driveFileTypeList.Add("CfgHmiParamUserMenuCustomVar", FileType.Standard);
            this._driveFileTypeList.Add("CfgHmiConfigurationsNameVar", FileType.ConfComm);
            this._driveFileTypeList.Add("CfgHmiPresenceTokenMenuVar", FileType.Standard);
            this._driveFileTypeList.Add("EthernetEmbV2", FileType.External);

           
        }

        /// <summary>
        /// Writes the header: bytes 0 and 1 hold the offset where data slots begin, then each file
        /// gets four bytes of id, type and its slot offset, high byte first.
        /// </summary>
        private void BuildSignatureSchema()
        {
            // Recreated on each call so the Add calls in UpdateFileIdDetails and
            // UpdateFileTypeDetails do not throw on duplicate keys when BuildFileSignature runs
            // again.
            this._driveFileTypeList = new Dictionary<string, FileType>();
            this._driveFileIdList = new Dictionary<string, byte>();
            int offset = (this.fileList.Count * 4) + 2;
            byte[] offsetList = BitConverter.GetBytes((this.fileList.Count * 4) + 2);
            UpdateFileIdDetails();
            UpdateFileTypeDetails();
            this.dynamicSignatureByte = new byte[DynamicSignatureByteLength];
            // BitConverter gives the low byte first on little-endian hosts, so swapping stores the
            // offset big-endian: 58 becomes 0x00, 0x3A.
            this.dynamicSignatureByte[0] = offsetList[1];
            this.dynamicSignatureByte[1] = offsetList[0];
            int n = offset;
            int index = 2;
            foreach (string file in fileList)
            {
                _driveFileIdList.TryGetValue(file, out fileID);
                _driveFileTypeList.TryGetValue(file, out FileType parseValue);
                fileType = Convert.ToByte(parseValue);
                fileIndex = BitConverter.GetBytes(n);
                this.dynamicSignatureByte[index] = fileID;
                this.dynamicSignatureByte[index + 1] = fileType;
                // Only the low 16 bits of the slot offset are stored, high byte first.
                this.dynamicSignatureByte[index + 2] = fileIndex[1];
                this.dynamicSignatureByte[index + 3] = fileIndex[0];
                index = index + 4;
                // Advances to the next slot by this file's size: the first file is Common at 58,
                // so the next slot starts at 62, and the ConfComm one after it at 70.
                switch (parseValue)
                {
                    case FileType.Standard:
                        n = n + 32;
                        break;
                    case FileType.Common:
                        n = n + 4;
                        break;
                    case FileType.ConfComm:
                        n = n + 8;
                        break;
                    case FileType.External:
                        n = n + 16;
                        break;
                }
            }
        }

        /// <summary>
        /// InitilizeFileList must run before BuildSignatureSchema, since the schema reads fileList;
        /// the 16-byte MD5 of the whole buffer is returned.
        /// </summary>
        public byte[] BuildFileSignature()
        {
          
            InitilizeFileList();
            BuildSignatureSchema();
            // Starts at the same data offset BuildSignatureSchema used and advances by the same
            // sizes, so each slot lines up with its header entry.
            int index = (this.fileList.Count * 4) + 2;
            foreach (string file in fileList)
            {
                _driveFileTypeList.TryGetValue(file, out FileType parseValue);
                switch (parseValue)
                {
                    case FileType.Standard:
                        UpdateCRCData(parseValue, file,  index);
                        index = index + 32;
                        break;
                    case FileType.Common:
                        UpdateCRCData(parseValue, file, index);
                        index = index + 4;
                        break;
                    case FileType.ConfComm:
                        UpdateCRCData(parseValue, file, index);
                        index = index + 8;
                        break;
                    case FileType.External:
                        UpdateCRCData(parseValue, file, index);
                        index = index + 16;
                        break;
                }
            }

            // Bytes not filled by a CRC stay zero and are hashed as well.
            using (var hash = MD5.Create())
            {
                Byte[] dynamicSign = hash.ComputeHash(dynamicSignatureByte);
                return dynamicSign;
            }
        }

        /// <summary>
        /// size is the slot's start offset in the buffer, not a length.
        /// </summary>
        private void UpdateCRCData(FileType fileTypeValue, string fileName, int size)
        {
            int indexvalue = size;
                List<byte[]> crc = fileUtility.GetFileCrc(fileTypeValue, fileName, this.AdvancedBoardType);
                // Copies the first 16 bytes of only the first CRC entry and ignores the rest; that
                // entry must be at least 16 bytes long.
                if (fileTypeValue == FileType.External)
                {
                    foreach (byte[] crcValue in crc)
                    {
                        this.dynamicSignatureByte[indexvalue] = crcValue[0];
                        this.dynamicSignatureByte[indexvalue + 1] = crcValue[1];
                        this.dynamicSignatureByte[indexvalue + 2] = crcValue[2];
                        this.dynamicSignatureByte[indexvalue + 3] = crcValue[3];
                        this.dynamicSignatureByte[indexvalue + 4] = crcValue[4];
                        this.dynamicSignatureByte[indexvalue + 5] = crcValue[5];
                        this.dynamicSignatureByte[indexvalue + 6] = crcValue[6];
                        this.dynamicSignatureByte[indexvalue + 7] = crcValue[7];
                        this.dynamicSignatureByte[indexvalue + 8] = crcValue[8];
                        this.dynamicSignatureByte[indexvalue + 9] = crcValue[9];
                        this.dynamicSignatureByte[indexvalue + 10] = crcValue[10];
                        this.dynamicSignatureByte[indexvalue + 11] = crcValue[11];
                        this.dynamicSignatureByte[indexvalue + 12] = crcValue[12];
                        this.dynamicSignatureByte[indexvalue + 13] = crcValue[13];
                        this.dynamicSignatureByte[indexvalue + 14] = crcValue[14];
                        this.dynamicSignatureByte[indexvalue + 15] = crcValue[15];
                        break;
                    }

                }
                else
                {
                    // Writes four bytes per entry back to back, so a slot holds 8 entries for
                    // Standard, 2 for ConfComm and 1 for Common; more would run into the next
                    // slot.
                    foreach (byte[] crcValue in crc)
                    {
                        this.dynamicSignatureByte[indexvalue] = crcValue[0];
                        this.dynamicSignatureByte[indexvalue + 1] = crcValue[1];
                        this.dynamicSignatureByte[indexvalue + 2] = crcValue[2];
                        this.dynamicSignatureByte[indexvalue + 3] = crcValue[3];
                        indexvalue = indexvalue + 4;
                    }
                }
        }

        /// <summary>
        /// Reads the signature from the drive and stores it as the DynamicSignature attribute of
        /// DeviceConfigStatePrm; a null brick does nothing.
        /// </summary>
        public static void UpdateDtmSignature(DeviceBrick brick)
        {
            if (brick != null)
            {
                string signature = GetSignatureFromDrive(brick);
                var model = brick.ParametersManager.GetModel("DeviceParameters");
                var deviceConfig = model.GetConfiguration(DEVICE_STATE_MANAGEMENT_CONFIGURATION)
                    .GetParameter("DeviceConfigStatePrm") as DeviceConfigStateParameters;
                // If the parameter is not DeviceConfigStateParameters, the as-cast gives null and
                // nothing is written.
                deviceConfig?.SetAttributeValue("DynamicSignature", signature, true);
            }
        }

        /// <summary>
        /// Returns an empty string unless the ReadObjects service reports success and returns a
        /// result array.
        /// </summary>
        public static string GetSignatureFromDrive(IDeviceBrick deviceBrick)
        {
            var signature = string.Empty;
            object[] services = null;
            var parameters = new object[] { ConfigSignature };
            // The service is called only when a protocols manager exists and is not in timeout;
            // otherwise services stays null.
            if (deviceBrick.ProtocolsManager != null && !deviceBrick.ProtocolsManager.IsInTimeout())
            {
                services = deviceBrick.ProtocolsManager.ExecuteCommunicationService(
                    ReadObjectsActionID,
                    parameters);
            }
            // Element 0 of the reply is the success flag and element 1 holds the results.
            bool success = services != null && (bool)services[0];
            if (success && services.Length > 1)
            {
                var results = services[ResultIndex] as DriveTransportServices.DriveTransportTypes.ReadObjectResult[];

                if (results !=null)
                {
                    var result = results[0];
                    var value = result.value;
                    // Formats the first result's bytes as hyphen-separated hex pairs, e.g. bytes
                    // 0x0A and 0xFF give "0A-FF".
                    signature = BitConverter.ToString(value);
                }
            }

            return signature;
        }
    }
}
