/*
 * String helpers for sketchview controls. BuildSxyzControlName turns an ADxx control id into a
 * control name in three steps: GetADxxParameterControlNumber takes the number after the AD prefix,
 * BuildSxyzParameterId formats S plus the parameter set's integer value plus a two-digit number,
 * and BuildSketchviewControlName lowercases that id and appends the base name and an optional
 * suffix. For example, "AD07" with a parameter set whose value is 2 gives 7, then "S207", then
 * "s207SketchviewUserControl".
 */
namespace CommonDtmShared.Common
{
    using System;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Text.RegularExpressions;

    public static class Utilities
    {
        public const uint DefaultTooltipLineLength = 45;
        private const string SketchviewUserControlBaseName = "SketchviewUserControl";

        /// <summary>
        /// Returns the part before the first space, so "12.5 Hz" gives "12.5"; text without a space
        /// comes back whole, and null or empty gives an empty string.
        /// </summary>
        public static string GetValueWithoutUnit(string numericText)
        {
            if (string.IsNullOrEmpty(numericText))
            {
                return string.Empty;
            }

            return numericText.Split(' ')[0];
        }

        public static string BuildSxyzControlName(ParameterSet parameterSet, string adxxControlId)
        {
            var parameterNumber = GetADxxParameterControlNumber(adxxControlId);
            var parameterId = BuildSxyzParameterId(parameterSet, parameterNumber);
            return BuildSketchviewControlName(parameterId);
        }

        public static string BuildSxyzParameterId(ParameterSet parameterSet, int parameterNumber)
        {
            // Pads to at least two digits with invariant culture: 7 becomes "07", while 123 stays
            // "123".
            return string.Format("S{0}{1}", (int)parameterSet, parameterNumber.ToString("d2", CultureInfo.InvariantCulture));
        }

        public static string BuildSketchviewControlName(string parameterId, string suffix)
        {
            return string.Format("{0}{1}{2}", parameterId.ToLowerInvariant(), SketchviewUserControlBaseName, suffix);
        }

        public static int GetADxxParameterControlNumber(string adxxControlId)
        {
            // Only an AD or ad prefix at the very start matches; with no match, or digits too
            // large for an int, the Index text fails to parse and 0 is returned.
            var regExp = new Regex("^(AD|ad)(?<Index>\\d+)", RegexOptions.Compiled);
            var matches = regExp.Match(adxxControlId);
            var parameterNumberText = matches.Groups["Index"].Value;
            int parameterNumber;
            int.TryParse(parameterNumberText, NumberStyles.Integer, CultureInfo.CurrentCulture, out parameterNumber);
            return parameterNumber;
        }

        private static string BuildSketchviewControlName(string parameterId)
        {
            return BuildSketchviewControlName(parameterId, string.Empty);
        }

        /// <summary>
        /// Two null collections also count as unequal; otherwise items are compared pairwise in
        /// order with ordinal string equality, so the same items in another order are unequal.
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

            var areEqual = true;
            for (var i = 0; i < oldEnumItems.Count; i++)
            {
                if (string.Equals(oldEnumItems[i], newEnumItems[i]) == false)
                {
                    areEqual = false;
                    break;
                }
            }

            return areEqual;
        }
    }
}
