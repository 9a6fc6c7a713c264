using System.Collections.ObjectModel;
using System.Globalization;
using System.Text.RegularExpressions;
using CommonDtmShared.Common;

namespace CalveRen
{
    /// <summary>
    /// Utility functions.
    /// </summary>
   public static class Utilities
    {
        /// <summary>
        /// Default length of the line. It may very from one tooltip to another tooltip.
        /// <para>In some scenarios this length may be larger in some the opposite.</para>
        /// </summary>
        public const uint DefaultTooltipLineLength = 45;

        /// <summary>
        /// This is the base part of the filename for every sketch view.
        /// </summary>
        private const string SketchviewUserControlBaseName = "SketchviewUserControl";

        /// <summary>
        /// Removes unit, e.g. " kW" from a numeric text, e.g. "100 kW".
        /// </summary>
        /// <param name="numericText">numeric text with unit</param>
        /// <returns>numeric text without unit</returns>
        public static string GetValueWithoutUnit(string numericText)
        {
            // Null and empty both give an empty string, never null.
            if (string.IsNullOrEmpty(numericText))
            {
                return string.Empty;
            }

            // Only the first space-separated token is kept: "100 kW" gives "100", and text with a
            // leading space gives an empty string.
            return numericText.Split(' ')[0];
        }

        /// <summary>
        /// Builds the sketch view control name from an ADxx id, e.g. set value 2 and "AD5" give
        /// "s205SketchviewUserControl".
        /// </summary>
        public static string BuildSxyzControlName(ParameterSet parameterSet, string adxxControlId)
        {
            int parameterNumber = GetADxxParameterControlNumber(adxxControlId);
            return BuildSketchviewControlName(BuildSxyzParameterId(parameterSet, parameterNumber));
        }

        public static string BuildSxyzParameterId(ParameterSet parameterSet, int parameterNumber)
        {
            // The number is padded to two digits, so 5 becomes "05"; numbers of 100 or more keep
            // all their digits.
            return string.Format("S{0}{1}", (int)parameterSet, parameterNumber.ToString("d2", CultureInfo.InvariantCulture));
        }

        public static string BuildSketchviewControlName(string parameterId, string suffix)
        {
            return string.Format("{0}{1}", parameterId.ToLowerInvariant(), SketchviewUserControlBaseName + suffix);
        }

        public static int GetADxxParameterControlNumber(string adxxControlId)
        {
            // Only "AD" or "ad" at the start is accepted; mixed case such as "Ad" does not match.
            Regex regEx = new Regex(@"^(AD|ad)(?<Index>\d+)", RegexOptions.Compiled);
            int index;

            // When there is no match or the digits overflow an int, TryParse fails and the index
            // stays 0, so callers get 0 rather than an error.
            int.TryParse(regEx.Match(adxxControlId).Groups["Index"].Value, NumberStyles.Integer, CultureInfo.CurrentCulture, out index);

            return index;
        }

        private static string BuildSketchviewControlName(string parameterId)
        {
            return BuildSketchviewControlName(parameterId, string.Empty);
        }

        /// <summary>
        /// Returns true only when both lists are non-null, of equal length and equal item by item
        /// in order with ordinal comparison; a null list always counts as not equal, even when both
        /// are null. Despite its name, hasChanged is true when the lists match.
        /// </summary>
        public static bool AreEnumItemsEqual(Collection<string> oldEnumItems, Collection<string> newEnumItems)
        {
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

            bool hasChanged = true;
            for (var i = 0; i < oldEnumItems.Count; i++)
            {
                if (!string.Equals(oldEnumItems[i], newEnumItems[i]))
                {
                    hasChanged = false;
                    break;
                }
            }

            return hasChanged;
        }
    }
}
