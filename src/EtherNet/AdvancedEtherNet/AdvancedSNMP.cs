/*
 * Specialises the SNMP section for advanced boards with a 326-byte buffer and offsets taken from
 * the shared constants. The model configuration it uses depends on the board type.
 */
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
namespace EtherNet.AdvancedEtherNet
{
    public class AdvancedSNMP : global::EtherNet.EtherNet.SNMP
    {
        /// <summary>
        /// Allocated on first access and then reused, so the 326-byte length never changes.
        /// </summary>
        protected override byte[] Data
        {
            get
            {
                if (data == null)
                {
                    data = new byte[326];
                }

                return data;
            }
        }

        /// <summary>
        /// Offsets are the advanced-layout SNMP entries of the constants object.
        /// </summary>
        protected override ushort HeaderIndex
        {
            get { return this.EtherNetConfConstants.SNMP_Advanced_HeaderIndex; }
        }

        protected override ushort DataIndex
        {
            get { return this.EtherNetConfConstants.SNMP_Advanced_DataIndex; }
        }

        public AdvancedSNMP(IModel deviceParametersModel, EtherNetConfConstants etherNetConfConstants, AdvancedBoardType advancedBoardType)
            : base(deviceParametersModel, etherNetConfConstants, advancedBoardType)
        { }

        protected override IConfiguration GetConfiguration()
        {
            // Embedded and Option boards each get their own SNMP configuration. Any other board
            // type defers to the base lookup.
            if (this.AdvancedBoardType == AdvancedBoardType.Embedded)
            {
                return deviceParametersModel.GetConfiguration("SNMPAdvanced");
            }
            if(this.AdvancedBoardType==AdvancedBoardType.Option)
            {
                return deviceParametersModel.GetConfiguration("SNMPAdvancedOption");
            }
            return base.GetConfiguration();
        }

    }
}
