using System;

namespace GUILibraryInterfaces.DataObjects.Common
{
    /// <summary>
    /// Kind of a grid style definition.
    /// </summary>
    [Serializable]
    public enum eStyleType
    {
        Default = 0,
        Success,
        Failure,
        ReadOnlyCell,
        _Bitmap,
        _CellValue,
        _CheckBox
    }

    /// <summary>
    /// Where a style is applied in a grid.
    /// </summary>
    [Serializable]
    public enum eStyleApplicationType
    {
        OnCell = 0,
        OnColumn,
        OnGroupBar
    }

    /// <summary>
    /// How a bitmap is drawn in a grid cell.
    /// </summary>
    [Serializable]
    public enum eBitmapDisplayMode
    {
        CenterImage = 0,
        _Center = CenterImage,
        StretchImage = 1,
        _Stretch = StretchImage,
        CenterText = 2,
        _Fit = 3
    }
}
