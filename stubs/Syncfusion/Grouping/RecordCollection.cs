// Stand-in for the missing third-party grid control: RecordCollection (the records of a table, in display order).
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Syncfusion.Grouping
{
    public class RecordCollection : Collection<Record>
    {
        public RecordCollection()
        {
        }

        public RecordCollection(IList<Record> records)
            : base(new List<Record>(records))
        {
        }
    }
}
