/*
 * Specialises the storm protection section for advanced boards with a 2-byte buffer and offsets
 * from the shared constants. The model configuration it uses depends on the board type.
 */
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Configurations;

namespace EtherNet.AdvancedEtherNet
{
    public class AdvancedStormProtection : global::EtherNet.EtherNet.StormProtection
    {
        /// <summary>
        /// Allocated once on first access; the section is a single two-byte value.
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

        /// <summary>
        /// Offsets are the advanced-layout storm protection entries of the constants object.
        /// </summary>
        protected override ushort HeaderIndex
        {
            get { return this.EtherNetConfConstants.StormProtection_Advanced_HeaderIndex; }
        }

        protected override ushort DataIndex
        {
            get { return this.EtherNetConfConstants.StormProtection_Advanced_DataIndex; }
        }

        public AdvancedStormProtection(IModel deviceParametersModel, EtherNetConfConstants etherNetConfConstants, AdvancedBoardType advancedBoardType)
            : base(deviceParametersModel, etherNetConfConstants, advancedBoardType) { }

        protected override IConfiguration GetConfiguration()
        {
            // Embedded and Option boards read the generic information configurations, the same
            // ones the master IP section uses. Other board types defer to the base class.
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
