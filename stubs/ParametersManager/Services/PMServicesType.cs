// Stand-in for the missing framework's parameter model: PMServicesType, the request ids of the "ParametersManagerServices" service.
namespace ParametersManager.Services
{
    /// <summary>First argument of the ParametersManagerServices service: what to do.</summary>
    public enum PMServicesType
    {
        Invalid = 0,
        AsDisplayedValue,
        CHANGE_PARAMETERS,
        ConvertRawValueToDisplayableValueFromAnyAttribute,
        ConvertToDisplayedValue,
        ConvertToDisplayedValueWithUnit,
        ConvertToExternalValue,
        DISABLE_PARAMETER_PROVIDER_LOCK_ON_CONFIG_LIST,
        ENUM_NUMERIC_TO_LABEL,
        FileOperations = Invalid,
        GET_MODIFIED_DATASETS = 10,
        GET_MODIFIED_PARAMETERS_INFO,
        GetAttributeDisplayModeValue,
        GetChoiceAsString,
        GetDisplayModeValueFromRawValue,
        GetDisplayedValue,
        GetEnumerationStates,
        GetFormattedValue,
        GetFormattedValueFromDevice,
        GetMappedValue,
        GetRawValueFromDisplayedValue,
        GetSolutionTableToApply,
        InformationFromUser,
        NOTIFY_MODIFICATION,
        PMGetFSTFromValue,
        ParameterGetText,
        RamAndFlash,
        SendUserCancelModificationRequest,
        SetDisplayedValueToModified,
        SetDisplayedValueWithUIRefresh,
        StopConnectionTimer,
        TriggerOLFilterSignature,
        WaitingCursor,
        WriteParameterWithUIRefresh,
    }
}
