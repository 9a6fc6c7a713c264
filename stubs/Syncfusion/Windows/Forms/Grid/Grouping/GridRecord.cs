// Stand-in for the missing third-party grid control: GridRecord (a record of a grouping grid table).
using Syncfusion.Grouping;

namespace Syncfusion.Windows.Forms.Grid.Grouping
{
    public class GridRecord : Record
    {
        public GridRecord(object data)
            : base(data)
        {
            RecordRow = new GridRecordRow(this);
        }

        /// <summary>The display row of the record.</summary>
        public GridRecordRow RecordRow { get; private set; }
    }
}
