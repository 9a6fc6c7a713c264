// Stand-in for the missing third-party grid control: FilterCondition (one test of a record filter).
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Syncfusion.Grouping
{
    public class FilterCondition
    {
        public FilterCondition(FilterCompareOperator compareOperator, object compareValue)
        {
            CompareOperator = compareOperator;
            CompareValue = compareValue;
        }

        public FilterCompareOperator CompareOperator { get; set; }

        public object CompareValue { get; set; }

        public string CompareText
        {
            get { return CompareValue == null || CompareValue == DBNull.Value ? string.Empty : Convert.ToString(CompareValue, CultureInfo.InvariantCulture); }
            set { CompareValue = value; }
        }

        /// <summary>True when <paramref name="value"/> passes this test.</summary>
        public bool Matches(object value)
        {
            string text = value == null || value == DBNull.Value ? string.Empty : Convert.ToString(value, CultureInfo.InvariantCulture);
            string other = CompareText;
            switch (CompareOperator)
            {
                case FilterCompareOperator.Equals:
                    return string.Equals(text, other, StringComparison.Ordinal);
                case FilterCompareOperator.NotEquals:
                    return !string.Equals(text, other, StringComparison.Ordinal);
                case FilterCompareOperator.Like:
                    return Regex.IsMatch(text, "^" + Regex.Escape(other).Replace("\\*", ".*").Replace("\\?", ".") + "$", RegexOptions.IgnoreCase);
                case FilterCompareOperator.Match:
                    try
                    {
                        return Regex.IsMatch(text, other);
                    }
                    catch (ArgumentException)
                    {
                        return false;
                    }
                case FilterCompareOperator.Custom:
                    return true;
                default:
                    int cmp = Compare(text, other);
                    switch (CompareOperator)
                    {
                        case FilterCompareOperator.LessThan: return cmp < 0;
                        case FilterCompareOperator.LessThanOrEqualTo: return cmp <= 0;
                        case FilterCompareOperator.GreaterThan: return cmp > 0;
                        default: return cmp >= 0;
                    }
            }
        }

        /// <summary>Compares as numbers when both texts are numbers, else as text.</summary>
        internal static int Compare(string a, string b)
        {
            double da, db;
            if (double.TryParse(a, NumberStyles.Float, CultureInfo.InvariantCulture, out da)
                && double.TryParse(b, NumberStyles.Float, CultureInfo.InvariantCulture, out db))
            {
                return da.CompareTo(db);
            }
            return string.Compare(a, b, StringComparison.CurrentCultureIgnoreCase);
        }
    }
}
