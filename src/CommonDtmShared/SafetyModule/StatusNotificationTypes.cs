namespace CommonDtmShared.SafetyModule
{
    /// <summary>Kinds of status the safety screen's notification area shows.</summary>
    public enum StatusNotificationTypes
    {
        ResetStatus,
        TransferError,
        ConfirmationStatus,
        TransferProgress
    }
}
