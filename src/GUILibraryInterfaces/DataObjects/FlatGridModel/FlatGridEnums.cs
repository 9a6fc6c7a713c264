using System;

namespace GUILibraryInterfaces.DataObjects.FlatGridModel
{
    /// <summary>How a column shows its values. Normal and Label are plain text like Text.</summary>
    public enum ColumnDisplayType
    {
        Text = 0,
        Normal = 0,
        Label = 0,
        Image = 1,
        CheckBox = 2,
        ImageButton = 3
    }

    /// <summary>How an image sits in its cell (values of the WinForms image cell layout).</summary>
    public enum ImageLayout
    {
        NotSet = 0,
        Normal = 1,
        Stretch = 2,
        Zoom = 3
    }

    /// <summary>What the Delete key (or the Clear menu entry) does to the selected row.</summary>
    public enum DeleteActions
    {
        None = 0,
        ClearRow = 1,
        DeleteRow = 2
    }

    /// <summary>Kind of a context menu entry.</summary>
    public enum MenuElementType
    {
        ContextMenuItem = 0,
        ContextMenuSeperator = 1
    }
}
