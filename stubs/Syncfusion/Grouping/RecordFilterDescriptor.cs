// Stand-in for the missing third-party grid control: RecordFilterDescriptor (a filter on one field of the records).
namespace Syncfusion.Grouping
{
    public class RecordFilterDescriptor
    {
        public RecordFilterDescriptor()
        {
            Conditions = new FilterConditionCollection();
            LogicalOperator = FilterLogicalOperator.Or;
        }

        public RecordFilterDescriptor(string name)
            : this()
        {
            Name = name;
        }

        public RecordFilterDescriptor(string name, FilterCondition condition)
            : this(name)
        {
            if (condition != null)
            {
                Conditions.Add(condition);
            }
        }

        public RecordFilterDescriptor(string name, FilterCompareOperator compareOperator, object compareValue)
            : this(name, new FilterCondition(compareOperator, compareValue))
        {
        }

        /// <summary>The field (column) the filter tests.</summary>
        public string Name { get; set; }

        public FilterConditionCollection Conditions { get; private set; }

        /// <summary>How the conditions are joined (Or: one must pass; And: all must pass).</summary>
        public FilterLogicalOperator LogicalOperator { get; set; }

        /// <summary>True when <paramref name="record"/> passes the filter; a filter without conditions passes all.</summary>
        public bool CompareRecord(Record record)
        {
            if (Conditions.Count == 0)
            {
                return true;
            }
            object value = record.GetValue(Name);
            bool and = LogicalOperator == FilterLogicalOperator.And;
            foreach (FilterCondition condition in Conditions)
            {
                bool ok = condition.Matches(value);
                if (and && !ok) return false;
                if (!and && ok) return true;
            }
            return and;
        }

        public RecordFilterDescriptor Clone()
        {
            RecordFilterDescriptor copy = new RecordFilterDescriptor(Name);
            copy.LogicalOperator = LogicalOperator;
            foreach (FilterCondition condition in Conditions)
            {
                copy.Conditions.Add(new FilterCondition(condition.CompareOperator, condition.CompareValue));
            }
            return copy;
        }
    }
}
