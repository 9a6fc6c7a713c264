/*
 * Specializes the FDRV2 section for the advanced board. It swaps in a 132-byte buffer and returns
 * the FDR_Advanced header and data indices. It also picks which parameter configuration to use
 * from the board type passed to the constructor, falling back to FDRV2's own choice for any other
 * board type.
 */
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using EtherNet.EtherNet;

namespace EtherNet.AdvancedEtherNet
{
    public class AdvancedFDRV2:FDRV2
    {
        #region protected Fields
        /// <summary>
        /// Allocated once on first access and then reused, so all reads share one 132-byte array.
        /// </summary>
        protected override byte[] Data
        {
            get
            {
                if (data == null)
                {
                    data = new byte[132];
                }
                return data;
            }
        }

        protected override ushort HeaderIndex
        {
            get
            {
                return (ushort)EtherNetConfConstants.FDR_Advanced_HeaderIndex;
            }
        }

        protected override ushort DataIndex
        {
            get
            {
                return (ushort)EtherNetConfConstants.FDR_Advanced_DataIndex;
            }

        }

        #endregion

        #region Public Constructors

        public AdvancedFDRV2(IModel deviceParametersModel, EtherNetConfConstants etherNetConfConstants, AdvancedBoardType advancedBoardType)
            : base(deviceParametersModel, etherNetConfConstants, advancedBoardType)
        {

        } 

        #endregion
        #region private Method

        /// <summary>
        /// Embedded boards use the AdvanceFDRConfiguration configuration and Option boards use
        /// FDROption. Any other AdvancedBoardType value defers to FDRV2's lookup.
        /// </summary>
        protected override IConfiguration GetConfiguration()
        {
            if (AdvancedBoardType==AdvancedBoardType.Embedded)
            {
                return deviceParametersModel.GetConfiguration("AdvanceFDRConfiguration");
            }
            else if(AdvancedBoardType==AdvancedBoardType.Option)
            {
                return deviceParametersModel.GetConfiguration("FDROption");
            }
            else
            {
                return base.GetConfiguration();
            }
        }
        #endregion
    }
}
