// Stand-in for the missing device-architecture library: ScopeInterfaceAttribute<T>, a typed view of one attribute of the scope data model.
using System;
using System.Globalization;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;

namespace RENLAVO.SysDev.Scope.ScopeInterface
{
    /// <summary>
    /// A typed view of one attribute of the scope data model (ScopeDataPM): Value reads the
    /// attribute's text as T (enums by name, flags from YES/true/1) and writes it back (notified).
    /// Without a bound attribute the value is kept locally.
    /// </summary>
    public class ScopeInterfaceAttribute<T>
    {
        private readonly IAttribute attribute;
        private T localValue;

        public ScopeInterfaceAttribute()
        {
        }

        public ScopeInterfaceAttribute(IAttribute attribute)
        {
            this.attribute = attribute;
        }

        public ScopeInterfaceAttribute(T initialValue)
        {
            localValue = initialValue;
        }

        /// <summary>The attribute of the model behind the view (null when local).</summary>
        public IAttribute Attribute
        {
            get { return attribute; }
        }

        /// <summary>The element holding the attribute (its parameter or configuration).</summary>
        public IElement Parent
        {
            get { return attribute != null ? attribute.Parent : null; }
        }

        /// <summary>
        /// The bound attribute as a DoubleAttribute (callers that keep the model attribute itself); when the
        /// view is not bound to a double attribute, a detached DoubleAttribute holding the current value.
        /// </summary>
        public static implicit operator DoubleAttribute(ScopeInterfaceAttribute<T> value)
        {
            if (value == null)
            {
                return null;
            }

            DoubleAttribute bound = value.attribute as DoubleAttribute;
            if (bound != null)
            {
                return bound;
            }

            double number;
            double.TryParse(value.AsString(), NumberStyles.Any, CultureInfo.InvariantCulture, out number);
            return new DoubleAttribute("Value", null, number);
        }

        public T Value
        {
            get
            {
                if (attribute == null)
                {
                    return localValue;
                }
                return Convert(attribute.AsObject(), attribute.AsString());
            }
            set
            {
                if (attribute == null)
                {
                    localValue = value;
                    return;
                }
                attribute.ChangeFromString(this, ToText(value), true);
            }
        }

        public string AsString()
        {
            if (attribute != null)
            {
                return attribute.AsString();
            }
            return localValue == null ? null : ToText(localValue);
        }

        public bool AsBoolean()
        {
            return ParseFlag(AsString());
        }

        public bool ChangeFrom(object source, object newValue)
        {
            return ChangeFrom(source, newValue, true);
        }

        public bool ChangeFrom(object source, object newValue, bool notify)
        {
            if (attribute == null)
            {
                localValue = Convert(newValue, newValue == null ? null : ToText(newValue));
                return true;
            }
            if (newValue is Enum)
            {
                return attribute.ChangeFromString(source, newValue.ToString(), notify);
            }
            return attribute.ChangeFrom(source, newValue, notify);
        }

        public bool ChangeFromString(object source, string newValue)
        {
            return ChangeFromString(source, newValue, true);
        }

        public bool ChangeFromString(object source, string newValue, bool notify)
        {
            if (attribute == null)
            {
                localValue = Convert(newValue, newValue);
                return true;
            }
            return attribute.ChangeFromString(source, newValue, notify);
        }

        public override string ToString()
        {
            return AsString() ?? string.Empty;
        }

        private static string ToText(object value)
        {
            if (value == null)
            {
                return null;
            }
            if (value is bool)
            {
                return (bool)value ? "true" : "false";
            }
            IFormattable formattable = value as IFormattable;
            return formattable != null && !(value is Enum)
                ? formattable.ToString(null, CultureInfo.InvariantCulture)
                : value.ToString();
        }

        private static bool ParseFlag(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }
            text = text.Trim();
            return text.Equals("YES", StringComparison.OrdinalIgnoreCase)
                || text.Equals("true", StringComparison.OrdinalIgnoreCase)
                || text == "1";
        }

        private static T Convert(object raw, string text)
        {
            if (raw is T)
            {
                return (T)raw;
            }
            Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            try
            {
                if (type == typeof(string))
                {
                    return (T)(object)text;
                }
                if (type == typeof(bool))
                {
                    return (T)(object)ParseFlag(text);
                }
                if (string.IsNullOrEmpty(text))
                {
                    return default(T);
                }
                if (type.IsEnum)
                {
                    return (T)Enum.Parse(type, text.Trim(), true);
                }
                if (type.IsPrimitive || type == typeof(decimal))
                {
                    return (T)global::System.Convert.ChangeType(text.Trim(), type, CultureInfo.InvariantCulture);
                }
            }
            catch (FormatException)
            {
            }
            catch (ArgumentException)
            {
            }
            catch (OverflowException)
            {
            }
            catch (InvalidCastException)
            {
            }
            return default(T);
        }
    }
}
