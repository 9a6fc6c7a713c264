// Stand-in for the missing third-party grid control: SourceListSet (named data sources an engine can relate tables to).
using System;
using System.Collections.Generic;

namespace Syncfusion.Grouping
{
    public class SourceListSet
    {
        private readonly Dictionary<string, object> lists = new Dictionary<string, object>();

        /// <summary>Adds or replaces the list known under <paramref name="name"/>.</summary>
        public void Add(string name, object list)
        {
            if (name == null) throw new ArgumentNullException("name");
            lists[name] = list;
        }

        public bool Contains(string name)
        {
            return name != null && lists.ContainsKey(name);
        }

        public bool Remove(string name)
        {
            return name != null && lists.Remove(name);
        }

        public void Clear()
        {
            lists.Clear();
        }

        public object this[string name]
        {
            get
            {
                object list;
                return name != null && lists.TryGetValue(name, out list) ? list : null;
            }
        }

        public int Count
        {
            get { return lists.Count; }
        }
    }
}
