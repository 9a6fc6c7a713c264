// Stand-in for the missing third-party grid control: FilterConditionCollection (the tests of a record filter).
using System.Collections.ObjectModel;

namespace Syncfusion.Grouping
{
    public class FilterConditionCollection : Collection<FilterCondition>
    {
    }
}
