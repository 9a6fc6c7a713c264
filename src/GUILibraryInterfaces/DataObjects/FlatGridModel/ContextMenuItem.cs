using System;

namespace GUILibraryInterfaces.DataObjects.FlatGridModel
{
    /// <summary>
    /// A context menu entry with a text and an optional image; Type may be set to
    /// ContextMenuSeperator to make the entry a separator.
    /// </summary>
    [Serializable]
    public class ContextMenuItem : IMenuItem
    {
        public ContextMenuItem()
        {
            Type = MenuElementType.ContextMenuItem;
        }

        public MenuElementType Type { get; set; }

        public string Id { get; set; }

        public string ItemText { get; set; }

        /// <summary>Full path of the entry's image (none when the file does not exist).</summary>
        public string ItemImagePath { get; set; }
    }
}
