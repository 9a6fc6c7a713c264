/*
 * Sets the CNFS selector in the device's RAM configuration to the value 2, which this service
 * pairs with the text "CNF1". The constructor caches the RAM configuration of the DeviceParameters
 * model. ExecuteFunction calls SetActiveConfiguration, which writes only when the CNFS parameter
 * exists, the configuration was found and the current text is not "CNF1". The service always
 * returns true.
 */
using ArchitectureLayer.Architecture;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.Device;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Parameters;

namespace CommonDtmFunctions.MultiConfiguration
{
    public class Config1Service : FunctionService
    {
        #region Constants

        private const string FUNCTION_MODEL_ID = "Config1Service";
        private const string SERVICE_ID = "Config1Service";
        public const string _ConfParametersManagerPath = "MDL#DeviceParameters|CFG#RAM|PRM#CNFS";

        #endregion

        #region Attributes

        private readonly DeviceBrick _deviceBrick;
        /// <summary>
        /// Null when the owner has no DeviceParameters model, which turns SetActiveConfiguration
        /// into a no-op.
        /// </summary>
        private IConfiguration _ramConfiguration;

        #endregion

        #region Constructor

        public Config1Service(IArchitectureElement serviceOwner) : base(FUNCTION_MODEL_ID, SERVICE_ID, serviceOwner)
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
            // Used only to confirm that the parameter exists at this path; the change itself goes
            // through _ramConfiguration.
            var ConfParameter = _deviceBrick.ParametersManager.GetElement(_ConfParametersManagerPath) as IParameter;
            if (ConfParameter != null && _ramConfiguration != null)
            {
                // parameters
                IAttribute confAttribute = _ramConfiguration.GetParameter("CNFS").GetAttribute("Value");

                // Example: a current text of "CNF0" triggers a write of 2; "CNF1" leaves the value
                // untouched.
                if (confAttribute.AsString() != "CNF1")
                {
                    confAttribute.ChangeFrom(this, 2, true);
                }
            }
        }
        #endregion
    }
}
