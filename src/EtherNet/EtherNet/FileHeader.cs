/*
 * Builds and parses the 28-byte file header at the start of this section's Data. It holds a
 * four-byte ASCII identifier, version, date, time, product type and subtype, file size, section
 * count, extended-header size and checksum. Buffer size and positions come from the
 * EtherNetConfConstants passed to the constructor. Values read by DecodeData replace the fields,
 * so a later EncodeData writes them back, with only the checksum changeable through SetCRC.
 */
using System;
using System.Text;
using ParametersManager.Valorizations.Model;

namespace EtherNet.EtherNet
{
    public class FileHeader : EtherNetSection
    {
        public FileHeader(IModel deviceParametersModel, EtherNetConfConstants etherNetConfConstants, AdvancedBoardType advancedBoardType)
            : base(deviceParametersModel, etherNetConfConstants, advancedBoardType)
        {
            // The constructor body runs after the field initializers, so the file size, version
            // and section count from the constants replace the 2992, 16 and 23 defaults.
            this.EtherNetConfConstants = etherNetConfConstants;
            this.configFileSize = etherNetConfConstants.FileHeader_Length;
            this.configVersion = etherNetConfConstants.FileHeader_Version;
            this.sectionCount = etherNetConfConstants.FileHeader_NumberOfSection;
        }

        public EtherNetConfConstants EtherNetConfConstants { get; private set; }

        private byte[] reserved = new byte[28];

        private string fieldIdentifier = "KALA";

        private uint configFileSize = 2992u;

        private ushort configVersion = 16;

        private uint checksum;

        private uint configDate;

        private uint configTIme;

        private ushort extHeaderSize;

        private ushort sectionCount = 23;

        private byte pruductSubType;

        private byte productType;

        /// <summary>
        /// Allocated on first access with FileHeader_DataSize bytes, which must cover the 28 bytes
        /// EncodeData writes.
        /// </summary>
        protected override byte[] Data
        {
            get
            {
                if (this.data == null)
                {
                    this.data = new Byte[this.EtherNetConfConstants.FileHeader_DataSize];
                }
                return this.data;
            }
        }

        protected override ushort HeaderIndex
        {
            get
            {
                return this.EtherNetConfConstants.FileHader_HeaderIndex;
            }
        }

        protected override ushort DataIndex
        {
            get
            {
                return this.EtherNetConfConstants.FileHeader_DataIndex;
            }
        }

        public uint CheckSum { get { return this.checksum; } }

        /// <summary>
        /// Writes fields at fixed offsets: identifier 0–3, version 4–5, date 6–9, time 10–13, type
        /// 14, subtype 15, size 16–19, section count 20–21, extended-header size 22–23 and checksum
        /// 24–27. BitConverter.GetBytes uses machine byte order, which is little-endian on common
        /// hosts.
        /// </summary>
        public override void EncodeData(ref byte[] datatoEncode)
        {
            int index = 0;
            byte[] fieldIdentifierByte = System.Text.Encoding.ASCII.GetBytes(fieldIdentifier);
            Array.Copy(fieldIdentifierByte, 0, Data, index, fieldIdentifierByte.Length);
            index = index + fieldIdentifierByte.Length;

            fieldIdentifierByte = BitConverter.GetBytes(configVersion);
            Array.Copy(fieldIdentifierByte, 0, Data, index, fieldIdentifierByte.Length);
            index = index + fieldIdentifierByte.Length;

            fieldIdentifierByte = BitConverter.GetBytes(configDate);
            Array.Copy(fieldIdentifierByte, 0, Data, index, fieldIdentifierByte.Length);
            index = index + fieldIdentifierByte.Length;

            fieldIdentifierByte = BitConverter.GetBytes(configTIme);
            Array.Copy(fieldIdentifierByte, 0, Data, index, fieldIdentifierByte.Length);
            index = index + fieldIdentifierByte.Length;

            Data[index] = productType;
            index++;
            Data[index] = pruductSubType;
            index++;

            fieldIdentifierByte = BitConverter.GetBytes(configFileSize);
            Array.Copy(fieldIdentifierByte, 0, Data, index, fieldIdentifierByte.Length);
            index = index + fieldIdentifierByte.Length;

            fieldIdentifierByte = BitConverter.GetBytes(sectionCount);
            Array.Copy(fieldIdentifierByte, 0, Data, index, fieldIdentifierByte.Length);
            index = index + fieldIdentifierByte.Length;

            fieldIdentifierByte = BitConverter.GetBytes(extHeaderSize);
            Array.Copy(fieldIdentifierByte, 0, Data, index, fieldIdentifierByte.Length);
            index = index + fieldIdentifierByte.Length;

            // The checksum is whatever SetCRC or DecodeData last stored, or zero otherwise, so
            // SetCRC has to run before this call for a new value to be written.
            fieldIdentifierByte = BitConverter.GetBytes(checksum);
            Array.Copy(fieldIdentifierByte, 0, Data, index, fieldIdentifierByte.Length);
            index = index + fieldIdentifierByte.Length;

            base.EncodeData(ref datatoEncode);
        }

        /// <summary>
        /// Reads the same offsets that EncodeData writes and overwrites every field except the
        /// identifier.
        /// </summary>
        public override void DecodeData(ref byte[] uploadedData)
        {
            base.DecodeData(ref uploadedData);

            byte[] fieldIdentifierByte = new byte[4];
            int index = 0;
            Array.Copy(Data, index, fieldIdentifierByte, 0, fieldIdentifierByte.Length);
            string id = System.Text.Encoding.ASCII.GetString(fieldIdentifierByte);
            index = index + 4;
            configVersion = BitConverter.ToUInt16(Data, index);
            index = index + 2;

            configDate = BitConverter.ToUInt32(Data, index);
            index = index + 4;
            configTIme = BitConverter.ToUInt32(Data, index);
            index = index + 4;

            productType = Data[index];
            index++;
            pruductSubType = Data[index];
            index++;

            configFileSize = BitConverter.ToUInt32(Data, index);
            index = index + 4;
            sectionCount = BitConverter.ToUInt16(Data, index);
            index = index + 2;

            extHeaderSize = BitConverter.ToUInt16(Data, index);
            index = index + 2;

            checksum = BitConverter.ToUInt32(Data, index);
            index = index + 4;
        }

        /// <summary>
        /// Stores the value that CheckSum returns and that EncodeData writes at offsets 24–27.
        /// </summary>
        public void SetCRC(uint crc)
        {
            this.checksum = crc;
        }
    }
}
