// Stand-in for the missing framework's kernel: KernelRegistry, the kernel of the running process for objects created without an owner that knows it.
namespace ArchitectureLayer.Architecture
{
    /// <summary>
    /// Holds the kernel of the running process. A kernel sets itself here when it is created.
    /// </summary>
    public static class KernelRegistry
    {
        private static volatile IKernel current;

        public static IKernel Current
        {
            get { return current; }
            set { current = value; }
        }
    }
}
