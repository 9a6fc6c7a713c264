using System;

namespace GUILibraryInterfaces.DataObjects.FlatGridModel
{
    /// <summary>A separator line between context menu entries.</summary>
    [Serializable]
    public class ContextMenuSeperator : IMenuItem
    {
        public MenuElementType Type
        {
            get { return MenuElementType.ContextMenuSeperator; }
        }
    }
}
