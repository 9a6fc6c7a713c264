// Stand-in for the missing third-party grid control: GridRecordRow (the display row of a record).
using Syncfusion.Grouping;

namespace Syncfusion.Windows.Forms.Grid.Grouping
{
    public class GridRecordRow : Element
    {
        private readonly Record record;

        public GridRecordRow(Record record)
        {
            this.record = record;
        }

        public override Record ParentRecord
        {
            get { return record; }
        }
    }
}
