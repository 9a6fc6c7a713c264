/*
 * Builds a fixed 80-byte header from byte-array fields of set sizes. GetData fills the product
 * identifier, format version, signature and section count, partly from topology parameters found
 * through the kernel. It then copies the fields back to back into PrmFileHeader. Copying stops
 * after SectionCount at offset 70, so GetData here does not write bytes 70 to 79. Every method is
 * virtual, so a derived class can change both the filling and the layout.
 */
using System;
using System.Text;
using ArchitectureLayer.Architecture;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Parameters;

namespace CommonDtmFunctions.OfflineFdrTransfer
{
    public class PrmStandardHeader
    {
        #region ***** Constants *****
        protected const string TOPOLOGY_PROVIDER_PATH = "#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel";
        protected const string PATH_TEMP_DRIVE_IDENTIFICATION = "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification";
        protected const string PATH_CURRENT_DRIVE_IDENTIFICATION = "MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification";
        protected const string REFERENCE_SELECTED_ITEM_PATH_MODEL = "Drive_Reference";
        protected const string VGPAttribName = "Drive_VGP";
        #endregion ***** Constants *****
        
        #region ***** Fields *****
        /// <summary>
        /// Reassigned by both GetProductIdentifier and GetSectionCount, and holds whichever lookup
        /// ran last.
        /// </summary>
        protected ParametersManagerBrick topologyPM;
        #endregion
        
        #region ***** Properties *****

        /// <summary>
        /// Replacing any of these arrays with one of another length shifts every later offset in
        /// GetData. If the total passes 80 bytes, Array.Copy throws ArgumentException.
        /// </summary>
        public Byte[] CheckSum { get; set; }
        public Byte[] ProductIdentifier { get; set; }
        public Byte[] ProductCode { get; set; }
        public Byte[] HardwareId { get; set; }
        public Byte[] FirmwareVersion { get; set; }
        public Byte[] FileIdentifier { get; set; }
        public Byte[] ConfigDate { get; set; }
        public Byte[] ConfigTime { get; set; }
        public Byte[] ConfigCreatorInfo { get; set; }
        public Byte[] ConfigCreatorVersion { get; set; }
        public Byte[] PrmFormatVersion { get; set; }
        public Byte[] ConfigFileSize { get; set; }
        public Byte[] ConfigurationSignature { get; set; }
        public Byte[] SectionCount { get; set; }
        public Byte[] ExtensionHeaderSize { get; set; }
        public Byte[] ReadyHeaderVersion { get; set; }
        public Byte[] ReadyHeaderSize { get; set; }
        public Byte[] DeviceClassification { get; set; }
        public Byte[] Reserved { get; set; }
        public byte[] PrmFileHeader { get; set; }

        #endregion

        #region ***** constructor *****
        public PrmStandardHeader()
        {
            this.CheckSum = new byte[4];
            this.ProductIdentifier = new byte[16];
            this.ProductCode = new byte[2];
            this.HardwareId = new byte[4];
            this.FirmwareVersion = new byte[2];
            this.FileIdentifier = new byte[4];
            this.ConfigDate = new byte[4];
            this.ConfigTime = new byte[4];
            this.ConfigCreatorInfo = new byte[16];
            this.ConfigCreatorVersion = new byte[2];
            this.PrmFormatVersion = new byte[2];
            this.ConfigFileSize = new byte[4];
            this.ConfigurationSignature = new byte[4];
            this.SectionCount = new byte[2];
            this.ExtensionHeaderSize = new byte[2];
            this.ReadyHeaderVersion = new byte[2];
            this.ReadyHeaderSize = new byte[2];
            this.DeviceClassification = new byte[2];
            this.Reserved = new byte[2];
            // Allocated once and reused, so each GetData call overwrites and returns the same
            // array instance.
            PrmFileHeader = new byte[80];
        }
        #endregion
        #region ***** methods *****
        /// <summary>
        /// The four fill calls must run before the copies. Fields this class never fills (CheckSum,
        /// ProductCode, HardwareId, FirmwareVersion, FileIdentifier, ConfigDate, ConfigTime,
        /// ConfigCreatorInfo, ConfigCreatorVersion, ConfigFileSize) are copied with whatever the
        /// caller stored in them, or zeros.
        /// </summary>
        public virtual byte[] GetData(IKernel kernel)
        {
            this.GetProductIdentifier(kernel);
            this.GetPrmFormatVersion();
            this.GetConfigSignature();
            this.GetSectionCount(kernel);

            // Offsets run 0 CheckSum, 4 ProductIdentifier, 20 ProductCode, 22 HardwareId, 26
            // FirmwareVersion, 28 FileIdentifier, 32 ConfigDate, 36 ConfigTime, 40
            // ConfigCreatorInfo, 56 ConfigCreatorVersion, 58 PrmFormatVersion, 60 ConfigFileSize,
            // 64 ConfigurationSignature, 68 SectionCount.
            int index = 0;
            Array.Copy(CheckSum, 0, PrmFileHeader, index, CheckSum.Length);
            index = index + CheckSum.Length;
            Array.Copy(ProductIdentifier, 0, PrmFileHeader, index, ProductIdentifier.Length);
            index = index + ProductIdentifier.Length;
            Array.Copy(ProductCode, 0, PrmFileHeader, index, ProductCode.Length);
            index = index + ProductCode.Length;
            Array.Copy(HardwareId, 0, PrmFileHeader, index, HardwareId.Length);
            index = index + HardwareId.Length;
            Array.Copy(FirmwareVersion, 0, PrmFileHeader, index, FirmwareVersion.Length);
            index = index + FirmwareVersion.Length;
            Array.Copy(FileIdentifier, 0, PrmFileHeader, index, FileIdentifier.Length);
            index = index + FileIdentifier.Length;
            Array.Copy(ConfigDate, 0, PrmFileHeader, index, ConfigDate.Length);
            index = index + ConfigDate.Length;
            Array.Copy(ConfigTime, 0, PrmFileHeader, index, ConfigTime.Length);
            index = index + ConfigTime.Length;
            Array.Copy(ConfigCreatorInfo, 0, PrmFileHeader, index, ConfigCreatorInfo.Length);
            index = index + ConfigCreatorInfo.Length;
            Array.Copy(ConfigCreatorVersion, 0, PrmFileHeader, index, ConfigCreatorVersion.Length);
            index = index + ConfigCreatorVersion.Length;
            Array.Copy(PrmFormatVersion, 0, PrmFileHeader, index, PrmFormatVersion.Length);
            index = index + PrmFormatVersion.Length;
            Array.Copy(ConfigFileSize, 0, PrmFileHeader, index, ConfigFileSize.Length);
            index = index + ConfigFileSize.Length;
            Array.Copy(ConfigurationSignature, 0, PrmFileHeader, index, ConfigurationSignature.Length);
            index = index + ConfigurationSignature.Length;
            Array.Copy(SectionCount, 0, PrmFileHeader, index, SectionCount.Length);

            return PrmFileHeader;
        }

