// Stand-in for the missing third-party grid control: RecordFilterDescriptorCollection (the record filters of a table; all must pass).
namespace Syncfusion.Grouping
{
    public class RecordFilterDescriptorCollection : NamedDescriptorCollection<RecordFilterDescriptor>
    {
        public RecordFilterDescriptor Add(string name, FilterCompareOperator compareOperator, object compareValue)
        {
            RecordFilterDescriptor filter = new RecordFilterDescriptor(name, compareOperator, compareValue);
            Add(filter);
            return filter;
        }

        protected override string NameOf(RecordFilterDescriptor item)
        {
            return item.Name;
        }

        /// <summary>Replaces the filters by the ones of <paramref name="other"/>.</summary>
        public void InitializeFrom(RecordFilterDescriptorCollection other)
        {
            InitializeFrom(other, filter => filter);
        }

        /// <summary>True when the record passes every filter.</summary>
        public bool CompareRecord(Record record)
        {
            foreach (RecordFilterDescriptor filter in this)
            {
                if (!filter.CompareRecord(record))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
