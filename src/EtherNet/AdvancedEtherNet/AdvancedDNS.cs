/*
 * Adapts the DNS section to advanced boards. It sizes the section's data block at 82 bytes, takes
 * the header and data indexes from the advanced DNS constants, and chooses the source
 * configuration by board type. All members here override DNS, so everything else about how the
 * section is handled comes from that base class. Only the buffer size, the two indexes and the
 * configuration lookup differ.
 */
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using KernelInterfaces.Techno;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using EtherNet.EtherNet;

namespace EtherNet.AdvancedEtherNet
{
    /// <summary>
    /// DNS section with an 82-byte block at the advanced header and data indexes.
    /// </summary>
    public class AdvancedDNS : DNS
    {
        #region Protected Fields

        protected override byte[] Data
        {
            get
            {
                // Allocated on first use and then reused, so every caller sees the same 82-byte
                // buffer.
                if (data == null)
                {
                    data = new byte[82];
                }
                return data;
            }
        }

        protected override ushort HeaderIndex
        {
            get
            {
                return (ushort)EtherNetConfConstants.DNS_Advanced_HeaderIndex;
            }
        }

        protected override ushort DataIndex
        {
            get
            {
                return (ushort)EtherNetConfConstants.DNS_Advanced_DataIndex;
            }
        }

        #endregion

        #region Public Constructors

        /// <summary>
        /// All three arguments go unchanged to the DNS base; the board type is what
        /// GetConfiguration later branches on.
        /// </summary>
        public AdvancedDNS(IModel deviceParametersModel, EtherNetConfConstants etherNetConfConstants, AdvancedBoardType advancedBoardType)
            : base(deviceParametersModel,etherNetConfConstants,advancedBoardType)
        {

        }


        #endregion

        #region private Method

        /// <summary>
        /// Embedded and Option boards read separate DNS configurations; any other type uses the
        /// base lookup.
        /// </summary>
        protected override IConfiguration GetConfiguration()
        {
            if (AdvancedBoardType == AdvancedBoardType.Embedded)
            {
                return deviceParametersModel.GetConfiguration("AdvanceDNS");
            }
            else if(AdvancedBoardType==AdvancedBoardType.Option)
            {
                return deviceParametersModel.GetConfiguration("DNSOption");
            }
            else
            {
                // Board types other than Embedded and Option keep whatever configuration the base
                // DNS section reads.
                return base.GetConfiguration();
            }

        }
        #endregion

    }
}
