/*
 * Two static helpers for parameter text: one keeps the number in front of a displayed unit, the
 * other checks whether two enum item lists match entry by entry.
 */
using System.Collections.ObjectModel;

namespace Operate.Common
{
    public static class Utilities
    {
        public static string GetValueWithoutUnit(string numericText)
        {
            if (string.IsNullOrEmpty(numericText))
            {
                return string.Empty;
            }

            string strValueWithoutUnit = string.Empty;
            // Splitting on a single space turns "12.5 Hz" into "12.5" and "Hz", so the first
            // element is the value; a leading space would give an empty first element.
            string[] numericWithUnit = numericText.Split(new [] {' '});

            if (numericWithUnit.Length > 0)
            {
                strValueWithoutUnit = numericWithUnit[0];
            }

            return strValueWithoutUnit;
        }

        public static bool AreEnumItemsEqual(Collection<string> oldEnumItems, Collection<string> newEnumItems)
        {
            // Two null lists count as unequal, not equal.
            if (oldEnumItems == null)
            {
                return false;
            }

            if (newEnumItems == null)
            {
                return false;
            }

            if (oldEnumItems.Count != newEnumItems.Count)
            {
                return false;
            }

            bool blnEnumValuesAreEqual = true;

            // The comparison is ordinal and order-sensitive, so the same items in a different
            // order are unequal.
            for (int intIndex = 0; intIndex < oldEnumItems.Count; intIndex++)
            {
                if (!string.Equals(oldEnumItems[intIndex], newEnumItems[intIndex]))
                {
                    blnEnumValuesAreEqual = false;
                    break;
                }
            }

            return blnEnumValuesAreEqual;
        }   
    }
}
