using System;

namespace GUILibraryInterfaces.DataObjects.ExtPSGridGrouplingModel
{
    /// <summary>How the hierarchical grid shows its nodes: none yet, as a tree of group bars, or flat.</summary>
    [Serializable]
    public enum eGridMode
    {
        _NULL_ = 0,
        Tree = 1,
        Grid = 2
    }

    /// <summary>How a column shows its cells. Text/Normal and CheckBox/Checkbox are one kind each.</summary>
    [Serializable]
    public enum eColumnDisplayType
    {
        Text = 0,
        Normal = 0,
        ComboBox = 1,
        CheckBox = 2,
        Checkbox = 2,
        ReadOnly = 3
    }

    /// <summary>Whether a setting names an attribute of a parameter or a property of its Value attribute.</summary>
    [Serializable]
    public enum eElementType
    {
        Attribute = 0,
        Property = 1
    }

    /// <summary>Sort direction of a column.</summary>
    [Serializable]
    public enum SortDirection
    {
        Unsorted = 0,
        Ascending = 1,
        Descending = 2
    }

    /// <summary>States of a grid cell (flags).</summary>
    [Flags]
    [Serializable]
    public enum eCellStates
    {
        None = 0,
        ReadWrite = 1,
        _Active = 2,
        _Edited = 4,
        _Selected = 8
    }

    /// <summary>Direction of a search in the grid.</summary>
    [Serializable]
    public enum eSearchWay
    {
        Forward = 0,
        Backward = 1,
        used = 2
    }
}
