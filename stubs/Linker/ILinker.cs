// Stand-in for the missing framework's widget-to-parameter linker: ILinker.
namespace Linker
{
    /// <summary>
    /// Links widget ids to parameter-model attributes and forwards their value changes to the owner.
    /// </summary>
    public interface ILinker
    {
        /// <summary>
        /// Links id to the attribute at fullPath ("&lt;brick element id&gt;|MDL#...|ATB#a[|PPT#p]").
        /// A second call with the same id replaces the earlier link; the owner gets the current value at once. False when the path does not resolve.
        /// </summary>
        bool RegisterLink(string id, string fullPath);

        /// <summary>Removes the link of id; false when there was none.</summary>
        bool UnRegisterLink(string id);

        void UnRegisterAllLinks();

        /// <summary>Removes every link; the linker tells its owner nothing after this.</summary>
        void Unload();
    }
}
