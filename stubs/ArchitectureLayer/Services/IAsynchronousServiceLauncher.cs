// Stand-in for the missing framework's kernel: IAsynchronousServiceLauncher, told when an asynchronous service it started has finished.
namespace ArchitectureLayer.Services
{
    /// <summary>
    /// Whoever starts an asynchronous service; called on the service's thread when it has finished.
    /// </summary>
    public interface IAsynchronousServiceLauncher
    {
        void NotifyAsynchronousServiceExecutionFinished(string serviceId, IServiceOwner owner, object[] result);
    }
}
