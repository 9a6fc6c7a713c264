// Stand-in for the missing dependencies engine: RuleDependenciesEngine, the engine that keeps the groups (PlainDependenciesEngine) and applies their rules (DependencyRulesEvaluator).
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using ArchitectureLayer.Architecture;
using ParametersManager.Valorizations.Attributes;

namespace DependenciesEngine
{
    /// <summary>
    /// IDependenciesEngine that keeps the loaded groups like PlainDependenciesEngine and, in
    /// addition, applies the rules of every enabled group whenever the attributes they watch
    /// change (see DependencyRulesEvaluator for the rule format). A Group element may name the
    /// parameters manager of its bare "MDL#.." paths with its pm attribute.
    /// </summary>
    public class RuleDependenciesEngine : IDependenciesEngine
    {
        private readonly PlainDependenciesEngine store = new PlainDependenciesEngine();
        private readonly DependencyRulesEvaluator evaluator;

        /// <summary>An engine whose rules reach the attributes through the kernel's parameters managers.</summary>
        public RuleDependenciesEngine(IKernel kernel)
        {
            evaluator = new DependencyRulesEvaluator(kernel);
        }

        /// <summary>An engine whose rules reach the attributes through the given lookup.</summary>
        public RuleDependenciesEngine(Func<string, IAttribute> resolver)
        {
            evaluator = new DependencyRulesEvaluator(resolver);
        }

        public bool GroupExists(string group)
        {
            return store.GroupExists(group);
        }

        public void EnableDependencies(string group)
        {
            store.EnableDependencies(group);
            evaluator.SetEnabled(group, true);
        }

        public void DisableDependencies(string group)
        {
            store.DisableDependencies(group);
            evaluator.SetEnabled(group, false);
        }

        /// <summary>True when the group exists and is enabled.</summary>
        public bool IsEnabled(string group)
        {
            return store.IsEnabled(group);
        }

        public void LoadDependencies(string dependenciesText, bool unlinkActions)
        {
            store.LoadDependencies(dependenciesText, unlinkActions);
            if (string.IsNullOrEmpty(dependenciesText))
            {
                return;
            }
            foreach (KeyValuePair<string, string> group in ReadGroupIds(dependenciesText))
            {
                PlainDependenciesEngine.DependencyGroup loaded = store.GetGroup(group.Key);
                if (loaded != null)
                {
                    evaluator.Attach(group.Key, group.Value, loaded.Rules, loaded.Enabled);
                }
            }
        }

        public void UnloadDependenciesFromGroup(string group)
        {
            evaluator.Detach(group);
            store.UnloadDependenciesFromGroup(group);
        }

        /// <summary>Id and pm attribute of every Group of the text, in order.</summary>
        private static List<KeyValuePair<string, string>> ReadGroupIds(string dependenciesText)
        {
            List<KeyValuePair<string, string>> result = new List<KeyValuePair<string, string>>();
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
                return result;
            }
            List<XmlElement> groups = new List<XmlElement>();
            if (root.LocalName == "Group")
            {
                groups.Add(root);
            }
            else
            {
                foreach (XmlNode node in root.ChildNodes)
                {
                    XmlElement element = node as XmlElement;
                    if (element != null && element.LocalName == "Group")
                    {
                        groups.Add(element);
                    }
                }
            }
            foreach (XmlElement group in groups)
            {
                result.Add(new KeyValuePair<string, string>(group.GetAttribute("id"), group.GetAttribute("pm")));
            }
            return result;
        }
    }
}
