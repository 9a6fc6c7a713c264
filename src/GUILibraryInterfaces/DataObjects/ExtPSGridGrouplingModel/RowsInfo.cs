using System;
using System.Collections.Generic;

namespace GUILibraryInterfaces.DataObjects.ExtPSGridGrouplingModel
{
    /// <summary>The parameter rows of one node.</summary>
    [Serializable]
    public class RowsInfo : List<RowInfo>
    {
        public RowsInfo()
        {
        }

        public RowsInfo(IEnumerable<RowInfo> rows)
            : base(rows)
        {
        }

        /// <summary>The row with the parameter path, or null.</summary>
        public RowInfo this[string parameterPath]
        {
            get { return Find(row => row != null && row.ParameterPath == parameterPath); }
        }
    }
}
