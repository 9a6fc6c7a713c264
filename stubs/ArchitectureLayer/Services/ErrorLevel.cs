// Stand-in for the missing framework's kernel: ErrorLevel, severity of a message sent to IServicesManager.NotifyError.
namespace ArchitectureLayer.Services
{
    /// <summary>
    /// Severity of a notified message. Members spelled several ways share one value.
    /// </summary>
    public enum ErrorLevel
    {
        EMPTY = 0,
        Fatal = 1,
        ERROR = 2,
        Error = ERROR,
        ErrorLevel_0 = ERROR,
        RecoverableError = 3,
        Moderate = RecoverableError,
        ErrorLevel_1 = RecoverableError,
        WARNING = 4,
        Warning = WARNING,
        ErrorLevel_2 = WARNING,
        Information = 5,
        ErrorLevel_3 = Information
    }
}
