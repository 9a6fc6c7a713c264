/*
 * Sets the CNFS selector in the device's RAM configuration to the value 4, which this service
 * pairs with the text "CNF3". The constructor also resolves the system device brick from the
 * kernel's domain id. From that brick's extra-data parameters it reads the Synchronized state
 * attribute. It then caches the RAM configuration of the DeviceParameters model. ExecuteFunction
 * calls SetActiveConfiguration, which writes only when the current text is not "CNF3". The service
 * always returns true.
 */
using ArchitectureLayer.Architecture;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.Device;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Parameters;

namespace CommonDtmFunctions.MultiConfiguration
{
    public class Config3Service : FunctionService
    {
        #region Constants

        private const string FUNCTION_MODEL_ID = "Config3Service";
        private const string SERVICE_ID = "Config3Service";
        public const string _ConfParametersManagerPath = "MDL#DeviceParameters|CFG#RAM|PRM#CNFS";
        private const string SYNC_ATTR_PATH = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";
        private const string SystemDeviceBrickPath = "#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice";

        #endregion

        #region Attributes

        private readonly DeviceBrick _deviceBrick;
        private IConfiguration _ramConfiguration;
        /// <summary>
        /// Set only when the system device brick is found.
        /// </summary>
        private IAttribute _isSynchroMode;
        private RENLAVO.SysDev.Architecture.IDeviceBrick _systemDevice;

        #endregion

        #region Constructor

        public Config3Service(IArchitectureElement serviceOwner) : base(FUNCTION_MODEL_ID, SERVICE_ID, serviceOwner)
        {
            _deviceBrick = (DeviceBrick)serviceOwner;
            // A null owner casts to null, and this guard then leaves every cached field null.
            if (_deviceBrick != null)
            {
                string domainId = _deviceBrick.Kernel.DomainId;

                // The full path is the kernel's domain id followed by SystemDeviceBrickPath.
                _systemDevice = _deviceBrick.Kernel.ElementsProvider.GetElement<DeviceBrick>(domainId + SystemDeviceBrickPath);
                if (_systemDevice != null)
                {
                    _isSynchroMode = _systemDevice.ExtraDataParametersManager.GetAttribute(SYNC_ATTR_PATH);
                }

                var deviceParametersModel = _deviceBrick.ParametersManager.GetModel("DeviceParameters");
                if (deviceParametersModel != null)
                {
                    _ramConfiguration = deviceParametersModel.GetConfiguration("RAM");
                }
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
            var ConfParameter = _deviceBrick.ParametersManager.GetElement(_ConfParametersManagerPath) as IParameter;
            if (ConfParameter != null && _ramConfiguration != null)
            {
                // parameters
                IAttribute confAttribute = _ramConfiguration.GetParameter("CNFS").GetAttribute("Value");

                // If the attribute is null, null != "CNF3" is true, but the null-conditional call
                // below skips the write, so nothing happens.
                if (confAttribute?.AsString() != "CNF3")
                {
                    confAttribute?.ChangeFrom(this, 4, true);
                }
            }
        }
        #endregion
    }
}
