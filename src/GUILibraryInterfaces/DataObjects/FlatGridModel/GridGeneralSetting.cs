using System;

namespace GUILibraryInterfaces.DataObjects.FlatGridModel
{
    /// <summary>
    /// General look and behaviour of a flat grid. Colours are colour names (Color.FromName);
    /// SelectionMode is the numeric value of the WinForms grid selection mode.
    /// </summary>
    [Serializable]
    public class GridGeneralSetting
    {
        public GridGeneralSetting()
        {
            SelectionMode = 1;
            RowHeadersVisible = false;
            ReadOnly = true;
            DefaultBackColor = "White";
            DefaultForeColor = "Black";
            DefaultSelectionBackColor = "Highlight";
            DefaultSelectionForeColor = "HighlightText";
            AlternateBackColor = "White";
            DefaultFontFamily = "Arial";
            DefaultFontSize = 9;
            ColHeaderBackColor = "Control";
            ColHeaderForeColor = "ControlText";
            ColHeaderFontFamily = "Arial";
            ColHeaderFontSize = 9;
            ColHeaderFontStyle = FontStyle.Bold;
            DeleteAction = DeleteActions.None;
        }

        public bool MultiSelection { get; set; }

        public int SelectionMode { get; set; }

        public bool RowHeadersVisible { get; set; }

        public bool ReadOnly { get; set; }

        public string DefaultBackColor { get; set; }

        public string DefaultForeColor { get; set; }

        public string DefaultSelectionBackColor { get; set; }

        public string DefaultSelectionForeColor { get; set; }

        public string AlternateBackColor { get; set; }

        public string DefaultFontFamily { get; set; }

        public float DefaultFontSize { get; set; }

        public string ColHeaderBackColor { get; set; }

        public string ColHeaderForeColor { get; set; }

        public string ColHeaderFontFamily { get; set; }

        public float ColHeaderFontSize { get; set; }

        public FontStyle ColHeaderFontStyle { get; set; }

        /// <summary>The page reports context menu openings and clicks.</summary>
        public bool HandleContextMenu { get; set; }

        /// <summary>The Delete key runs DeleteAction on the selected row.</summary>
        public bool HandleDeleteKey { get; set; }

        /// <summary>The Enter key is reported for the selected rows.</summary>
        public bool HandleEnterKey { get; set; }

        public DeleteActions DeleteAction { get; set; }

        /// <summary>Configuration holding the grid's data rows.</summary>
        public string OptimizedRootDataSourceId { get; set; }
    }
}
