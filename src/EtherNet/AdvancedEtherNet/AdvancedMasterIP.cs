/*
 * Specialises the master IP section for advanced boards with a 20-byte buffer and offsets from the
 * shared constants. The model configuration it uses depends on the board type.
 */
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;

namespace EtherNet.AdvancedEtherNet
{
    public class AdvancedMasterIP : global::EtherNet.EtherNet.MasterIP
    {
        /// <summary>
        /// Allocated on first access and reused for every later call.
        /// </summary>
        protected override byte[] Data
        {
            get
            {
                if (data == null)
                {
                    data = new byte[20];
                }

                return data;
            }
        }

        /// <summary>
        /// Offsets are the advanced-layout master IP entries of the constants object.
        /// </summary>
        protected override ushort HeaderIndex
        {
            get { return this.EtherNetConfConstants.MasterIP_Advanced_HeaderIndex; }
        }

        protected override ushort DataIndex
        {
            get { return this.EtherNetConfConstants.MasterIP_Advanced_DataIndex; }
        }

        public AdvancedMasterIP(IModel deviceParametersModel, EtherNetConfConstants etherNetConfConstants, AdvancedBoardType advancedBoardType)
            : base(deviceParametersModel, etherNetConfConstants, advancedBoardType)
        { }

        protected override IConfiguration GetConfiguration()
        {
            // Embedded and Option boards read the generic information configurations, the same two
            // that the storm protection section uses. Any other board type uses the base
            // configuration.
            if (this.AdvancedBoardType == AdvancedBoardType.Embedded)
            {
                return deviceParametersModel.GetConfiguration("GenericInformationAdvanced");
            }
            if (this.AdvancedBoardType == AdvancedBoardType.Option)
            {
                return deviceParametersModel.GetConfiguration("GenericInformationOption");
            }
            return base.GetConfiguration();
        }
    }
}
