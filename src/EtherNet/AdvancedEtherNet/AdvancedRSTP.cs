/*
 * Specialises the RSTP section for advanced boards with a 30-byte buffer and offsets from the
 * shared constants. The model configuration it uses depends on the board type.
 */
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Configurations;
namespace EtherNet.AdvancedEtherNet
{
    public class AdvancedRSTP : global::EtherNet.EtherNet.RSTP
    {
        /// <summary>
        /// Created once on first read and reused, so the section is always 30 bytes.
        /// </summary>
        protected override byte[] Data
        {
            get
            {
                if (data == null)
                {
                    data = new byte[30];
                }

                return data;
            }
        }

        protected override ushort HeaderIndex
        {
            get { return this.EtherNetConfConstants.RSTP_Advanced_HeaderIndex; }
        }

        protected override ushort DataIndex
        {
            get { return this.EtherNetConfConstants.RSTP_Advanced_DataIndex; }
        }

        public AdvancedRSTP(IModel deviceParametersModel, EtherNetConfConstants etherNetConfConstants, AdvancedBoardType advancedBoardType)
            : base(deviceParametersModel, etherNetConfConstants, advancedBoardType)
        { }

        protected override IConfiguration GetConfiguration()
        {
            // Embedded boards use the configuration named "RSTP" and Option boards use
            // "RSTPOption". Any other board type falls back to the base class.
            if (this.AdvancedBoardType == AdvancedBoardType.Embedded)
            {
                return deviceParametersModel.GetConfiguration("RSTP");
            }
            if (this.AdvancedBoardType == AdvancedBoardType.Option)
            {
                return deviceParametersModel.GetConfiguration("RSTPOption");
            }
            return base.GetConfiguration();
        }

    }
}
