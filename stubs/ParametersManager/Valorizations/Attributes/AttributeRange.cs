// Stand-in for the missing framework's parameter model: AttributeRange, the allowed values of a numeric attribute.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace ParametersManager.Valorizations.Attributes
{
    /// <summary>
    /// Allowed values of an attribute: "min..max" intervals separated by ';' and excluded values "!v".
    /// </summary>
    public class AttributeRange
    {
        private readonly List<KeyValuePair<double, double>> intervals = new List<KeyValuePair<double, double>>();
        private readonly List<double> excluded = new List<double>();

        public AttributeRange()
        {
            this.CheckRangeEnabled = true;
        }

        public AttributeRange(string definition) : this()
        {
            this.Parse(definition);
        }

        public bool CheckRangeEnabled { get; set; }

        public bool IsEmpty
        {
            get { return this.intervals.Count == 0 && this.excluded.Count == 0; }
        }

        public double Min
        {
            get
            {
                double min = double.MaxValue;
                foreach (KeyValuePair<double, double> interval in this.intervals)
                {
                    min = Math.Min(min, interval.Key);
                }
                return this.intervals.Count == 0 ? double.MinValue : min;
            }
        }

        public double Max
        {
            get
            {
                double max = double.MinValue;
                foreach (KeyValuePair<double, double> interval in this.intervals)
                {
                    max = Math.Max(max, interval.Value);
                }
                return this.intervals.Count == 0 ? double.MaxValue : max;
            }
        }

        /// <summary>
        /// The values the range allows, in order: each single value, and every whole number of an
        /// interval of at most 1024 whole numbers (a wider interval gives its two bounds); excluded
        /// values are left out. Values are written invariantly (e.g. "3", "2.5").
        /// </summary>
        public IList<string> AllowedValues
        {
            get
            {
                List<string> values = new List<string>();
                foreach (KeyValuePair<double, double> interval in this.intervals)
                {
                    double low = interval.Key;
                    double high = interval.Value;
                    bool whole = Math.Floor(low) == low && Math.Floor(high) == high;
                    if (whole && high - low <= 1023)
                    {
                        for (double value = low; value <= high; value++)
                        {
                            AddAllowed(values, value);
                        }
                    }
                    else
                    {
                        AddAllowed(values, low);
                        if (high != low)
                        {
                            AddAllowed(values, high);
                        }
                    }
                }
                return values;
            }
        }

        private void AddAllowed(List<string> values, double value)
        {
            string text = value.ToString(CultureInfo.InvariantCulture);
            if (!this.excluded.Contains(value) && !values.Contains(text))
            {
                values.Add(text);
            }
        }

        /// <summary>Replaces the range; "a..b;c..d;!e" (an empty text clears it).</summary>
        public void Parse(string definition)
        {
            this.intervals.Clear();
            this.excluded.Clear();
            this.Add(definition);
        }

        /// <summary>Adds intervals and exclusions to the range.</summary>
        public void Add(string definition)
        {
            if (string.IsNullOrEmpty(definition))
            {
                return;
            }
            foreach (string rawPart in definition.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string part = rawPart.Trim().Trim('[', ']');
                if (part.Length == 0)
                {
                    continue;
                }
                double single;
                if (part.StartsWith("!"))
                {
                    if (TryNumber(part.Substring(1), out single))
                    {
                        this.excluded.Add(single);
                    }
                    continue;
                }
                int sep = part.IndexOf("..", StringComparison.Ordinal);
                if (sep > 0)
                {
                    double low, high;
                    if (TryNumber(part.Substring(0, sep), out low) && TryNumber(part.Substring(sep + 2), out high))
                    {
                        this.intervals.Add(new KeyValuePair<double, double>(Math.Min(low, high), Math.Max(low, high)));
                    }
                }
                else if (TryNumber(part, out single))
                {
                    this.intervals.Add(new KeyValuePair<double, double>(single, single));
                }
            }
        }

        public bool IsInRange(object value)
        {
            if (!this.CheckRangeEnabled || this.IsEmpty || value == null)
            {
                return true;
            }
            double number;
            if (!TryNumber(Convert.ToString(value, CultureInfo.InvariantCulture), out number))
            {
                return true;
            }
            if (this.excluded.Contains(number))
            {
                return false;
            }
            if (this.intervals.Count == 0)
            {
                return true;
            }
            foreach (KeyValuePair<double, double> interval in this.intervals)
            {
                if (number >= interval.Key && number <= interval.Value)
                {
                    return true;
                }
            }
            return false;
        }

        private static bool TryNumber(string text, out double number)
        {
            return double.TryParse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            foreach (KeyValuePair<double, double> interval in this.intervals)
            {
                if (builder.Length > 0)
                {
                    builder.Append(';');
                }
                builder.Append(interval.Key.ToString(CultureInfo.InvariantCulture));
                builder.Append("..");
                builder.Append(interval.Value.ToString(CultureInfo.InvariantCulture));
            }
            foreach (double value in this.excluded)
            {
                if (builder.Length > 0)
                {
                    builder.Append(';');
                }
                builder.Append('!').Append(value.ToString(CultureInfo.InvariantCulture));
            }
            return builder.ToString();
        }
    }
}
