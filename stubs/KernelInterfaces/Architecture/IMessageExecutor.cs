// Stand-in for the missing framework's kernel interfaces: IMessageExecutor, the object a protocol hands its messages to (the callers only keep it).
namespace KernelInterfaces.Architecture
{
    /// <summary>
    /// Receives the messages a protocol produces; callers only store it.
    /// </summary>
    public interface IMessageExecutor
    {
    }
}
