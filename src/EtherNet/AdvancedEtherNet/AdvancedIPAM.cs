/*
 * Specialises the IP address assignment section for advanced boards with a 66-byte buffer and
 * offsets from the shared constants. On Option boards it substitutes its own parameter id for the
 * assignment mode.
 */
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;

namespace EtherNet.AdvancedEtherNet
{
    public class AdvancedIPAM : global::EtherNet.EtherNet.IPAM
    {
        /// <summary>
        /// Lazily allocated once; every later access returns the same 66-byte buffer.
        /// </summary>
        protected override byte[] Data
        {
            get
            {
                if (data == null)
                {
                    data = new byte[66];
                }

                return data;
            }
        }

        protected override ushort HeaderIndex
        {
            get { return this.EtherNetConfConstants.IPAM_Advanced_HeaderIndex; }
        }

        protected override ushort DataIndex
        {
            get { return this.EtherNetConfConstants.IPAM_Advanced_DataIndex; }
        }

        public AdvancedIPAM(IModel deviceParametersModel, EtherNetConfConstants etherNetConfConstants, AdvancedBoardType advancedBoardType)
            : base(deviceParametersModel, etherNetConfConstants, advancedBoardType)
        { }

        protected override string GetIPAddressAssignmentModeParameterId()
        {
            // Option boards read the assignment mode from "IM10", the same id the internet
            // protocol section returns for its mode, so both sections point at one model
            // parameter. Other board types keep the base id.
            if (this.AdvancedBoardType == AdvancedBoardType.Option)
            {
                return "IM10";
            }
            return base.GetIPAddressAssignmentModeParameterId();
        }

    }
}
