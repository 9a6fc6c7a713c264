namespace ScopePanel
{
    /// <summary>
    /// Ids (their names) of the info the scope widgets ask the scope presenter for.
    /// </summary>
    public enum GetInformationRequest
    {
        SamplingData,
        Duration,
        CurrentChannelParameters
    }

    /// <summary>
    /// Ids (their names) of the values the scope widgets set through the scope presenter.
    /// </summary>
    public enum SetInformationRequest
    {
        ApplyScaling,
        ChannelColor,
        ChannelEnable,
        InvertYAxis,
        ShowCyclicError
    }

    /// <summary>
    /// Ids (their names) of the actions the scope widgets ask the scope presenter to perform.
    /// </summary>
    public enum PerformActionRequest
    {
        AddChannelParameter,
        ModifyChannelParameter,
        DeleteChannelParameter,
        SelectChannelParameters,
        SelectChannelParametersForModify,
        AddChannelInfoToTrace,
        ChangeTraceSelection,
        AddComment
    }
}
