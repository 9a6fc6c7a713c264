// Stand-in for the missing framework's kernel: IAccessible, marks a tool object that may be registered in the elements provider.
namespace ArchitectureLayer.Architecture.ElementsProvider
{
    /// <summary>
    /// Marks an object that is reachable through the kernel's elements provider under an id.
    /// </summary>
    public interface IAccessible
    {
    }
}