        /// <summary>
        /// Reads the drive VGP attribute from the current topology configuration, whereas
        /// GetProductIdentifier reads the temporary one. Only the low byte is set, and when any
        /// lookup fails the count keeps its previous value.
        /// </summary>
        protected virtual void GetSectionCount(IKernel kernel)
        {
            topologyPM = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(kernel.DomainId + TOPOLOGY_PROVIDER_PATH);
            if (topologyPM != null)
            {
                IParameter driveIdentification = topologyPM.GetElement(PATH_CURRENT_DRIVE_IDENTIFICATION) as IParameter;
                if (driveIdentification != null)
                {
                    IExtendedAttribute vgpAttri = driveIdentification.GetAttribute(VGPAttribName);
                    if (vgpAttri != null)
                    {
                        // Example: a VGP text of "0" gives a section count of 23; "1" or any other
                        // text gives 24.
                        if (vgpAttri.AsString().Equals("0"))
                            this.SectionCount[0] = 23;
                        else
                            this.SectionCount[0] = 24;
                    }
                }
            }
        }
        protected virtual void GetConfigSignature()
        {
            // All four bytes are zero on every call.
            this.ConfigurationSignature[0] = 0x0;
            this.ConfigurationSignature[1] = 0x0;
            this.ConfigurationSignature[2] = 0x0;
            this.ConfigurationSignature[3] = 0x0;
        }
        protected virtual void GetPrmFormatVersion()
        {
            // The stored bytes are 0x01 followed by 0x00.
            this.PrmFormatVersion[0] = 0x01;
            this.PrmFormatVersion[1] = 0x0;
        }
        /// <summary>
        /// Copies the ASCII bytes of the persisted Drive_Reference value into the 16-byte
        /// ProductIdentifier, starting at byte 0. When any lookup returns null, the field is left
        /// as it was.
        /// </summary>
        protected virtual void GetProductIdentifier(IKernel kernel)
        {
            topologyPM = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(kernel.DomainId + TOPOLOGY_PROVIDER_PATH);
            if (topologyPM != null)
            {
                IParameter driveIdentification = topologyPM.GetElement(PATH_TEMP_DRIVE_IDENTIFICATION) as IParameter;
                if (driveIdentification != null)
                {
                    IExtendedAttribute referenceSelectedItemPathModel = driveIdentification.GetAttribute(REFERENCE_SELECTED_ITEM_PATH_MODEL);
                    if (referenceSelectedItemPathModel != null)
                    {
                        // Encoding.ASCII turns characters outside ASCII into '?'. A value longer
                        // than 16 characters makes the Array.Copy below throw ArgumentException,
                        // and a shorter value leaves the trailing bytes as they were.
                        byte[] referenceSelectedItemPathModelObjectLibrary = Encoding.ASCII.GetBytes(referenceSelectedItemPathModel.PersistedValueAsString());
                        Array.Copy(referenceSelectedItemPathModelObjectLibrary, 0, ProductIdentifier, 0, referenceSelectedItemPathModelObjectLibrary.Length);
                    }
                }
            }
        }

        #endregion
    }
}
