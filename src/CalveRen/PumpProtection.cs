namespace CalveRen
{
   /// <summary>
    /// Contains View controls name associated with PumpProtection functions.
    /// </summary>
    public class PumpProtection
    {
        /* Inlet protection controls name */
        public const string InletProectionPanel = "InletPressureProtectionPanel";

        /* Anti jam controls name */
        public const string AntiJamPanel = "V0_MenuAntiJamPanel";

        /* pump start controls name */
        public const string CyclingStartProtection = "V0_MenuPumpCyclingStartProtectionPanel";

        /* Thermal monitoring controls. */
        public const string ThermalMonitoring = "ThermalMonitoringUC";

        /* Pump outlet pressure Monitoring */
        public const string PumpOutletPressureMonitoring = "PumpPressure";

        /* High flow monitoring */
        public const string PupmHighFlowMonitoring = "PumpHighFlow";

        /* Pump Running dry controls. */
        public const string DryRunning = "DryRunningUC";

        /* No Flow controls. */
        public const string NoFlow = "NoFlowUC";
    }
}
