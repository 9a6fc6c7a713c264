namespace CommonServicesPanel.DriveIdentificationChange
{
    /// <summary>
    /// Info ids the drive identification panel exchanges with its business presenter (the same
    /// strings as the topology business presenter answers).
    /// </summary>
    public static class TopologyPanelRequestEnum
    {
        /// <summary>SetInfo: enable (true) or disable the create-topology (apply) button.</summary>
        public const string CREATE_TOPOLOGY_BTN_MANAGEMENT = "createTopologyButtonManagement";

        /// <summary>GetInfo: the selection made last time (SelectedReferenceData).</summary>
        public const string GET_PREVIOUS_SELECTION = "GET_PREVIOUS_SELECTION";

        /// <summary>GetInfo: the device name.</summary>
        public const string GET_DEVICE_NAME = "GET_DEVICE_NAME";
    }
}
