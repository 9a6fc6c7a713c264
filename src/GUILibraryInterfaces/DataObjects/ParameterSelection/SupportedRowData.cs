using System;

namespace GUILibraryInterfaces.DataObjects.ParameterSelection
{
    /// <summary>
    /// A parameter the user may pick in the parameter selection dialog, with its check state.
    /// </summary>
    [Serializable]
    public class SupportedRowData : RowData
    {
        public bool Selected { get; set; }
    }
}
