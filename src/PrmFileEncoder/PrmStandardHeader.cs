/*
 * Builds the 80-byte header of a PRM parameter file. GetData first fills a few fields: the product
 * identifier comes from the drive reference in the kernel's topology parameter model, and the
 * format version, signature and section count are fixed values. It then copies the fields in order
 * into PrmFileHeader at consecutive offsets. Fields not filled here keep whatever callers
 * assigned, zero by default. The returned array is the instance's own PrmFileHeader, so later
 * calls rewrite it in place.
 */
using System;
using System.Linq;
using System.Text;
using ArchitectureLayer.Architecture;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Parameters;

namespace PrmFileEncoder
{
    public class PrmStandardHeader
    {
        /// <summary>
        /// Appended to the kernel's DomainId to find the topology parameter manager; the next two
        /// constants locate the drive identification parameter in it and name the attribute read
        /// from it.
        /// </summary>
        private const string TOPOLOGY_PROVIDER_PATH = "#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel";
        private const string PATH_CURRENT_DRIVE_IDENTIFICATION = "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification";
        private const string REFERENCE_SELECTED_ITEM_PATH_MODEL = "Drive_Reference";
        /// <summary>
        /// Reassigned on every GetProductIdentifier call and kept afterwards; null when the lookup
        /// found nothing.
        /// </summary>
        private ParametersManagerBrick topologyPM;

        /// <summary>
        /// Each array's length, set in the constructor, is its slice of the header; assigning one
        /// of another length shifts every later offset in GetData, and a total above 80 makes
        /// Array.Copy throw.
        /// </summary>
        public byte[] CheckSum { get; set; }
        public byte[] ProductIdentifier { get; set; }
        public byte[] ProductCode { get; set; }
        public byte[] HardwareID { get; set; }
        public byte[] FirmwareVersion { get; set; }
        public byte[] FileIdentifier { get; set; }
        public byte[] ConfigDate { get; set; }
        public byte[] ConfigTime { get; set; }
        public byte[] ConfigCreatorInfo { get; set; }
        public byte[] ConfigCreatorVersion { get; set; }
        public byte[] PRMFormatVersion { get; set; }
        public byte[] ConfigFileSize { get; set; }
        public byte[] ConfigurationSignature { get; set; }
        public byte[] SectionCount { get; set; }
        public byte[] ExtensionHeaderSize { get; set; }
        public byte[] ReadyHeaderVersion { get; set; }
        public byte[] ReadyHeaderSize { get; set; }
        public byte[] DeviceClassification { get; set; }
        public byte[] Reserved { get; set; }
        public byte[] PrmFileHeader { get; set; }

        public PrmStandardHeader()
        {
            CheckSum = new byte[4];
            ProductIdentifier = new byte[16];
            ProductCode = new byte[2];
            HardwareID = new byte[4];
            FirmwareVersion = new byte[2];
            FileIdentifier = new byte[4];
            ConfigDate = new byte[4];
            ConfigTime = new byte[4];
            ConfigCreatorInfo = new byte[16];
            ConfigCreatorVersion = new byte[2];
            PRMFormatVersion = new byte[2];
            ConfigFileSize = new byte[4];
            ConfigurationSignature = new byte[4];
            SectionCount = new byte[2];
            ExtensionHeaderSize = new byte[2];
            ReadyHeaderVersion = new byte[2];
            ReadyHeaderSize = new byte[2];
            DeviceClassification = new byte[2];
            Reserved = new byte[2];
            PrmFileHeader = new byte[80];
        }


