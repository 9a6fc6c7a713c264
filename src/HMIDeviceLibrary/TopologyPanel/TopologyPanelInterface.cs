namespace HMIDeviceLibrary.TopologyPanel
{
    //Topology change event sent to the topology panel
    public delegate void TopologyDataChangedDelegate(bool topologyCanBeApplyed);

    /// <summary>
    /// This interface defines all the methods that has to be implemented by the topology panels
    /// </summary>
    public interface ITopologyPanel
    {
        #region Methods
        /// <summary>
        /// Apply Topology to the Drive
        /// </summary>
        void ApplyTopology(object sender);
        /// <summary>
        /// The flag is passed straight to the implementation; this interface gives no rule linking
        /// it to TopologyDataChanged.
        /// </summary>
        void SetOKButtonState(bool state);
        #endregion

        #region Event
        /// <summary>
        /// Handlers receive true when the changed topology can be applied and false when it cannot.
        /// </summary>
        event TopologyDataChangedDelegate TopologyDataChanged;
        #endregion
    }
}
