// Stand-in for the missing third-party grid control: NestedTable (the child records shown under a record).
namespace Syncfusion.Grouping
{
    public class NestedTable : Element
    {
        private readonly Record parentRecord;

        public NestedTable(Record parentRecord, string name)
        {
            this.parentRecord = parentRecord;
            Name = name;
            Records = new RecordCollection();
        }

        public string Name { get; private set; }

        public override Record ParentRecord
        {
            get { return parentRecord; }
        }

        public RecordCollection Records { get; private set; }
    }
}
