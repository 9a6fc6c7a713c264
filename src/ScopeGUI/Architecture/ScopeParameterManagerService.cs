/*
 * Moves attribute values between three forms: raw, edit and display. Enumeration attributes are
 * recognised by a cast to AbstractEnumAttribute, which maps codes to labels; when no mapping
 * exists the given text is kept. Other attributes pass their text through, and only a unit after
 * the first space is added or removed. The range check and the step method accept either edit or
 * display text, since they strip the unit before parsing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Attributes.Enum;

namespace ScopeGUI.Architecture
{
    /// <summary>
    /// Converts the values of device parameter attributes between raw form (what the model
    /// stores; for an enumeration its code), edit form (what the user types or picks; for an
    /// enumeration its displayed label) and display form (edit form followed by the unit).
    /// </summary>
    public class ScopeParameterManagerService
    {
        /// <summary>
        /// Labels an enumeration attribute can take; empty for other attributes.
        /// </summary>
        public IList<string> GetPossibleValues(IAttribute attribute)
        {
            AbstractEnumAttribute enumAttribute = attribute as AbstractEnumAttribute;
            // Returns a new list each time, so callers may change it.
            return enumAttribute != null ? new List<string>(enumAttribute.GetPossibleDisplayedValues()) : new List<string>();
        }

        public string GetDisplayModeValue(IAttribute attribute)
        {
            return attribute != null ? attribute.AsDisplayedValue() ?? string.Empty : string.Empty;
        }

        public string GetEditModeValueOfEditionAttribute(IAttribute attribute)
        {
            if (attribute == null)
            {
                return string.Empty;
            }

            AbstractEnumAttribute enumAttribute = attribute as AbstractEnumAttribute;
            // Enumerations show the label of the stored code; other attributes show their stored
            // text, empty instead of null.
            return enumAttribute != null ? enumAttribute.GetDisplayedValueFromCode(attribute.AsString()) : attribute.AsString() ?? string.Empty;
        }

        public string GetRawValueFromEditModeValue(IAttribute attribute, string editValue)
        {
            AbstractEnumAttribute enumAttribute = attribute as AbstractEnumAttribute;
            if (enumAttribute != null)
            {
                string code = enumAttribute.GetCodeValueFromDisplayedValue(editValue);
                // Text that is not a known label is kept as it is, so a raw code passes through
                // unchanged.
                return string.IsNullOrEmpty(code) ? editValue : code;
            }

            // Only the part before the first space is kept: "250 ms" gives "250".
            return StripUnit(editValue);
        }

        public string GetRawValueFromDisplayModeValue(IAttribute attribute, string displayValue)
        {
            // Display text is edit text plus a space and the unit, so the same conversion strips
            // it.
            return this.GetRawValueFromEditModeValue(attribute, displayValue);
        }

        public string GetEditModeValueFromRawValue(IAttribute attribute, string unit, string rawValue)
        {
            // The unit plays no part in the edit form.
            AbstractEnumAttribute enumAttribute = attribute as AbstractEnumAttribute;
            if (enumAttribute != null)
            {
                string label = enumAttribute.GetDisplayedValueFromCode(rawValue);
                return string.IsNullOrEmpty(label) ? rawValue : label;
            }

            return rawValue ?? string.Empty;
        }

        public string GetDisplayModeValueFromRawValue(IAttribute attribute, string unit, string rawValue)
        {
            string edit = this.GetEditModeValueFromRawValue(attribute, unit, rawValue);
            // No unit means no trailing space: "250" with "ms" gives "250 ms", and with an empty
            // unit just "250".
            return string.IsNullOrEmpty(unit) ? edit : edit + " " + unit;
        }

        /// <summary>
        /// The value one step above or below (numbers: +/-1 kept inside the attribute's range;
        /// enumerations: next or previous label).
        /// </summary>
        public string GetEditModeIncDecrementedValue(IAttribute attribute, string value, bool increment)
        {
            AbstractEnumAttribute enumAttribute = attribute as AbstractEnumAttribute;
            if (enumAttribute != null)
            {
                IList<string> labels = enumAttribute.GetPossibleDisplayedValues();
                // A value not among the labels gives -1, so stepping in either direction lands on
                // the first label.
                int index = labels.IndexOf(value);
                if (labels.Count == 0)
                {
                    return value;
                }

                // Stops at the ends rather than wrapping: incrementing the last label returns that
                // label again.
                index = increment ? Math.Min(labels.Count - 1, index + 1) : Math.Max(0, index - 1);
                return labels[index];
            }

            double number;
            if (!double.TryParse(StripUnit(value), NumberStyles.Any, CultureInfo.InvariantCulture, out number))
            {
                // Unparsable text is returned unchanged.
                return value;
            }

            number += increment ? 1 : -1;
            if (attribute != null && attribute.Range != null && !attribute.Range.IsEmpty)
            {
                // Example: "5 V" with range 0 to 5, incrementing, gives 6, which is clamped to 5
                // and returned as "5", without the unit.
                number = Math.Max(attribute.Range.Min, Math.Min(attribute.Range.Max, number));
            }

            return number.ToString(CultureInfo.InvariantCulture);
        }

        public bool IsValueInRangeOfEditionAttribute(IAttribute attribute, string value)
        {
            if (attribute == null)
            {
                return false;
            }

            AbstractEnumAttribute enumAttribute = attribute as AbstractEnumAttribute;
            if (enumAttribute != null)
            {
                // Either a displayed label or a raw code is accepted.
                return enumAttribute.GetPossibleDisplayedValues().Contains(value) || enumAttribute.GetPossibleValues().Contains(value);
            }

            double number;
            if (!double.TryParse(StripUnit(value), NumberStyles.Any, CultureInfo.InvariantCulture, out number))
            {
                return false;
            }

            // With no range or an empty one any number passes.
            return attribute.Range == null || attribute.Range.IsEmpty || attribute.Range.IsInRange(number);
        }

        private static string StripUnit(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }

            int space = value.IndexOf(' ');
            // A text that starts with a space is kept whole.
            return space > 0 ? value.Substring(0, space) : value;
        }
    }
}
