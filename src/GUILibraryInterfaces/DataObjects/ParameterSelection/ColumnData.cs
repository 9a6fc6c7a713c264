using System;

namespace GUILibraryInterfaces.DataObjects.ParameterSelection
{
    /// <summary>
    /// A column of the parameter selection grids: header label, display type, the parameter
    /// attribute it shows and its width (text, in pixels).
    /// </summary>
    [Serializable]
    public class ColumnData
    {
        public string Label { get; set; }

        public string DataType { get; set; }

        public string MappedPMAttribute { get; set; }

        public string ColumnWidth { get; set; }

        public override string ToString()
        {
            return Label;
        }
    }
}
