// Stand-in for the missing dependencies engine: RuleDependenciesEngine, the engine that keeps the groups (PlainDependenciesEngine) and applies their rules (DependencyRulesEvaluator).
using System;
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
            foreach (XmlElement group in PlainDependenciesEngine.ReadGroups(dependenciesText))
            {
                string id = group.GetAttribute("id");
                PlainDependenciesEngine.DependencyGroup loaded = store.GetGroup(id);
                if (loaded != null)
                {
                    evaluator.Attach(id, group.GetAttribute("pm"), loaded.Rules, loaded.Enabled);
                }
            }
        }

        public void UnloadDependenciesFromGroup(string group)
        {
            evaluator.Detach(group);
            store.UnloadDependenciesFromGroup(group);
        }
    }
}
