namespace HMIDeviceLibrary.TopologyPanel.TopologyControl
{
    /// <summary>
    /// An enumeration about Edition mode for a topology modification control
    /// </summary>
    public enum TopologyEditionMode
    {
        /// <summary>
        /// Zero is the default value of this enum, so an unset field reads as Creation.
        /// </summary>
        Creation = 0,		//Topology Edition event, either we are creating a new topology (when no topology are already defined for the wire)
        Modification = 1	//Or modifing an existing one (when we double click in the edited wire area)
    }

    /// <summary>
    ///  A delegate used by main fieldbus control so as to inform the parent (TopologyMasterControl) that the topology
    ///  as changed and thus may be applyed.
    /// </summary>
    /// <param name="TopologyCanBeApplyed"></param>
    public delegate void TopologyControlAsChangedHandler(bool TopologyCanBeApplyed);

    //MainDeviceParameterValueChanged
    public delegate void MainDeviceParameterValueChangedHandler();

    //An enumeration that describes the various control types we are using to edit updatable parameters
    public enum EditControlType
    {
        /// <summary>
        /// Each member has a fixed value, so its integer stays the same even if members are
        /// reordered or new ones are inserted.
        /// </summary>
        ComboBox = 0,
        TextBox = 1,
        CheckBox = 2,
        Label = 3
    }
}
