namespace GUILibraryInterfaces.DialogBox
{
    /// <summary>
    /// Answer code in slot 0 of what the file dialog returns.
    /// </summary>
    public enum DlgBtResult
    {
        DLG_BT_RESULT_CANCEL = 0,
        DLG_BT_RESULT_OK = 1
    }

    /// <summary>
    /// What a file dialog shows ("OpenFileDialog" or "SaveFileDialog") and, once closed, what
    /// the user chose. The functions manager returns it in slot 1 of its answer.
    /// </summary>
    public class FileDialogSettings
    {
        public const string OpenFileDialog = "OpenFileDialog";
        public const string SaveFileDialog = "SaveFileDialog";

        public FileDialogSettings(string dialogType, string initialDirectory, string fileName, string filter, bool multiSelect)
        {
            DialogType = dialogType;
            InitialDirectory = initialDirectory;
            FileName = fileName;
            Filter = filter;
            MultiSelect = multiSelect;
            FilterIndex = 1;
        }

        public string DialogType { get; set; }

        public string InitialDirectory { get; set; }

        public string FileName { get; set; }

        public string Filter { get; set; }

        public bool MultiSelect { get; set; }

        /// <summary>
        /// 1-based index of the filter shown first, and after the dialog the filter the user
        /// chose.
        /// </summary>
        public int FilterIndex { get; set; }

        /// <summary>
        /// First chosen file (null when cancelled).
        /// </summary>
        public string SelectedFile { get; set; }
    }
}
