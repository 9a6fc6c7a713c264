/*
 * Sets the device's CNFS selector parameter in the RAM configuration to the value 1, which this
 * service pairs with the text "CNF0". The constructor caches the RAM configuration of the owner's
 * DeviceParameters model. When the service runs, ExecuteFunction calls SetActiveConfiguration.
 * That method first checks that the CNFS parameter can be found by path, then writes through the
 * cached configuration only when the current text differs. The service reports success whether or
 * not a change was made.
 */
using ArchitectureLayer.Architecture;
using DD.FM.Architecture;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.Device;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Parameters;

namespace CommonDtmFunctions.MultiConfiguration
{
    public class Config0Service : FunctionService
    {
        #region Constants

        private const string FUNCTION_MODEL_ID = "Config0Service";
        private const string SERVICE_ID = "Config0Service";
        private const string DeviceModuleElementId = "#DEV#Drive#DeviceModule.CD.ParameterModel";
        private const string DeviceBrickPath = "DEV#Drive#DeviceModule.DD.Device";
        private const string SystemDeviceBrickPath = "#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice";
        public const string _ConfParametersManagerPath = "MDL#DeviceParameters|CFG#RAM|PRM#CNFS";

        #endregion

        #region Attributes

        private readonly DeviceBrick _deviceBrick;
        /// <summary>
        /// Stays null when the owner has no DeviceParameters model, and then SetActiveConfiguration
        /// does nothing.
        /// </summary>
        private IConfiguration _ramConfiguration;

        #endregion

        #region Constructor

        public Config0Service(IArchitectureElement serviceOwner) : base(FUNCTION_MODEL_ID, SERVICE_ID, serviceOwner)
        {
            _deviceBrick = (DeviceBrick)serviceOwner;
            var deviceParametersModel = _deviceBrick.ParametersManager.GetModel("DeviceParameters");

            if (deviceParametersModel != null)
            {
                _ramConfiguration = deviceParametersModel.GetConfiguration("RAM");
            }
        }

        #endregion

        #region Function part

        protected override bool ExecuteFunction()
        {
            SetActiveConfiguration();
            return true;
        }

        #endregion

        #region public Methods

        public void SetActiveConfiguration()
        {
            // This lookup serves only as an existence check; the attribute that is changed comes
            // from the cached RAM configuration.
            var ConfParameter = _deviceBrick.ParametersManager.GetElement(_ConfParametersManagerPath) as IParameter;
            if (ConfParameter != null && _ramConfiguration != null)
            {
                // parameters
                IAttribute confAttribute = _ramConfiguration.GetParameter("CNFS").GetAttribute("Value");

                // The text of the attribute is compared, but a number is written. The check skips
                // the write when the selection is already "CNF0".
                if (confAttribute.AsString() != "CNF0")
                {
                    confAttribute.ChangeFrom(this, 1, true);
                }
            }
        }

        #endregion
    }
}
