// Stand-in for the missing framework's kernel: AsynchronousServiceSingle, an asynchronous service of which one run at a time is allowed.
namespace ArchitectureLayer.Services
{
    /// <summary>
    /// An asynchronous service run once per start (BeforeRun / OnRun / AfterRun); a start while it
    /// runs is refused.
    /// </summary>
    public abstract class AsynchronousServiceSingle : AsynchronousService
    {
        protected AsynchronousServiceSingle(string id, IServiceOwner owner)
            : base(id, owner)
        {
        }
    }
}
