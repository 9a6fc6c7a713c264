/*
 * Specialises the internet protocol section for advanced boards with a 182-byte buffer and offsets
 * from the shared constants. On an Option board each of the four parameter-id hooks returns a
 * fixed Option id. For every other board type each hook returns the base id. Whatever code calls
 * these hooks therefore reaches different model entries for the address, subnet, gateway and mode
 * depending on board type.
 */
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Parameters;

namespace EtherNet.AdvancedEtherNet
{
    public class AdvancedInternetProtocol : global::EtherNet.EtherNet.InternetProtocol
    {
        /// <summary>
        /// Created on first access and reused, so the length stays at 182 bytes.
        /// </summary>
        protected override byte[] Data
        {
            get
            {
                if (data == null)
                {
                    data = new byte[182];
                }

                return data;
            }
        }

        protected override ushort HeaderIndex
        {
            get { return this.EtherNetConfConstants.InternetProtocol_Advanced_HeaderIndex; }
        }

        protected override ushort DataIndex
        {
            get { return this.EtherNetConfConstants.InternetProtocol_Advanced_DataIndex; }
        }

        public AdvancedInternetProtocol(IModel deviceParametersModel, EtherNetConfConstants etherNetConfConstants,AdvancedBoardType advancedBoardType)
            : base(deviceParametersModel, etherNetConfConstants, advancedBoardType)
        { }


        /// <summary>
        /// Each hook checks only for Option; Embedded and any other value fall through to the base
        /// id.
        /// </summary>
        protected override string GetIPAddressParameterId()
        {
            if (this.AdvancedBoardType == AdvancedBoardType.Option)
            {
                return "IC1";
            }
            return base.GetIPAddressParameterId();
        }

       

        protected override string GetIPSubNetParameterId()
        {
            if (this.AdvancedBoardType == AdvancedBoardType.Option)
            {
                return "IM1";
            }
            return base.GetIPSubNetParameterId();
        }

        protected override string GetIPGatewayParameterId()
        {
            if (this.AdvancedBoardType == AdvancedBoardType.Option)
            {
                return "IG1";
            }
            return base.GetIPGatewayParameterId();
        }

        /// <summary>
        /// "IM10" is also the id the IP assignment section returns for Option boards, so changing
        /// it here without changing it there splits the two sections onto different parameters.
        /// </summary>
        protected override string GetIPModeParameterId()
        {
            if (this.AdvancedBoardType == AdvancedBoardType.Option)
            {
                return "IM10";
            }
            return base.GetIPModeParameterId();
        }
    }
}
