// Stand-in for the missing framework's parameter model: PMServicesRequestTypes, the ids of the parameter manager's internal services (ToString() is the service id).
namespace ParametersManager.Services
{
    /// <summary>
    /// Internal services of the parameter manager; a member's name is the id the service is
    /// registered under, so callers run it with ExecuteInternalService(member.ToString(), ...).
    /// </summary>
    public enum PMServicesRequestTypes
    {
        /// <summary>The "ParametersManagerServices" service (see ParametersManagerServices.ServiceId).</summary>
        ParametersManagerServices,
    }
}
