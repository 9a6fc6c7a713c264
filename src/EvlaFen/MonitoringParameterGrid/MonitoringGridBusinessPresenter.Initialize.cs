/*
 * Completes initialization of the monitoring grid presenter. It finds the device brick and the
 * device parameter model, and fills the monitoring groups when the model has that group. It then
 * subscribes to four environment attributes and looks up a fifth. Watch returns null without
 * subscribing when the environment or the attribute is missing, so any of those fields may remain
 * null afterwards.
 */
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Groups;
using RENLAVO.SysDev.Architecture;

namespace EvlaFen.MonitoringParameterGrid
{
    /// <summary>
    /// Binds the presenter to the drive, its monitoring groups and the states it watches (the
    /// ones ReleaseEventSubscriptions lets go).
    /// </summary>
    public partial class MonitoringGridBusinessPresenter
    {
        public override bool InitializePresenter(string id)
        {
            bool result = base.InitializePresenter(id);
            deviceBrick = kernel.ElementsProvider.GetElement<DeviceBrick>(kernel.DomainId + "#" + DeviceBrickPath);
            _devicePm = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(kernel.DomainId + DeviceModuleElementId);
            // A missing model, or an element that is not an IGroup, skips population without
            // error.
            IGroup monitoring = _devicePm != null ? _devicePm.GetElement(MonitoringGroupPath) as IGroup : null;
            if (monitoring != null)
            {
                PopulateMonitoringGrp(monitoring);
            }
            ParametersManagerBrick environment = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(kernel.DomainId + EnvironmentModuleElementId);
            _synchronizedAttribute = Watch(environment, SynchronizedPath, SynchronizedAttributeValueChanged);
            // Changes in connection go to the same handler as changes in the synchronized state.
            connectedAtt = Watch(environment, connectedAttPath, SynchronizedAttributeValueChanged);
            activeTab = Watch(environment, ActiveTabPath, activeTab_ValueChanged);
            monitoringParamRefereshedAtb = Watch(environment, MonitoringParamRefereshed, MonitoringParamRefereshedAtbValueChanged);
            // Only looked up: no handler is attached, so a change to this attribute triggers
            // nothing here.
            lastSelectedMonitoringGrpAtb = environment != null ? environment.GetAttribute(LastSelectedMonitoringGrp) : null;
            return result;
        }

        private static IAttribute Watch(ParametersManagerBrick environment, string path, IAttributeValueChangedHandler handler)
        {
            IAttribute attribute = environment != null ? environment.GetAttribute(path) : null;
            if (attribute != null)
            {
                attribute.ValueChanged += handler;
            }
            return attribute;
        }
    }
}
