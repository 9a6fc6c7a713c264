/*
 * Orders strings by the first number they contain, and orders drive reference strings by their ATV
 * series and then by suffix form, as IComparer<string> implementations for sorting.
 * ReferenceCompare wraps any base comparer. It ranks first by the "ATV" plus three digits part,
 * then by which suffix pattern each string matches, and finally by the base comparer on the whole
 * strings. The two classes at the end are serializable containers for reference entries grouped by
 * family, series and firmware version.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Globalization;
using HMIDeviceLibrary;


namespace CommonServicesPanel.DriveIdentificationChange
{
    // Class to handle the Sketch view of the controller, drive and expansions
    public partial class CommonTopologyPanel : HMIDeviceLibrary.SketchView.SketchViewBase
    {
        // This class handles the sorting between the string values.
        public class StringCompare : IComparer<string>
        {
            /// <summary>
            /// Only the first numeric run counts, so "ATV320U15M2" and "ATV320U07M2" both read as
            /// 320 and compare equal, while "ATV320" against "ATV340" gives -1; the result is
            /// always -1, 0 or 1.
            /// </summary>
            public int Compare(string x, string y)
            {
                // Digits optionally followed by one dot and more digits, e.g. "12.5" in "12.5kW".
                Regex intPattern = new Regex(@"\d+[.]{0,1}\d*");
                Match firstMatch = intPattern.Match(x);
                Match secondMatch = intPattern.Match(y);
                double first = 0;
                double second = 0;

                // With no digits the match value is empty, TryParse fails and the value stays 0,
                // so digit-free strings tie with each other and sort before any positive number.
                double.TryParse(firstMatch.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out first);
                double.TryParse(secondMatch.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out second);
                if (first < second)
                {
                    return -1;
                }
                else if (first > second)
                {
                    return 1;
                }
                return 0;
            }
        }

        // This class handles the sorting between the strings with special characters between them, m , n ,na
        public class ReferenceCompare : IComparer<string>
        {
            readonly IComparer<string> _baseComparer;
            public ReferenceCompare(IComparer<string> baseComparer)
            {
                _baseComparer = baseComparer;
            }
            public int Compare(string x, string y)
            {
                // A string without a series yields an empty value, so two such strings tie here
                // and go on to the suffix checks.
                Match aReferenceValue = Regex.Match(x, @"ATV[0-9][0-9][0-9]");
                Match bReferenceValue = Regex.Match(y, @"ATV[0-9][0-9][0-9]");
                // With StringCompare as base, "ATV320..." against "ATV340..." returns -1 here
                // because 320 < 340.
                if (_baseComparer.Compare(aReferenceValue.Value, bReferenceValue.Value) == -1)
                {
                    return -1;
                }
                else if (_baseComparer.Compare(aReferenceValue.Value, bReferenceValue.Value) == 1)
                {
                    return 1;
                }
                else if (_baseComparer.Compare(aReferenceValue.Value, bReferenceValue.Value) == 0)
                {
                    // Each tier asks whether the base comparer ranks the whole string equal to its
                    // own pattern match; an unmatched pattern gives an empty value, which
                    // StringCompare reads as 0.
                    Match amWithOutSpecialCharacters = Regex.Match(x, @"ATV[0-9][0-9][0-9][a-zA-Z][0-9][0-9]M[0-9]");
                    Match bmWithOutSpecialCharacters = Regex.Match(y, @"ATV[0-9][0-9][0-9][a-zA-Z][0-9][0-9]M[0-9]");
                    // If both strings qualify for a tier, the base comparer decides; if only one
                    // does, that one sorts first. Tiers run in order: M, then N, then N plus one
                    // letter, then N plus two letters. The first tier where either side qualifies
                    // ends the comparison, e.g. "ATV320U15M2" against "ATV320U15N4" gives -1.
                    if (_baseComparer.Compare(x, amWithOutSpecialCharacters.Value) == 0 && _baseComparer.Compare(y, bmWithOutSpecialCharacters.Value) == 0)
                    {
                        return _baseComparer.Compare(x, y);
                    }
                    else if (_baseComparer.Compare(x, amWithOutSpecialCharacters.Value) == 0)
                    {
                        return -1;
                    }
                    else if (_baseComparer.Compare(y, bmWithOutSpecialCharacters.Value) == 0)
                    {
                        return 1;
                    }

                    Match anWithOutSpecialCharacters = Regex.Match(x, @"ATV[0-9][0-9][0-9][a-zA-Z][0-9][0-9]N[0-9]");
                    Match bnWithOutSpecialCharacters = Regex.Match(y, @"ATV[0-9][0-9][0-9][a-zA-Z][0-9][0-9]N[0-9]");
                    if (_baseComparer.Compare(x, anWithOutSpecialCharacters.Value) == 0 && _baseComparer.Compare(y, bnWithOutSpecialCharacters.Value) == 0)
                    {
                        return _baseComparer.Compare(x, y);
                    }
                    else if (_baseComparer.Compare(x, anWithOutSpecialCharacters.Value) == 0)
                    {
                        return -1;
                    }
                    else if (_baseComparer.Compare(y, bnWithOutSpecialCharacters.Value) == 0)
                    {
                        return 1;
                    }

                    // Regex.Match finds substrings, so a string matching this pattern also matches
                    // the shorter N pattern checked above.
                    Match anaWithOutSpecialCharacters = Regex.Match(x, @"ATV[0-9][0-9][0-9][a-zA-Z][0-9][0-9]N[0-9][a-zA-Z]");
                    Match bnaWithOutSpecialCharacters = Regex.Match(y, @"ATV[0-9][0-9][0-9][a-zA-Z][0-9][0-9]N[0-9][a-zA-Z]");
                    if (_baseComparer.Compare(x, anaWithOutSpecialCharacters.Value) == 0 && _baseComparer.Compare(y, bnaWithOutSpecialCharacters.Value) == 0)
                    {
                        return _baseComparer.Compare(x, y);
                    }
                    else if (_baseComparer.Compare(x, anaWithOutSpecialCharacters.Value) == 0)
                    {
                        return -1;
                    }
                    else if (_baseComparer.Compare(y, bnaWithOutSpecialCharacters.Value) == 0)
                    {
                        return 1;
                    }

                    Match annaWithOutSpecialCharacters = Regex.Match(x, @"ATV[0-9][0-9][0-9][a-zA-Z][0-9][0-9]N[0-9][a-zA-Z][a-zA-Z]");
                    Match bnnaWithOutSpecialCharacters = Regex.Match(y, @"ATV[0-9][0-9][0-9][a-zA-Z][0-9][0-9]N[0-9][a-zA-Z][a-zA-Z]");
                    if (_baseComparer.Compare(x, annaWithOutSpecialCharacters.Value) == 0 && _baseComparer.Compare(y, bnnaWithOutSpecialCharacters.Value) == 0)
                    {
                        return _baseComparer.Compare(x, y);
                    }
                    else if (_baseComparer.Compare(x, annaWithOutSpecialCharacters.Value) == 0)
                    {
                        return -1;
                    }
                    else if (_baseComparer.Compare(y, bnnaWithOutSpecialCharacters.Value) == 0)
                    {
                        return 1;
                    }
                }
                // Reached when no tier separates two strings, including strings with no series;
                // the base comparer then decides on the whole strings.
                return _baseComparer.Compare(x, y);
            }
        }
    }

    [Serializable]
    public class FamilyFirmWareReferenceInfo
    {
        /// <summary>
        /// A new instance starts with an empty list rather than null, though the public setter can
        /// still replace it.
        /// </summary>
        public FamilyFirmWareReferenceInfo()
        {
            ReferenceInfoCollection = new List<ReferenceInfo>();
        }
        public List<ReferenceInfo> ReferenceInfoCollection { get; set; }
        public string FirmWareVersion { get; set; }
        public string Family { get; set; }
        public string Series { get; set; }
    }

    [Serializable]
    public class FamilyFirmwareReferenceInfoCollection
    {
        /// <summary>
        /// Starts with an empty list; DefaultSelectedFamily stays null until set.
        /// </summary>
        public FamilyFirmwareReferenceInfoCollection()
        {
            FamilyFirmWareReferenceInfoCollObj = new List<FamilyFirmWareReferenceInfo>();
        }
        public List<FamilyFirmWareReferenceInfo> FamilyFirmWareReferenceInfoCollObj { get; set; }
        public string DefaultSelectedFamily { get; set; }
    }
}
