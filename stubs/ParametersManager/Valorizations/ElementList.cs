// Stand-in for the missing framework's parameter model: ElementList, the ordered, id-keyed children of an element.
using System;
using System.Collections.Generic;
using ParametersManager.Valorizations.Attributes;

namespace ParametersManager.Valorizations
{
    /// <summary>Children in the order they were added; adding one with a known id replaces the old one.</summary>
    internal class ElementList<T> where T : class
    {
        private readonly List<T> items = new List<T>();
        private readonly Dictionary<string, T> itemsById = new Dictionary<string, T>(StringComparer.Ordinal);

        public T Add(string id, T item)
        {
            lock (this.items)
            {
                T existing;
                if (this.itemsById.TryGetValue(id, out existing))
                {
                    this.items.Remove(existing);
                }
                this.items.Add(item);
                this.itemsById[id] = item;
            }
            return item;
        }

        public T Get(string id)
        {
            if (id == null)
            {
                return null;
            }
            lock (this.items)
            {
                T item;
                return this.itemsById.TryGetValue(id, out item) ? item : null;
            }
        }

        public List<T> ToList()
        {
            lock (this.items)
            {
                return new List<T>(this.items);
            }
        }
    }

    internal sealed class AttributeList : ElementList<IAttribute>
    {
        /// <summary>The attributes keyed by id, in the order they were added.</summary>
        public Dictionary<string, IExtendedAttribute> ById()
        {
            List<IAttribute> attributes = this.ToList();
            Dictionary<string, IExtendedAttribute> result = new Dictionary<string, IExtendedAttribute>(attributes.Count);
            foreach (IAttribute attribute in attributes)
            {
                IExtendedAttribute extended = attribute as IExtendedAttribute;
                if (extended != null && extended.Id != null)
                {
                    result[extended.Id] = extended;
                }
            }
            return result;
        }
    }
}
