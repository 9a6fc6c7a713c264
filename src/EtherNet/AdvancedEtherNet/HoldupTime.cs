/*
 * Defines a 2-byte section whose header and data offsets come from the constants object, leaving
 * all encoding and decoding to the base class.
 */
using ParametersManager.Valorizations.Model;
namespace EtherNet.AdvancedEtherNet
{
    public class HoldupTime : EtherNetSection
    {
        /// <summary>
        /// Created once on first read and reused for every later call.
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
            get { return this.EtherNetConfConstants.HoldupTime_Advanced_HeaderIndex; }
        }

        protected override ushort DataIndex
        {
            get { return this.EtherNetConfConstants.HoldupTime_Advanced_DataIndex; }
        }

        public HoldupTime(IModel deviceParametersModel, EtherNetConfConstants etherNetConfConstants, AdvancedBoardType advancedBoardType)
            : base(deviceParametersModel, etherNetConfConstants, advancedBoardType)
        { }
    }
}
