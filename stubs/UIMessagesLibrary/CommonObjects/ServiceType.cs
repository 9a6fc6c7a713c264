// Stand-in for the missing UI messages library: ServiceType, the kind of a device service as the device view shows it (absent, one shot, cyclic).
namespace UIMessagesLibrary.CommonObjects
{
    /// <summary>
    /// Kind of a service. The business side answers with the service kinds
    /// (AbsentService/SynchronousService/AsynchronousService); the view reads the same value as
    /// button states (Disabled/OneShot/Cyclic).
    /// </summary>
    public enum ServiceType
    {
        AbsentService = 0,
        Disabled = 0,
        SynchronousService = 1,
        OneShot = 1,
        AsynchronousService = 2,
        Cyclic = 2
    }
}
