/*
 * Completes initialization of the level-control presenter. It stores the device brick in deviceBrk
 * and subscribes handlers to the synchronized, connected and active-tab attributes of the
 * environment model. Watch returns null without subscribing when the environment or the attribute
 * is missing, so any of those fields may stay null.
 */
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;

namespace EvlaFen.Diagnostic
{
    /// <summary>
    /// Binds the presenter to the drive and to the environment states it watches.
    /// </summary>
    public partial class LevelControlBusinessPresenter
    {
        public override bool InitializePresenter(string id)
        {
            bool result = base.InitializePresenter(id);
            deviceBrk = _deviceBrick;
            ParametersManagerBrick environment = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(kernel.DomainId + EnvironmentModuleElementId);
            _synchronizedAttribute = Watch(environment, SynchronizedPath, SynchroAttributeValueChanged);
            // Changes in connection go to the same handler as changes in the synchronized state.
            connectedAtt = Watch(environment, connectedAttPath, SynchroAttributeValueChanged);
            activeTab = Watch(environment, ActiveTabPath, activeTab_ValueChanged);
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
