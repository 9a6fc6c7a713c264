// Stand-in for the missing framework's kernel: ElementsContainer, the dictionary behind IKernel.ElementsProvider.
using System;
using System.Collections.Generic;

namespace ArchitectureLayer.Architecture.ElementsProvider
{
    /// <summary>
    /// Thread-safe registry of elements by id, keeping registration order.
    /// </summary>
    public class ElementsContainer : IElementsProvider
    {
        private readonly object sync = new object();
        private readonly Dictionary<string, object> elements = new Dictionary<string, object>(StringComparer.Ordinal);
        private readonly List<string> order = new List<string>();

        /// <summary>Raised after an element was registered (id, element).</summary>
        public event EventHandler<ElementEventArgs> ElementRegistered;

        /// <summary>Raised after an element was removed (id, element).</summary>
        public event EventHandler<ElementEventArgs> ElementUnregistered;

        public object GetElement(string elementId)
        {
            if (elementId == null)
            {
                return null;
            }
            lock (sync)
            {
                object element;
                return elements.TryGetValue(elementId, out element) || elements.TryGetValue(InOwnDomain(elementId), out element) ? element : null;
            }
        }

        /// <summary>An id written with another domain prefix ("LANRATRA#..."), put in the registered elements' domain.</summary>
        private string InOwnDomain(string elementId)
        {
            int mark = elementId.IndexOf('#');
            string first = order.Find(id => id.IndexOf('#') > 0);
            return mark < 0 || first == null ? elementId : first.Substring(0, first.IndexOf('#')) + elementId.Substring(mark);
        }

        public T GetElement<T>(string elementId) where T : class
        {
            return GetElement(elementId) as T;
        }

        public IList<T> GetElements<T>() where T : class
        {
            List<T> result = new List<T>();
            lock (sync)
            {
                foreach (string id in order)
                {
                    T element = elements[id] as T;
                    if (element != null)
                    {
                        result.Add(element);
                    }
                }
            }
            return result;
        }

        public bool ContainsElement(string elementId)
        {
            if (elementId == null)
            {
                return false;
            }
            lock (sync)
            {
                return elements.ContainsKey(elementId) || elements.ContainsKey(InOwnDomain(elementId));
            }
        }

        public void RegisterElement(string elementId, object element)
        {
            if (elementId == null)
            {
                throw new ArgumentNullException("elementId");
            }
            lock (sync)
            {
                if (!elements.ContainsKey(elementId))
                {
                    order.Add(elementId);
                }
                elements[elementId] = element;
            }
            EventHandler<ElementEventArgs> handler = ElementRegistered;
            if (handler != null)
            {
                handler(this, new ElementEventArgs(elementId, element));
            }
        }

        public bool UnregisterElement(string elementId)
        {
            object element;
            lock (sync)
            {
                if (elementId == null || !elements.TryGetValue(elementId, out element))
                {
                    return false;
                }
                elements.Remove(elementId);
                order.Remove(elementId);
            }
            EventHandler<ElementEventArgs> handler = ElementUnregistered;
            if (handler != null)
            {
                handler(this, new ElementEventArgs(elementId, element));
            }
            return true;
        }

        public IList<string> GetElementIds()
        {
            lock (sync)
            {
                return new List<string>(order);
            }
        }
    }

    /// <summary>
    /// An element id and the element, for the container's events.
    /// </summary>
    public class ElementEventArgs : EventArgs
    {
        public ElementEventArgs(string elementId, object element)
        {
            ElementId = elementId;
            Element = element;
        }

        public string ElementId { get; private set; }

        public object Element { get; private set; }
    }
}
