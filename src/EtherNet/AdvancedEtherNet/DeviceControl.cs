/*
 * Defines the advanced board's device-control section as a two-byte buffer located through the
 * DeviceControl_Advanced header and data indices. All encoding and decoding is inherited from
 * EtherNetSection.
 */
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;

namespace EtherNet.AdvancedEtherNet
{
    public class DeviceControl : EtherNetSection
    {
        #region Protected Fields

        /// <summary>
        /// Lazily allocated on first read and then reused, so the section always works on the same
        /// two-byte array.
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

        protected override ushort HeaderIndex
        {
            get
            {
                return (ushort)EtherNetConfConstants.DeviceControl_Advanced_HeaderIndex;
            }
        }

        protected override ushort DataIndex
        {
            get
            {
                return (ushort)EtherNetConfConstants.DeviceControl_Advanced_DataIndex;
            }

        }

        #endregion

        #region Public Constructors

        /// <summary>
        /// Only forwards the model, constants and board type to EtherNetSection.
        /// </summary>
        public DeviceControl(IModel deviceParametersModel, EtherNetConfConstants etherNetConfConstants, AdvancedBoardType advancedBoardType)
            : base(deviceParametersModel, etherNetConfConstants, advancedBoardType)
        {

        }

        #endregion


    }
}
