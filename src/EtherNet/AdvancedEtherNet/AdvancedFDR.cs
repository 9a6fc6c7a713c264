/*
 * Specialises the FDR section for advanced boards. It uses a 132-byte buffer, takes header and
 * data offsets from the shared constants, and picks the model configuration by board type.
 */
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Configurations;

namespace EtherNet.AdvancedEtherNet
{
    public class AdvancedFDR : global::EtherNet.EtherNet.FDR
    {
        /// <summary>
        /// Created once on first read and reused afterwards, so the section length stays fixed at
        /// 132 bytes.
        /// </summary>
        protected override byte[] Data
        {
            get
            {
                if (data == null)
                {
                    data = new byte[132];
                }

                return data;
            }
        }

        /// <summary>
        /// Offsets are the advanced-layout FDR entries of the constants object.
        /// </summary>
        protected override ushort HeaderIndex
        {
            get { return this.EtherNetConfConstants.FDR_Advanced_HeaderIndex; }
        }

        protected override ushort DataIndex
        {
            get { return this.EtherNetConfConstants.FDR_Advanced_DataIndex; }
        }

        public AdvancedFDR(IModel deviceParametersModel, EtherNetConfConstants etherNetConfConstants, AdvancedBoardType advancedBoardType)
            : base(deviceParametersModel, etherNetConfConstants, advancedBoardType)
        { }

        protected override IConfiguration GetConfiguration()
        {
            // Embedded and Option boards each read their own configuration. Any other board type
            // falls back to the base class's choice.
            if(this.AdvancedBoardType==AdvancedBoardType.Embedded)
            {
                return deviceParametersModel.GetConfiguration("AdvanceFDRConfiguration");
            }
            if (this.AdvancedBoardType == AdvancedBoardType.Option)
            {
                return deviceParametersModel.GetConfiguration("FDROption");
            }
            return base.GetConfiguration();
        }

    }
}
