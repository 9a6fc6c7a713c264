namespace GUILibraryInterfaces.Common
{
    /// <summary>
    /// How a widget action runs its service: synchronous service, asynchronous service, or a
    /// plain value sent to the business presenter.
    /// </summary>
    public enum ActionType
    {
        Synchronous = 0,
        SYNCHRONOUSSERVICE = Synchronous,
        Asynchronous = 1,
        ASYNCHRONOUSSERVICE = Asynchronous,
        Value = 2
    }
}
