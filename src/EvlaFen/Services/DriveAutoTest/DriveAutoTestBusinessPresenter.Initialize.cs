using ParametersManager.Architecture;
using RENLAVO.SysDev.Architecture;

namespace EvlaFen.Services.DriveAutoTest
{
    /// <summary>
    /// Binds the presenter to the drive and its synchronized state, as the other auto-test
    /// presenters do.
    /// </summary>
    public partial class DriveAutoTestBusinessPresenter
    {
        public override bool InitializePresenter(string id)
        {
            _deviceBrick = kernel.ElementsProvider.GetElement<DeviceBrick>(kernel.DomainId + "#" + DeviceBrickPath);
            _synchronizedAttribute = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(kernel.DomainId + EnvironmentModuleElementId).GetAttribute(SynchronizedPath);
            _synchronizedAttribute.ValueChanged += SynchronizedAttributeValueChanged;
            return base.InitializePresenter(id);
        }
    }
}
