/*
 * Wraps either a configuration or a parameter of the configuration model behind one SettingItem,
 * so style readers fetch attributes the same way from both, and turns attribute text into typed
 * values. Every SettingReader method goes through GetString(SettingItem, ...), which returns the
 * caller's default when the item, the attribute or its text is null. The typed readers then parse
 * that text with invariant culture and fall back to the default when parsing fails, so a badly
 * written integer, float, bool or enum setting never throws.
 */
using System;
using System.Drawing;
using System.Globalization;
using ParametersManager.Valorizations.Attributes;
using System.Collections.Generic;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Parameters;

namespace CommonFmkBusinessLib.ExtPSGridGrouping.Model.Style
{
    /// <summary>
    /// One item of the grid configuration model: a configuration (CFG#) or a parameter (PRM#)
    /// whose attributes hold the settings.
    /// </summary>
    public sealed class SettingItem
    {
        /// <summary>
        /// Exactly one of these two fields is set, by whichever constructor was used; the other
        /// stays null, and every member checks configuration first.
        /// </summary>
        private readonly IConfiguration configuration;
        private readonly IParameter parameter;

        public SettingItem(IConfiguration configuration)
        {
            this.configuration = configuration;
        }

        public SettingItem(IParameter parameter)
        {
            this.parameter = parameter;
        }

        public string Id
        {
            get { return configuration != null ? configuration.Id : parameter != null ? parameter.Id : null; }
        }

        public IConfiguration Configuration
        {
            // Null for items built from a parameter, so callers cannot assume every item has a
            // configuration.
            get { return configuration; }
        }

        public IAttribute GetAttribute(string attributeId)
        {
            if (configuration != null)
            {
                return configuration.GetAttribute(attributeId);
            }
            return parameter != null ? parameter.GetAttribute(attributeId) : null;
        }

        /// <summary>The items of a section: its parameters, then its sub-configurations.</summary>
        public static IList<SettingItem> ItemsOf(IConfiguration section)
        {
            // Parameters come before sub-configurations in the result; a null section gives an
            // empty list rather than null.
            List<SettingItem> items = new List<SettingItem>();
            if (section != null)
            {
                foreach (IParameter itemParameter in section.GetParameters())
                {
                    items.Add(new SettingItem(itemParameter));
                }
                foreach (IConfiguration itemConfiguration in section.GetSubConfigurations())
                {
                    items.Add(new SettingItem(itemConfiguration));
                }
            }
            return items;
        }
    }

    /// <summary>
    /// Reads typed values from the attributes of an item of the grid's configuration model; a
    /// missing or unreadable attribute gives the default.
    /// </summary>
    internal static class SettingReader
    {
        public static string GetString(IConfiguration configuration, string attributeId, string defaultValue)
        {
            // Lets callers holding a raw configuration get the same null handling: a null
            // configuration becomes a null item and so the default.
            return GetString(configuration != null ? new SettingItem(configuration) : null, attributeId, defaultValue);
        }

        public static string GetString(SettingItem item, string attributeId, string defaultValue)
        {
            if (item == null)
            {
                return defaultValue;
            }
            IAttribute attribute = item.GetAttribute(attributeId);
            if (attribute == null)
            {
                return defaultValue;
            }
            string value = attribute.AsString();
            // Only a null text falls back; an empty string is returned as it is, and the typed
            // readers below treat it as missing.
            return value ?? defaultValue;
        }

        public static bool GetBool(SettingItem configuration, string attributeId, bool defaultValue)
        {
            string text = GetString(configuration, attributeId, null);
            if (string.IsNullOrEmpty(text))
            {
                return defaultValue;
            }
            // "1" and "0" are accepted besides bool.TryParse's case-insensitive "true" and
            // "false"; any other text, such as "yes", gives the default.
            if (text == "1")
            {
                return true;
            }
            if (text == "0")
            {
                return false;
            }
            bool value;
            return bool.TryParse(text, out value) ? value : defaultValue;
        }

        public static int GetInt(SettingItem configuration, string attributeId, int defaultValue)
        {
            int value;
            // A missing attribute gives null, which simply fails TryParse; NumberStyles.Integer
            // allows a sign and surrounding spaces but no group separators, so "1,000" gives the
            // default.
            return int.TryParse(GetString(configuration, attributeId, null), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        public static float GetFloat(SettingItem configuration, string attributeId, float defaultValue)
        {
            float value;
            // Invariant culture means "9.5" parses and "9,5" gives the default, whatever the
            // machine's regional settings.
            return float.TryParse(GetString(configuration, attributeId, null), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        public static T GetEnum<T>(SettingItem configuration, string attributeId, T defaultValue) where T : struct
        {
            T value;
            string text = GetString(configuration, attributeId, null);
            // Names match ignoring case; Enum.TryParse also accepts numeric text, even numbers
            // that name no member.
            return !string.IsNullOrEmpty(text) && Enum.TryParse(text, true, out value) ? value : defaultValue;
        }

        /// <summary>A colour given by name, #RRGGBB, #AARRGGBB or "R,G,B".</summary>
        public static Color GetColor(SettingItem configuration, string attributeId, Color defaultValue)
        {
            return ParseColor(GetString(configuration, attributeId, null), defaultValue);
        }

        public static Color ParseColor(string text, Color defaultValue)
        {
            if (string.IsNullOrEmpty(text))
            {
                return defaultValue;
            }
            text = text.Trim();
            int number;
            if (text[0] == '#' && int.TryParse(text.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out number))
            {
                // Up to six hex digits parse with alpha 0, so the colour is forced opaque:
                // "#FF0000" becomes opaque red. Eight digits keep their own alpha: "#80FF0000" is
                // red at alpha 128, and "#FFFF0000", which parses as a negative int, is opaque
                // red. Longer text fails TryParse and falls through to the forms below.
                return text.Length <= 7 ? Color.FromArgb(255, Color.FromArgb(number)) : Color.FromArgb(number);
            }
            string[] parts = text.Split(',');
            // Three parts are read as R,G,B (opaque) and four as A,R,G,B, so "128,255,0,0" is red
            // at alpha 128; one unparsable part gives the default.
            if (parts.Length == 3 || parts.Length == 4)
            {
                int[] values = new int[parts.Length];
                for (int i = 0; i < parts.Length; i++)
                {
                    if (!int.TryParse(parts[i].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out values[i]))
                    {
                        return defaultValue;
                    }
                }
                return parts.Length == 3 ? Color.FromArgb(values[0], values[1], values[2]) : Color.FromArgb(values[0], values[1], values[2], values[3]);
            }
            Color color = Color.FromName(text);
            // FromName returns a colour for any text, so IsKnownColor decides whether the name was
            // real; an unknown word gives the default.
            return color.IsKnownColor ? color : defaultValue;
        }
    }
}
