namespace CommonFmkHmiLib.Common
{
    /// <summary>Sort state asked for a grid column.</summary>
    public enum eColumnSortDirection
    {
        Unsorted = 0,
        Ascending = 1,
        Descending = 2
    }
}
