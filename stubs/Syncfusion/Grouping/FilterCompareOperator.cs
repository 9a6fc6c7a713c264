// Stand-in for the missing third-party grid control: FilterCompareOperator.
namespace Syncfusion.Grouping
{
    public enum FilterCompareOperator
    {
        Equals = 0,
        NotEquals,
        LessThan,
        LessThanOrEqualTo,
        GreaterThan,
        GreaterThanOrEqualTo,
        Like,
        Match,
        Custom
    }
}
