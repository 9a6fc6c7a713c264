// Stand-in for the missing third-party grid control: FilterLogicalOperator.
namespace Syncfusion.Grouping
{
    public enum FilterLogicalOperator
    {
        Or,
        And
    }
}
