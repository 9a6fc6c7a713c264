/*
 * Constant values for diagnostic parameters: a fixed length for each diagnostic group, the group
 * names, string keys for the operations around them, and a model path. All members are const, so
 * their values are compiled into every assembly that uses them, and a change means rebuilding
 * those assemblies.
 */
namespace CommonDtmShared.Services{


    public class DiagnosticParameterInfo
    {
        /// <summary>
        /// Integer lengths, one for each group key declared further down; nothing in this class
        /// ties a length to its key.
        /// </summary>
        public const int IGBTParamLength = 5;
        public const int thermaSensorParamLength = 3;
        public const int driveStateParamLength = 10;
        public const int fanManagementParamLength = 2;
        public const int warrantyManagementParamLength = 1;

        public const string GetData = "GetData";
        public const string WriteWarrantyDate = "WriteWarrantyDate";

        public const string IGBT = "IGBT";
        public const string ThermalSensor = "ThermalSensor";
        public const string DriveState = "DriveState";
        public const string FanManagement = "FanManagement";
        public const string WarrantyManagement = "WarrantyManagement";

        public const string SetParamValues = "SetParamValues";
        public const string EnableWarrantyDateControl = "EnableWarrantyDateControl";
        public const string SetLableText = "SetLableText";
        public const string GetFanOpTimeLbl = "GetFanOpTimeLbl";
        public const string GetOnlineStatus = "GetOnlineStatus";
        public const string IsExpertLevel = "IsExpertLevel";
        public const string GetBrickValues = "GetBrickValues";
        public const string UpdateBrickValues = "UpdateBrickValues";
        public const string OnlineStateChanged = "OnlineStateChanged";
        /// <summary>
        /// The value drops the trailing s of the field name, so code that compares strings must use
        /// the constant, not the field name.
        /// </summary>
        public const string RearrangeBricks = "RearrangeBrick";
        public const string SelectBrickNodes = "SelectBrickNodes";
        public const string ReadStausMotorParameter = "ReadStausMotorParameter";
        public const string ReadCMPParameter = "ReadCMPParameter";
        public const string GetBrickStatus = "GetBrickStatus"; 
        public const string ShowProgressBar = "ShowProgressBar";

        //to get brick position paths
        public const string BrickPositionPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#BrickPosition";
    }  


}
