// Stand-in for the missing device-architecture library: AddCustomizedServiceAutorization, a per-service authorization check of CheckIsServiceAuthorized.
using ArchitectureLayer.Services;

namespace RENLAVO.SysDev.Helpers
{
    /// <summary>Decides whether the service may run now, from its id and arguments.</summary>
    public delegate ServiceResult AddCustomizedServiceAutorization(string serviceId, object[] serviceArgs);
}
