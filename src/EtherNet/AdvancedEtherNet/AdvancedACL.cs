/*
 * Specializes the ACL section for the advanced board. It swaps in a 130-byte buffer and returns
 * the ACL_Advanced header and data indices from EtherNetConfConstants. The constructor only
 * forwards its arguments to ACL.
 */
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using EtherNet.EtherNet;

namespace EtherNet.AdvancedEtherNet
{
    public class AdvancedACL:ACL
    {
        #region Protected Constructors

        public AdvancedACL(IModel deviceParametersModel, EtherNetConfConstants etherNetConfConstants, AdvancedBoardType advancedBoardType)
            : base(deviceParametersModel, etherNetConfConstants, advancedBoardType)
        {

        }
        #endregion
        #region Protected Fields

        /// <summary>
        /// Created on first access and kept in the inherited data field, so every later read
        /// returns the same 130-byte array and whatever it holds.
        /// </summary>
        protected override byte[] Data
        {
            get
            {
                if (data == null)
                {
                    data = new byte[130];
                }
                return data;
            }
        }

        protected override ushort HeaderIndex
        {
            get
            {
                return (ushort)EtherNetConfConstants.ACL_Advanced_HeaderIndex;
            }
        }

        protected override ushort DataIndex
        {
            get
            {
                return (ushort)EtherNetConfConstants.ACL_Advanced_DataIndex;
            }

        }
        #endregion

    }
}
