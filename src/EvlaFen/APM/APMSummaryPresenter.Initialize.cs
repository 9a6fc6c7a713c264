/*
 * Completes presenter initialization by looking up what the firmware warning check needs: the
 * environment attributes, the drive's firmware version attribute and the function manager. It then
 * subscribes that check to changes of the synchronized state and of the active tab.
 * ReleasePresenter removes the same two handlers. Each initialization must therefore be matched by
 * one release, or the check runs, and can warn, more than once per change.
 */
using DD.FM.Architecture;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;

namespace EvlaFen.APM
{
    /// <summary>
    /// Binds the presenter to the states its firmware warning reads and watches the synchronized
    /// state and the active tab.
    /// </summary>
    public partial class APMSummaryPresenter
    {
        public override bool InitializePresenter(string id)
        {
            bool result = base.InitializePresenter(id);
            ParametersManagerBrick extraData = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(string.Format(ExtraDataPmFullId, kernel.DomainId));
            _synchronizedAttribute = extraData.GetAttribute(SynchronizedPath);
            _activeTab = extraData.GetAttribute(ActiveTabPath);
            // The APM lock is read but not watched, so changing the lock alone never triggers the
            // warning check.
            _apmLockEnabledAttribute = extraData.GetAttribute(ApmLockPath);
            // GetDevice matches either "System" or "DEV#System".
            _currentAttribute = GetDevice(kernel, "System").ParametersManager.GetAttribute(FirmwareVersionPath);
            _functionManager = kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(FunctionBrickPath);
            _synchronizedAttribute.ValueChanged += SynchOrActiveTabAttributeValueChanged;
            _activeTab.ValueChanged += SynchOrActiveTabAttributeValueChanged;
            return result;
        }

        public override bool ReleasePresenter()
        {
            _synchronizedAttribute.ValueChanged -= SynchOrActiveTabAttributeValueChanged;
            _activeTab.ValueChanged -= SynchOrActiveTabAttributeValueChanged;
            return base.ReleasePresenter();
        }
    }
}
