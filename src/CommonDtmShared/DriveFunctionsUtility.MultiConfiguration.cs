using CommonParameterTemplates;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;

namespace CommonDtmShared
{
    public partial class DriveFunctionsUtility
    {
        /// <summary>
        /// Names of attributes of the configuration-state parameter (DeviceConfigStatePrm) and of
        /// the customer configurations, used through their names (ToString).
        /// </summary>
        public enum DeviceStateParamAttributes
        {
            /// <summary>Flag: customer configuration 1 is stored in the drive.</summary>
            Conf1Stored,

            /// <summary>Customer configuration 1.</summary>
            CusConf1Value,

            /// <summary>Customer configuration 2.</summary>
            CusConf2Value,

            /// <summary>Customer configuration 3.</summary>
            CusConf3Value,
        }

        /// <summary>
        /// Stores the multi-configuration state and the active configuration number (texts of
        /// numbers, for example "1") in the device's configuration-state parameter. Returns false
        /// when the device has no such parameter or a value is not a number from 0 to 255.
        /// </summary>
        public bool UpdateMultiConfStatus(RENLAVO.SysDev.Architecture.IDeviceBrick deviceBrick, string multiConf, string activeConf)
        {
            if (deviceBrick == null || deviceBrick.ParametersManager == null)
            {
                return false;
            }

            IModel model = deviceBrick.ParametersManager.GetModel("DeviceParameters");
            IConfiguration configuration = model != null ? model.GetConfiguration(DEVICE_STATE_MANAGEMENT_CONFIGURATION) : null;
            IParameter parameter = configuration != null ? configuration.GetParameter("DeviceConfigStatePrm") : null;
            if (parameter == null)
            {
                return false;
            }

            byte multiConfState;
            byte activeConfNumber;
            if (!byte.TryParse(multiConf, out multiConfState) || !byte.TryParse(activeConf, out activeConfNumber))
            {
                return false;
            }

            parameter.SetAttributeValue(DeviceConfigStateParameters.MultiConfCounter, multiConfState.ToString(), true);
            parameter.SetAttributeValue(DeviceConfigStateParameters.ActiveConfCounter, activeConfNumber.ToString(), true);
            return true;
        }
    }
}
