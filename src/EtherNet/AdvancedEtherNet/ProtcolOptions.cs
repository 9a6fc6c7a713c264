/*
 * Defines a 2-byte protocol options section whose offsets come from the constants object, leaving
 * all encoding and decoding to the base class.
 */
using ParametersManager.Valorizations.Model;

namespace EtherNet.AdvancedEtherNet
{
    public class ProtcolOptions : EtherNetSection
    {
        /// <summary>
        /// Created once on first read; every later access returns the same buffer.
        /// </summary>
        protected override byte[] Data
        {
            get
            {
                if (data == null)
                {
                    data = new byte[2];
                }

                return data;
            }
        }

        protected override ushort HeaderIndex
        {
            get { return this.EtherNetConfConstants.ProtocolOption_Advanced_HeaderIndex; }
        }

        protected override ushort DataIndex
        {
            get { return this.EtherNetConfConstants.ProtocolOption_Advanced_DataIndex; }
        }

        public ProtcolOptions(IModel deviceParametersModel, EtherNetConfConstants etherNetConfConstants, AdvancedBoardType advancedBoardType)
            : base(deviceParametersModel, etherNetConfConstants, advancedBoardType) { }
    }
}
