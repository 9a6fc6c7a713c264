// Stand-in for the missing dependencies engine: IDependenciesEngine, groups of dependency rules loaded from data files and switched on and off.
namespace DependenciesEngine
{
    /// <summary>
    /// Keeps dependency rules in named groups. A group is loaded from the text of a dependency file,
    /// can be disabled and enabled again, and is unloaded as a whole.
    /// </summary>
    public interface IDependenciesEngine
    {
        /// <summary>True when a group of that id is loaded.</summary>
        bool GroupExists(string group);

        /// <summary>Switches the rules of the group on.</summary>
        void EnableDependencies(string group);

        /// <summary>Switches the rules of the group off (they stay loaded).</summary>
        void DisableDependencies(string group);

        /// <summary>Loads the groups of a dependency file's text; with unlinkActions a group already loaded is replaced.</summary>
        void LoadDependencies(string dependenciesText, bool unlinkActions);

        /// <summary>Removes the group and its rules.</summary>
        void UnloadDependenciesFromGroup(string group);
    }
}
