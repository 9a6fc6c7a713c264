// Stand-in for the missing framework's kernel: IServiceOwner, anything services are registered on (devices, bricks, protocols).
namespace ArchitectureLayer.Services
{
    /// <summary>
    /// An object services are registered on; a service is found by its id and its owner.
    /// </summary>
    public interface IServiceOwner
    {
    }
}
