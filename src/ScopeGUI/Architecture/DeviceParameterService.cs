/*
 * Holds the root device model, which of its two scopes is active, and the brick id to use for a
 * device's parameters. The slow and fast capability objects read the root model's settings through
 * delegates, so each read reflects the model as it is at that moment rather than at construction.
 * SetActiveScope normalises the requested type, writes it down the whole device tree, and only
 * then raises OnChanged. A brick id lookup falls back to the root brick id for any device name not
 * in the map.
 */
using System.Collections.Generic;
using ScopeCommon;

namespace ScopeGUI.Architecture
{
    /// <summary>
    /// Holds the root device model of the scope and the capabilities of its slow and fast scopes.
    /// </summary>
    public class DeviceParameterService : IDeviceParameterService
    {
        private readonly DeviceModel rootDeviceModel;
        /// <summary>
        /// Only the constructor adds to this map, with the root device's Id mapped to rootBrickId,
        /// and only when a root model was given.
        /// </summary>
        private readonly Dictionary<string, string> brickIds = new Dictionary<string, string>();
        private ScopeType activeScopeType = ScopeType.Slow;

        public DeviceParameterService(DeviceModel rootDeviceModel, string rootBrickId)
        {
            this.rootDeviceModel = rootDeviceModel;
            // The lambdas capture the constructor argument, so a null root model makes both
            // capability objects report nothing supported rather than throwing.
            this.SlowScopeCapabilities = new ScopeCapabilities(() => rootDeviceModel != null ? rootDeviceModel.SlowScopeSettings : null);
            this.FastScopeCapabilities = new ScopeCapabilities(() => rootDeviceModel != null ? rootDeviceModel.FastScopeSettings : null);
            if (rootDeviceModel != null)
            {
                this.brickIds[rootDeviceModel.Id] = rootBrickId;
            }

            this.rootBrickId = rootBrickId;
        }

        private readonly string rootBrickId;

        /// <summary>
        /// Starting with an empty handler lets OnChanged be raised without a null check, even when
        /// nobody has subscribed.
        /// </summary>
        public event Changed OnChanged = sender => { };

        public IDeviceModel RootDeviceModel
        {
            get { return this.rootDeviceModel; }
        }

        public ScopeCapabilities ActiveScopeCapabilities
        {
            // Any type other than Fast selects the slow capabilities, matching the normalisation
            // in SetActiveScope.
            get { return this.activeScopeType == ScopeType.Fast ? this.FastScopeCapabilities : this.SlowScopeCapabilities; }
        }

        public ScopeCapabilities SlowScopeCapabilities { get; private set; }

        public ScopeCapabilities FastScopeCapabilities { get; private set; }

        public void SetActiveScope(ScopeType scopeType)
        {
            // Every value other than Fast becomes Slow, so the active scope is always one of the
            // two.
            this.activeScopeType = scopeType == ScopeType.Fast ? ScopeType.Fast : ScopeType.Slow;
            // With a null root model SetActive returns at once, but OnChanged is still raised
            // below.
            SetActive(this.rootDeviceModel, this.activeScopeType);
            this.OnChanged(this);
        }

        public string GetParameterBrickId(string deviceName)
        {
            string id;
            // Example: a null or empty name, or a name with no entry, returns rootBrickId; the
            // root device's own Id returns its mapped id.
            return !string.IsNullOrEmpty(deviceName) && this.brickIds.TryGetValue(deviceName, out id) ? id : this.rootBrickId;
        }

        private static void SetActive(IDeviceModel model, ScopeType scopeType)
        {
            // A child that is not a DeviceModel is skipped together with its whole subtree, since
            // the recursion only descends through DeviceModel.DeviceModels.
            DeviceModel device = model as DeviceModel;
            if (device == null)
            {
                return;
            }

            device.ActiveScopeType = scopeType;
            foreach (IDeviceModel child in device.DeviceModels)
            {
                SetActive(child, scopeType);
            }
        }
    }
}
