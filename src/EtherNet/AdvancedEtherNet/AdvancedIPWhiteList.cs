/*
 * Specialises the IP whitelist section for advanced boards. It uses a 422-byte buffer, takes
 * header and data offsets from the shared constants, and chooses the model configuration by board
 * type.
 */
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Configurations;
namespace EtherNet.AdvancedEtherNet
{
    public class AdvancedIPWhiteList : global::EtherNet.EtherNet.IPWhiteList
    {
        /// <summary>
        /// Allocated on first read and kept, so the 422-byte size holds for the object's whole
        /// lifetime.
        /// </summary>
        protected override byte[] Data
        {
            get
            {
                if (data == null)
                {
                    data = new byte[422];
                }

                return data;
            }
        }

        protected override ushort HeaderIndex
        {
            get { return this.EtherNetConfConstants.IPWhiteList_Advanced_HeaderIndex; }
        }

        protected override ushort DataIndex
        {
            get { return this.EtherNetConfConstants.IPWhiteList_Advanced_DataIndex; }
        }

        public AdvancedIPWhiteList(IModel deviceParametersModel, EtherNetConfConstants etherNetConfConstants, AdvancedBoardType advancedBoardType)
            : base(deviceParametersModel, etherNetConfConstants, advancedBoardType)
        { }

        protected override IConfiguration GetConfiguration()
        {
            // Embedded and Option boards map to their own whitelist configurations, and any other
            // board type defers to the base lookup.
            if (this.AdvancedBoardType == AdvancedBoardType.Embedded)
            {
                return deviceParametersModel.GetConfiguration("AdvanceWhiteListConfiguration");
            }
            if (this.AdvancedBoardType == AdvancedBoardType.Option)
            {
                return deviceParametersModel.GetConfiguration("OptionWhiteListConfiguration");
            }
            return base.GetConfiguration();
        }
    }
}