        public byte[] GetData(IKernel kernel)
        {
            // These must run before the copies below, because they fill or replace the arrays
            // being copied.
            GetProductIdentifier(kernel);
            GetPrmFormatVersion();
            GetConfigSignature();
            GetSectionCount();
            
            // Offsets with default sizes: CheckSum 0, ProductIdentifier 4, ProductCode 20,
            // HardwareID 22, FirmwareVersion 26, FileIdentifier 28, ConfigDate 32, ConfigTime 36,
            // ConfigCreatorInfo 40, ConfigCreatorVersion 56, PRMFormatVersion 58, ConfigFileSize
            // 60, ConfigurationSignature 64, SectionCount 68.
            int progress = 0;
            Array.Copy(CheckSum, 0, PrmFileHeader, progress, CheckSum.Length);
            progress += CheckSum.Length;
            Array.Copy(ProductIdentifier, 0, PrmFileHeader, progress, ProductIdentifier.Length);
            progress += ProductIdentifier.Length;
            Array.Copy(ProductCode, 0, PrmFileHeader, progress, ProductCode.Length);
            progress += ProductCode.Length;
            Array.Copy(HardwareID, 0, PrmFileHeader, progress, HardwareID.Length);
            progress += HardwareID.Length;
            Array.Copy(FirmwareVersion, 0, PrmFileHeader, progress, FirmwareVersion.Length);
            progress += FirmwareVersion.Length;
            Array.Copy(FileIdentifier, 0, PrmFileHeader, progress, FileIdentifier.Length);
            progress += FileIdentifier.Length;
            Array.Copy(ConfigDate, 0, PrmFileHeader, progress, ConfigDate.Length);
            progress += ConfigDate.Length;
            Array.Copy(ConfigTime, 0, PrmFileHeader, progress, ConfigTime.Length);
            progress += ConfigTime.Length;
            Array.Copy(ConfigCreatorInfo, 0, PrmFileHeader, progress, ConfigCreatorInfo.Length);
            progress += ConfigCreatorInfo.Length;
            Array.Copy(ConfigCreatorVersion, 0, PrmFileHeader, progress, ConfigCreatorVersion.Length);
            progress += ConfigCreatorVersion.Length;
            Array.Copy(PRMFormatVersion, 0, PrmFileHeader, progress, PRMFormatVersion.Length);
            progress += PRMFormatVersion.Length;
            Array.Copy(ConfigFileSize, 0, PrmFileHeader, progress, ConfigFileSize.Length);
            progress += ConfigFileSize.Length;
            Array.Copy(ConfigurationSignature, 0, PrmFileHeader, progress, ConfigurationSignature.Length);
            progress += ConfigurationSignature.Length;
            // Ends at offset 70; ExtensionHeaderSize through Reserved are not copied, so bytes 70
            // to 79 keep their current values.
            Array.Copy(SectionCount, 0, PrmFileHeader, progress, SectionCount.Length);

            return PrmFileHeader;
        }

        private void GetSectionCount()
        {
            // Only the first byte is set; the second keeps its current value.
            SectionCount[0] = 0x17;
        }

        private void GetConfigSignature()
        {
            // All four bytes are zeroed on every GetData call, discarding any value set through
            // the property.
            ConfigurationSignature[0] = 0x00;
            ConfigurationSignature[1] = 0x00;
            ConfigurationSignature[2] = 0x00;
            ConfigurationSignature[3] = 0x00;
        }

        private void GetPrmFormatVersion()
        {
            PRMFormatVersion[0] = 0x01;
            PRMFormatVersion[1] = 0x00;
        }

        private void GetProductIdentifier(IKernel kernel)
        {
            // The key is DomainId followed by TOPOLOGY_PROVIDER_PATH; if this or either later
            // lookup yields null, ProductIdentifier keeps its previous array.
            topologyPM = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(kernel.DomainId + TOPOLOGY_PROVIDER_PATH);

            if (topologyPM != null)
            {
                IParameter currentDriveIdentifier = topologyPM.GetElement(PATH_CURRENT_DRIVE_IDENTIFICATION) as IParameter;

                if (currentDriveIdentifier != null)
                {
                    var referenceAttribute = currentDriveIdentifier.GetAttribute(REFERENCE_SELECTED_ITEM_PATH_MODEL);
                    if (referenceAttribute != null)
                    {
                        // Copied into a fresh 16-byte array: longer text is cut to 16 bytes and
                        // shorter text is zero-padded, so "ABC" gives 41 42 43 and then 13 zero
                        // bytes.
                        byte[] identifier = System.Text.Encoding.ASCII.GetBytes(referenceAttribute.PersistedValueAsString());
                        ProductIdentifier = new byte[16];
                        Array.Copy(identifier, ProductIdentifier, Math.Min(identifier.Length, ProductIdentifier.Length));
                    }
                }
            }
        }

        public void SetData(byte[] prmFileHeader)
        {
            
        }
    }
}
