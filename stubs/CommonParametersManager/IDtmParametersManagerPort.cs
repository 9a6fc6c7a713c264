// Stand-in for the missing common parameters manager library: IDtmParametersManagerPort.
using System.Collections.Generic;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Parameters;

namespace CommonParametersManager
{
    /// <summary>
    /// Parameters manager port of a drive device, with the drive-specific updates. Implemented by
    /// the program's own port (FortisParametersManagerPort); callers cast a device's
    /// ParametersManager to it.
    /// </summary>
    public interface IDtmParametersManagerPort : IParametersManagerPort
    {
        bool EnableConsistency();

        bool DisableConsistency();

        void DisableConfigurationUpdate(bool value);

        /// <summary>True once the port's brick has been released.</summary>
        bool Released { get; }

        List<string> GetEthernetAdvanceList { get; }

        List<string> GetEthernetBasicList { get; }

        List<string> GetProfinetParametersList { get; }

        List<string> GetPumpProtectionList { get; }

        List<string> GetPumpFunctionsList { get; }

        List<string> GetEthernetDeviceParametersBasicList { get; }

        bool IsMutableParameter(IAttribute attribute);

        void UpdateSignValue();

        string TransformRealValueToDisplayedValue(IAttribute relatedAttribute, string realValue);

        string TransformDisplayedValueToRealValue(IAttribute relatedAttribute, string displayedValue);

        string TransformDisplayedValueToRealValue(ICustomParameter deviceParameter, string attributeId, string displayedValue);

        void UpdateDeviceNameToEnvModel();

        string GetPercentageModeValueOfAttribute(ICustomParameter deviceParameter, string attributeId);

        string GetRawValueOfAttribute(ICustomParameter deviceParameter, string attributeId);

        string GetEditModeValueOfAttribute(ICustomParameter deviceParameter, string attributeId);

        void UpdateReadOnlyPropertyOfParameters();

        void UpdateGattingOffStatus();

        void ResetToFactorySettings();

        void ExecuteEthernetFCS();

        void ExecuteAdvancedEthernetFCS();

        void CustomizeOemFactorySettings();

        void CustomizeZallanexFactorySettings();

        void ExecuteOemFactorySettings();

        void CopyConfiguration(string targetConfName);

        void RestoreConfiguration(string SourceConfName);

        void ClearMyMenuGroup();

        void UpdatePresetParameter();

        void ClearVisibilityList();

        void UpdateContinueLockModeStatus();

        uint GetParameterNumberOfDecimal(string sMnemo);

        void UpdateServiceSparepartManagementStatus();

        bool IsSavedProject();

        void CopyConfiguration(string sourceAttribute, string targetAttribute, IConfiguration sourceConf, IConfiguration targetConf);

        void UpdateMultiConfigStatus(string multiConf);

        void UpdateGridColumnHeaderFromTheModel(string columnName);

        void ChangeGridColumnHeaderName(string columnName, string confName);

        void ChangeGridColumnHeaderName(string columnName);

        void UpdateGridColumnHeaderFromTheModel();

        void EnableDisableTreeNodeofApmTabs(string tabName);
    }
}
