// Stand-in for the missing framework's kernel: ServiceResult, the answer of an authorization check or of a function launch.
namespace ArchitectureLayer.Services
{
    /// <summary>
    /// Outcome of a service authorization or launch. Members spelled two ways share one value.
    /// </summary>
    public enum ServiceResult
    {
        ServiceAccepted = 0,
        Authorized = ServiceAccepted,
        ServiceRejected = 1,
        NotAuthorized = ServiceRejected,
        ServiceCanceled = 2,
        Cancelled = ServiceCanceled,
        /// <summary>The service was started and runs on its own thread.</summary>
        INPROGRESS = 3,
        /// <summary>No such service, or it cannot run now.</summary>
        UNAVAILABLE = 4
    }
}
