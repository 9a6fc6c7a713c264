// Stand-in for the missing framework's kernel: IElementsProvider, the registry of bricks and tools by element id.
using System.Collections.Generic;

namespace ArchitectureLayer.Architecture
{
    /// <summary>
    /// Registry of the kernel's elements (bricks, tools) by their id.
    /// </summary>
    public interface IElementsProvider : ElementsManager.IElementLocator
    {
        /// <summary>Every registered element that is a T, in registration order.</summary>
        IList<T> GetElements<T>() where T : class;

        /// <summary>Registers (or replaces) the element under the id.</summary>
        void RegisterElement(string elementId, object element);

        /// <summary>Removes the element registered under the id; false when there was none.</summary>
        bool UnregisterElement(string elementId);

        /// <summary>Ids of every registered element, in registration order.</summary>
        IList<string> GetElementIds();
    }
}
