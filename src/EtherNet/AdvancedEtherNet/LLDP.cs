/*
 * Defines a 24-byte section whose header and data offsets come from the constants object, leaving
 * all encoding and decoding to the base class.
 */
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Configurations;
namespace EtherNet.AdvancedEtherNet
{
    public class LLDP : EtherNetSection
    {
        public LLDP(IModel deviceParametersModel, EtherNetConfConstants etherNetConfConstants, AdvancedBoardType advancedBoardType)
            : base(deviceParametersModel, etherNetConfConstants, advancedBoardType) { }

        /// <summary>
        /// Allocated on first access and reused, so the length stays 24 bytes.
        /// </summary>
        protected override byte[] Data
        {
            get
            {
                if (data == null)
                {
                    data = new byte[24];
                }

                return data;
            }
        }

        protected override ushort HeaderIndex
        {
            get { return this.EtherNetConfConstants.LLDP_Advanced_HeaderIndex; }
        }

        protected override ushort DataIndex
        {
            get { return this.EtherNetConfConstants.LLDP_Advanced_DataIndex; }
        }

    }
}
