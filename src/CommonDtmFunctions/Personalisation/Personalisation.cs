/*
 * Opens the HMI personalisation complex dialog box through the user-functions manager and ignores
 * whatever the dialog returns. The constructor resolves that manager from the owning device's
 * kernel and loads the "DeviceParameters" model from the device's parameters manager.
 * ExecuteFunction then only shows the dialog and reports true.
 */
using ArchitectureLayer.Architecture;
using DD.FM.Architecture;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.Device;
using ParametersManager.Valorizations.Model;

namespace CommonDtmFunctions.Personalisation
{
    /// <summary>
    ///     Personalisation.
    /// </summary>
    public class Personalisation : FunctionService
    {
        public const string m_strFunctionModelId = "FunctionPersonalisationId";
        public const string m_strServiceId = "FunctionPersonalisationId";
        /// <summary>
        /// Appended to the kernel domain id, giving a path such as
        /// "D1#FunctionModule#FunctionModule.DD.UserFunctions".
        /// </summary>
        private const string CFunctionManagerBrickPath = "#FunctionModule#FunctionModule.DD.UserFunctions";
        private const string DeviceParameters = "DeviceParameters";

        private const string HMIPersonalisationDialogBoxScreenId = "HMIPersonalisationDialogBox";
        private const string SynchronizedPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";
        private const string SynchronizedAttributeEnumYes = "YES";
        private const string EnvironmentModuleElementId =
            "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";

        private readonly DeviceBrick _systemDevice;
        private readonly FunctionsManagerBrick _functionsManagerBrick;
        private readonly IModel _deviceModel;

        public Personalisation(IArchitectureElement serviceOwner)
            : base(m_strFunctionModelId, m_strServiceId, serviceOwner)
        {
            _systemDevice = (DeviceBrick)serviceOwner;
            functionModelId = m_strFunctionModelId;

            // A null owner leaves both fields null. ExecuteFunction then dereferences the manager
            // without a check, so it relies on a non-null owner.
            if (_systemDevice != null)
            {
                _functionsManagerBrick =
                    _systemDevice.Kernel.ElementsProvider.
                        GetElement<FunctionsManagerBrick>(_systemDevice.Kernel.DomainId + CFunctionManagerBrickPath);
                _deviceModel = _systemDevice.ParametersManager.GetModel(DeviceParameters);
            }
        }

        protected override bool ExecuteFunction()
        {
            // The dialog gets an empty placeholder object as its data, and its return value is
            // discarded.
            _functionsManagerBrick.DisplayComplexDialogBox(HMIPersonalisationDialogBoxScreenId, "HMI Personalization",
                                                         new object());           
            return true;
        }
    }
}
