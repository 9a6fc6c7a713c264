/*
 * Static string helpers for parameter controls: one strips the unit from a value text, and the
 * other compares two enum item lists in order.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;

namespace ScopeCommon
{
    /// <summary>
    /// Utilities for Fmk project
    /// </summary>
    public static class Utilities
    {
        /// <summary>
        /// Extract the numeric text from a string
        /// </summary>
        /// <param name="numericText"></param>
        /// <returns></returns>
        public static string GetValueWithoutUnit(string numericText)
        {
            if (string.IsNullOrEmpty(numericText))
            {
                return String.Empty;
            }

            string valueWithoutUnit = String.Empty;
            // The text is split on single spaces only, so "30 mV" gives "30". Text with a leading
            // space gives an empty first element, and text without a space comes back whole.
            string[] values = numericText.Split(new char[] { ' ' });
            if (values.Length > 0)
            {
                valueWithoutUnit = values[0];
            }

            return valueWithoutUnit;
        }

        /// <summary>
        /// Compare two EnumItems of ValueControl
        /// </summary>
        /// <param name="oldEnumItems"></param>
        /// <param name="newEnumItems"></param>
        /// <returns></returns>
        public static bool AreEnumItemsEqual(Collection<string> oldEnumItems,
            Collection<string> newEnumItems)
        {
            // A null list on either side counts as unequal, even when both are null.
            if (null == oldEnumItems) return false;

            if (null == newEnumItems) return false;

            if (oldEnumItems.Count != newEnumItems.Count) return false;
            
            bool areEqual = true;
            // Items are compared position by position with ordinal equality, so the same items in
            // another order count as unequal.
            for (int i = 0; i < oldEnumItems.Count; i++)
            {
                if (!string.Equals(oldEnumItems[i], newEnumItems[i]))
                {
                    areEqual = false;
                    break;
                }
            }

            return areEqual;
        }
    }
}
