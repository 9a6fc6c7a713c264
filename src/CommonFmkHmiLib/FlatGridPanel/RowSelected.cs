namespace CommonFmkHmiLib.FlatGridPanel
{
    /// <summary>
    /// The selection of a flat grid panel's rows changed (or rows were selected for an action).
    /// </summary>
    public delegate void RowSelected(object sender, RowSelectedEventArgs e);
}
