namespace BriraTix.Identification
{
    /// <summary>
    /// The identification of a drive topology as IdentificationTools reads it from the project (Topology model,
    /// Drive_Identification of System_Temp) or from the drive: reference, firmware, family, supply phases, the
    /// option cards of slots A..C (card type and name), the firmware to update to, and the standard/expert mode
    /// when known.
    /// </summary>
    public class TopologyInfo
    {
        public string Reference { get; set; }

        public string FirmwareVersion { get; set; }

        public string FWToUpdate { get; set; }

        public string Family { get; set; }

        public string SinglePhase { get; set; }

        public string ThreePhase { get; set; }

        public string SlotA { get; set; }

        public string SlotB { get; set; }

        public string SlotC { get; set; }

        public string SlotAName { get; set; }

        public string SlotBName { get; set; }

        public string SlotCName { get; set; }

        public bool? IsStandardMode { get; set; }
    }
}
