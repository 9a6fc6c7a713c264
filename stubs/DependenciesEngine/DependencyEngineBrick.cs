// Stand-in for the missing dependencies engine: DependencyEngineBrick, the brick of the dependency module (element "<DomainId>#DependencyModule#DependencyModule.CD.DependencyEngine").
using ArchitectureLayer.Architecture;

namespace DependenciesEngine
{
    /// <summary>The dependency module's brick; it carries the engine.</summary>
    public class DependencyEngineBrick : ArchitectureElement
    {
        /// <summary>Element id after the domain id.</summary>
        public const string ElementIdSuffix = "#DependencyModule#DependencyModule.CD.DependencyEngine";

        public IDependenciesEngine dependenciesEngine;

        public DependencyEngineBrick()
        {
            dependenciesEngine = new PlainDependenciesEngine();
        }

        public DependencyEngineBrick(string id, IKernel kernel)
            : base(id, kernel)
        {
            dependenciesEngine = new RuleDependenciesEngine(kernel);
        }
    }
}
