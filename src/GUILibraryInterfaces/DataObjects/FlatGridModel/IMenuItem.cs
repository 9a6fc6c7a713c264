namespace GUILibraryInterfaces.DataObjects.FlatGridModel
{
    /// <summary>An entry of a grid's context menu.</summary>
    public interface IMenuItem
    {
        MenuElementType Type { get; }
    }
}
