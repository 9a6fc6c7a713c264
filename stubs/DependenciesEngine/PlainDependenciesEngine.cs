// Stand-in for the missing dependencies engine: PlainDependenciesEngine, the plain engine behind IDependenciesEngine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace DependenciesEngine
{
    /// <summary>
    /// Keeps dependency groups read from XML text: &lt;Dependencies&gt;&lt;Group id="g"&gt;rule elements&lt;/Group&gt;&lt;/Dependencies&gt;
    /// (or a single &lt;Group&gt; root). Each group holds its rule elements and an enabled flag.
    /// </summary>
    public class PlainDependenciesEngine : IDependenciesEngine
    {
        private readonly object sync = new object();
        private readonly Dictionary<string, DependencyGroup> groups = new Dictionary<string, DependencyGroup>(StringComparer.Ordinal);

        /// <summary>A loaded group: its rules and whether they apply.</summary>
        public class DependencyGroup
        {
            public DependencyGroup(string id)
            {
                Id = id;
                Enabled = true;
                Rules = new List<XmlElement>();
            }

            public string Id { get; private set; }

            public bool Enabled { get; set; }

            public IList<XmlElement> Rules { get; private set; }
        }

        public bool GroupExists(string group)
        {
            lock (sync)
            {
                return group != null && groups.ContainsKey(group);
            }
        }

        public void EnableDependencies(string group)
        {
            SetEnabled(group, true);
        }

        public void DisableDependencies(string group)
        {
            SetEnabled(group, false);
        }

        /// <summary>True when the group exists and is enabled.</summary>
        public bool IsEnabled(string group)
        {
            lock (sync)
            {
                DependencyGroup found;
                return group != null && groups.TryGetValue(group, out found) && found.Enabled;
            }
        }

        /// <summary>The group of that id, or null.</summary>
        public DependencyGroup GetGroup(string group)
        {
            lock (sync)
            {
                DependencyGroup found;
                return group != null && groups.TryGetValue(group, out found) ? found : null;
            }
        }

        public void LoadDependencies(string dependenciesText, bool unlinkActions)
        {
            if (string.IsNullOrEmpty(dependenciesText))
            {
                return;
            }
            List<XmlElement> groupElements = ReadGroups(dependenciesText);
            lock (sync)
            {
                foreach (XmlElement groupElement in groupElements)
                {
                    string id = groupElement.GetAttribute("id");
                    DependencyGroup group;
                    if (unlinkActions || !groups.TryGetValue(id, out group))
                    {
                        group = new DependencyGroup(id);
                        groups[id] = group;
                    }
                    foreach (XmlNode node in groupElement.ChildNodes)
                    {
                        XmlElement rule = node as XmlElement;
                        if (rule != null)
                        {
                            group.Rules.Add(rule);
                        }
                    }
                }
            }
        }

        public void UnloadDependenciesFromGroup(string group)
        {
            lock (sync)
            {
                if (group != null)
                {
                    groups.Remove(group);
                }
            }
        }

        /// <summary>The Group elements of the text, in order.</summary>
        internal static List<XmlElement> ReadGroups(string dependenciesText)
        {
            List<XmlElement> groupElements = new List<XmlElement>();
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            using (StringReader reader = new StringReader(dependenciesText))
            using (XmlReader xmlReader = XmlReader.Create(reader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
            {
                document.Load(xmlReader);
            }
            XmlElement root = document.DocumentElement;
            if (root == null)
            {
                return groupElements;
            }
            if (root.LocalName == "Group")
            {
                groupElements.Add(root);
            }
            else
            {
                foreach (XmlNode node in root.ChildNodes)
                {
                    XmlElement element = node as XmlElement;
                    if (element != null && element.LocalName == "Group")
                    {
                        groupElements.Add(element);
                    }
                }
            }
            return groupElements;
        }

        private void SetEnabled(string group, bool enabled)
        {
            lock (sync)
            {
                DependencyGroup found;
                if (group != null && groups.TryGetValue(group, out found))
                {
                    found.Enabled = enabled;
                }
            }
        }
    }
}
