// Stand-in for the missing framework's kernel: IArchitectureElement, an element (brick) of the kernel that can own services.
using ArchitectureLayer.Services;

namespace ArchitectureLayer.Architecture
{
    /// <summary>
    /// An element of the kernel's architecture (brick): it has an id, knows its kernel and owns services.
    /// </summary>
    public interface IArchitectureElement : IServiceOwner
    {
        /// <summary>Element id, "&lt;DomainId&gt;#&lt;ModuleInst&gt;#&lt;Module&gt;.&lt;CD|DD&gt;.&lt;Name&gt;".</summary>
        string Id { get; }

        IKernel Kernel { get; }
    }
}
