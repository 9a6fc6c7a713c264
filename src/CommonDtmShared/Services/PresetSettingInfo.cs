/*
 * String keys for preset operations: listing and updating parameters, status checks, import,
 * export and deletion. ShowDialog carries the same value as MessageIds.PerformAction.ShowDialog,
 * so the two cannot be told apart by value.
 */
namespace CommonDtmShared.Services
{
    public class PresetSettingInfo
    {
        public const string GetParameterList = "GetParameterList";
        public const string UpdatePresetData = "UpdatePresetData";
        public const string UpdatePresetParam = "UpdatePresetParam";
        public const string ShowDialog = "ShowDialog";
        public const string MotorRunning = "MotorRunning";
        public const string ConfigurationActive = "ConfigurationActive";
        public const string GetConfigStatus = "GetConfigStatus";
        public const string DeleteConfiguration = "DeleteConfiguration";
        public const string GetPresetStatus = "GetPresetStatus";
        public const string ImportPresetConfig = "ImportPresetConfig";
        public const string ExportPresetConfig = "ExportPresetConfig";
        public const string DeletePreset = "DeletePreset";
    }
}
