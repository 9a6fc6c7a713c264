/*
 * Specialises the SNTP section for advanced boards with a 144-byte buffer and offsets taken from
 * the shared constants. The model configuration it uses depends on the board type.
 */
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Configurations;

namespace EtherNet.AdvancedEtherNet
{
    public class AdvancedSNTP : global::EtherNet.EtherNet.SNTP
    {
        /// <summary>
        /// Created on first read and reused, so the section length stays at 144 bytes.
        /// </summary>
        protected override byte[] Data
        {
            get
            {
                if (data == null)
                {
                    data = new byte[144];
                }

                return data;
            }
        }

        /// <summary>
        /// Offsets are the advanced-layout SNTP entries of the constants object.
        /// </summary>
        protected override ushort HeaderIndex
        {
            get { return this.EtherNetConfConstants.SNTP_Advanced_HeaderIndex; }
        }

        protected override ushort DataIndex
        {
            get { return this.EtherNetConfConstants.SNTP_Advanced_DataIndex; }
        }

        public AdvancedSNTP(IModel deviceParametersModel, EtherNetConfConstants etherNetConfConstants, AdvancedBoardType advancedBoardType)
            : base(deviceParametersModel, etherNetConfConstants, advancedBoardType)
        { }

        protected override IConfiguration GetConfiguration()
        {
            // Embedded boards read "SNTPAdvanced" and Option boards read "SNTPOption". Any other
            // board type falls back to the base configuration.
            if (this.AdvancedBoardType == AdvancedBoardType.Embedded)
            {
                return deviceParametersModel.GetConfiguration("SNTPAdvanced");
            }
            if (this.AdvancedBoardType == AdvancedBoardType.Option)
            {
                return deviceParametersModel.GetConfiguration("SNTPOption");
            }
    
            return base.GetConfiguration();
        }

    }
}
