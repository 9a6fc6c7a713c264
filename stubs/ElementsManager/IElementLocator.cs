// Stand-in for the missing framework's elements manager: IElementLocator, finds an element of the kernel by its id (what IKernel.ElementsProvider is seen as).
namespace ElementsManager
{
    /// <summary>
    /// Finds the kernel's elements by their id.
    /// </summary>
    public interface IElementLocator
    {
        /// <summary>The element registered under the id, or null.</summary>
        object GetElement(string elementId);

        /// <summary>The element registered under the id if it is a T, or null.</summary>
        T GetElement<T>(string elementId) where T : class;

        bool ContainsElement(string elementId);
    }
}
