namespace GUILibraryInterfaces.DialogBox
{
    /// <summary>
    /// Buttons shown by a CommandBar.
    /// </summary>
    public enum DialogBoxStyle
    {
        Normal = 0,
        OK = 1,
        Buttons_OK = 1,
        OKHelp = 2,
        MOk_Cancel = 3,
        OkCancel = 3,
        OkCancelHelp = 4,
        OkApplyCancel = 5,
        None = 6
    }

    /// <summary>
    /// Answer a dialog box leaves in Result[0].
    /// </summary>
    public enum DialogBoxResult
    {
        Cancel = 0,
        CANCEL = 0,
        OK = 1,
        Ok = 1,
        Yes = 2,
        YES = 2,
        No = 3,
        NO = 3,
        Apply = 4,
        Help = 5
    }
}
