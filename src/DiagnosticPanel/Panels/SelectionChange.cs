namespace DiagnosticPanel.Panels
{
    /// <summary>
    /// A notification row was selected: id of the notification and key (position) of the row.
    /// </summary>
    public delegate void SelectionChange(string id, int controlId);
}
