/*
 * Adapts the device-name section to advanced boards. It uses a 64-byte data block, the advanced
 * device-name header and data indexes, and a configuration chosen by board type. These overrides
 * plug into DeviceName, which supplies the rest of the section's behaviour. The name is read from
 * generic-information configurations rather than a configuration of its own.
 */
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using EtherNet.EtherNet;

namespace EtherNet.AdvancedEtherNet
{
    /// <summary>
    /// Device name section with a 64-byte block, whose source configuration depends on the board
    /// type.
    /// </summary>
    public class AdvancedDeviceName : DeviceName
    {
        #region Protected Fields

        protected override byte[] Data
        {
            get
            {
                // Created on first use and then reused, so reads and writes share one 64-byte
                // buffer.
                if (data == null)
                {
                    data = new byte[64];
                }
                return data;
            }
        }

        protected override ushort HeaderIndex
        {
            get
            {
                return (ushort)EtherNetConfConstants.DeviceName_Advanced_HeaderIndex;
            }
        }

        protected override ushort DataIndex
        {
            get
            {
                return (ushort)EtherNetConfConstants.DeviceName_Advanced_DataIndex;
            }

        }

        #endregion

        #region Public Constructors
        
        /// <summary>
        /// Passes its arguments unchanged to DeviceName; the board type kept there drives
        /// GetConfiguration.
        /// </summary>
        public AdvancedDeviceName(IModel deviceParametersModel, EtherNetConfConstants etherNetConfConstants, AdvancedBoardType advancedBoardType)
            : base(deviceParametersModel, etherNetConfConstants, advancedBoardType)
        {

        }

        #endregion

        #region private Method

        /// <summary>
        /// Embedded boards use the advanced generic information, Option boards their own set, and
        /// other types the base configuration.
        /// </summary>
        protected override IConfiguration GetConfiguration()
        {
            if (AdvancedBoardType == AdvancedBoardType.Embedded)
            {
                return deviceParametersModel.GetConfiguration("GenericInformationAdvanced");
            }
            else if(AdvancedBoardType==AdvancedBoardType.Option)
            {
                return deviceParametersModel.GetConfiguration("GenericInformationOption");
            }
            else
            {
                // Any board type other than Embedded and Option falls back to the configuration
                // the base device-name section uses.
                return base.GetConfiguration();
            }

        }
        #endregion
    }
}
