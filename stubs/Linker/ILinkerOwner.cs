// Stand-in for the missing framework's widget-to-parameter linker: ILinkerOwner, the object told about linked value changes.
namespace Linker
{
    /// <summary>
    /// Owner of a linker (a business presenter): receives the new value of every linked attribute.
    /// </summary>
    public interface ILinkerOwner
    {
        /// <summary>
        /// objectId is the id given to RegisterLink; newValue is the attribute's value (AsObject).
        /// </summary>
        void NotificationLinkedDataHasChanged(object objectId, object newValue);
    }
}
