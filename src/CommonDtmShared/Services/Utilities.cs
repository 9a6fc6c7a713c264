/*
 * Static string helpers for parameter controls: stripping a unit from a value, building sketch
 * view control names from a parameter set and an AD control id, and comparing two string lists. A
 * control name is built in steps: the AD number is extracted, combined with the set into an S id,
 * and then lowercased and followed by the fixed base name.
 */
using System;
using System.Globalization;
using CommonDtmShared.Common;
using System.Collections.ObjectModel;


namespace CommonDtmShared.Services
{
    public static class Utilities
    {
        //This property defines the minimum line length of the tooltip messages.
        public const uint DefaultTooltipLineLength = 45;

        private const string SketchviewUserControlBaseName = "SketchviewUserControl";

        public static string GetValueWithoutUnit(string numericText)
        {
            if (string.IsNullOrEmpty(numericText))
            {
                return string.Empty;
            }

            // Keeps the text before the first space: 12.5 Hz gives 12.5, text without spaces is
            // returned whole, and a leading space gives an empty string.
            return numericText.Split(' ')[0];
        }

        /// <summary>
        /// Builds the name of the Sxyz sketch view control corresponding to
        /// the specified parameter set number and ADxx parameter control id. 
        /// </summary>
        /// <param name="parameterSet">
        /// Parameter set.
        /// </param>
        /// <param name="adxxControlId">
        /// The ADxx control id.
        /// </param>
        /// <returns>
        /// The name of the Sxyz sketch view control.
        /// </returns>
        public static string BuildSxyzControlName(ParameterSet parameterSet, string adxxControlId)
        {
            int adxxParameterNumber = GetADxxParameterControlNumber(adxxControlId);
            // Example: a set whose integer value is 1 and control id AD07 give number 7, id S107
            // and name s107SketchviewUserControl.
            return BuildSketchviewControlName(BuildSxyzParameterId(parameterSet, adxxParameterNumber));
        }

        public static string BuildSxyzParameterId(ParameterSet parameterSet, int parameterNumber)
        {
            // d2 pads to at least two digits: 7 becomes 07, while 123 stays 123.
            return string.Format(
                "S{0}{1}",
                (int)parameterSet,
                parameterNumber.ToString("d2", System.Globalization.CultureInfo.InvariantCulture));
        }

        public static string BuildSketchviewControlName(string parameterId, string suffix)
        {
            return string.Format(
                "{0}{1}{2}",
                parameterId.ToLowerInvariant(),
                SketchviewUserControlBaseName,
                suffix);
        }

        public static int GetADxxParameterControlNumber(string adxxControlId)
        {
            // Only AD or ad at the start is accepted, not Ad or aD. With no match the Index group
            // is empty, TryParse fails and 0 is returned. The regex is built on every call.
            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex("^(AD|ad)(?<Index>\\d+)", System.Text.RegularExpressions.RegexOptions.Compiled);
            int number = 0;
            int.TryParse(reg.Match(adxxControlId).Groups["Index"].Value, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.CurrentCulture, out number);
            return number;
        }

        private static string BuildSketchviewControlName(string parameterId)
        {
            return BuildSketchviewControlName(parameterId, string.Empty);
        }
        
        public static bool AreEnumItemsEqual(
            Collection<String> oldEnumItems, Collection<String> newEnumItems)
        {
            
            // Returns false when either list is null, including when both are. Otherwise the lists
            // match only with equal counts and the same strings in the same order, compared
            // ordinally.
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
            bool equal = true;
            for (int i = 0; i < oldEnumItems.Count; i++)
            {
                if (!string.Equals(oldEnumItems[i], newEnumItems[i]))
                {
                    equal = false;
                    break;
                }
            }
            return equal;
        }
    }
}
