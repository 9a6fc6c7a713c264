using KernelInterfaces.Architecture;
using ParametersManager.Architecture;
using RENLAVO.SysDev.Architecture;

namespace EvlaFen
{
    /// <summary>
    /// Binds the presenter to the system device, the drive's parameters and the editing and
    /// synchronized states, which the rest of the class reads and watches.
    /// </summary>
    partial class HomePagePumpProtectionBusinessPresenter
    {
        public override bool InitializePresenter(string id)
        {
            bool result = base.InitializePresenter(id);
            _systemDevice = kernel.ElementsProvider.GetElement<DeviceBrick>(kernel.DomainId + "#" + SystemDevicePath);
            _devicePm = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(kernel.DomainId + DeviceModuleElementId);
            _isDirectMode = kernel.DtmMode == DtmMode.DIRECT;
            ParametersManagerBrick environment = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(kernel.DomainId + EnvironmentModuleElementId);
            _isEditingAttr = environment.GetAttribute(IsEditingAttribuePath);
            _isEditingAttr.ValueChanged += IsEditingAttrValueChanged;
            _synchronizedAttribute = environment.GetAttribute(SynchronizedPath);
            _synchronizedAttribute.ValueChanged += SynchronizedAttributeValueChanged;
            return result;
        }
    }
}
