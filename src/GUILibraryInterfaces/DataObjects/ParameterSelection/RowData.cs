using System;

namespace GUILibraryInterfaces.DataObjects.ParameterSelection
{
    /// <summary>
    /// A parameter listed in the parameter selection dialog: code, label, address and bit length
    /// (as text, e.g. "16").
    /// </summary>
    [Serializable]
    public class RowData
    {
        public string Code { get; set; }

        public string LongLabel { get; set; }

        public string Address { get; set; }

        public string BitLength { get; set; }

        public override string ToString()
        {
            return Code;
        }
    }
}
