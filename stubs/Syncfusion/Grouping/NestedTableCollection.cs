// Stand-in for the missing third-party grid control: NestedTableCollection (the nested tables of a record).
using System.Collections.ObjectModel;

namespace Syncfusion.Grouping
{
    public class NestedTableCollection : Collection<NestedTable>
    {
    }
}
