namespace CalveRen
{
    /// <summary>
    /// Common Diagnostic service class
    /// </summary>
    public class DiagnosticParameterInfo
    {
        /// <summary>
        /// IGBT Param Length
        /// </summary>
        public const int IGBTParamLength = 4;

        /// <summary>
        /// Thermal Sensor Param Length
        /// </summary>
        public const int thermaSensorParamLength = 8;

        /// <summary>
        /// Drive state Param Length
        /// </summary>
        public const int driveStateParamLength = 10;

        /// <summary>
        /// Fan Management Param Length
        /// </summary>
        public const int fanManagementParamLength = 2;


        /// <summary>
        /// Warranty Management
        /// </summary>
        public const int warrantyManagementParamLength = 1;

        /// <summary>
        /// Command keys; the names below select which data group they act on.
        /// </summary>
        public const string GetData = "GetData";
        public const string WriteWarrantyDate = "WriteWarrantyDate";

        /// <summary>
        /// Each group name goes with the length constant above it, such as IGBT with 4 and
        /// DriveState with 10.
        /// </summary>
        public const string IGBT = "IGBT";
        public const string ThermalSensor = "ThermalSensor";
        public const string DriveState = "DriveState";
        public const string FanManagement = "FanManagement";
        public const string WarrantyManagement = "WarrantyManagement";
        
        
        
        /// <summary>
        /// Matched by exact string, like the other keys.
        /// </summary>
        public const string SetParamValues = "SetParamValues";


        /// <summary>
        /// Matched by exact string, like the other keys.
        /// </summary>
        public const string EnableWarrantyDateControl = "EnableWarrantyDateControl";

        /// <summary>
        /// Matched by exact string, like the other keys.
        /// </summary>
        public const string GetOnlineStatus = "GetOnlineStatus";
    }
}
