using System;
using System.Collections.Specialized;
using System.Globalization;
using ArchitectureLayer.Architecture;
using ParametersManager.Services;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;

namespace CommonFmkBusinessLib.ExtPSGridGrouping.UserControl
{
    /// <summary>
    /// Answers the grid's cell requests on the parameter model: display and edit values of an
    /// attribute, its possible values, stepping a numeric value inside its range, range checks,
    /// writing a value, and the "being edited" state.
    /// </summary>
    public class CellElementRequestsHandler
    {
        /// <summary>Property of an attribute holding its possible values.</summary>
        public const string SUPPORTED_VALUES_PROPERTY = "SupportedValues";
        /// <summary>Property of an attribute telling that it is being edited.</summary>
        public const string EDITING_PROPERTY = "editing";
        /// <summary>Property of an attribute holding its step.</summary>
        public const string STEP_PROPERTY = "Step";

        private readonly IKernel kernel;

        public CellElementRequestsHandler(IKernel kernel, IModel dataSourceModel)
        {
            this.kernel = kernel;
        }

        public IKernel Kernel
        {
            get { return kernel; }
        }

        /// <summary>The possible values of an attribute (its SupportedValues property, separated by ';' or '|'; else its range bounds' enumeration when it is an enumeration).</summary>
        public StringCollection GetPossibleValuesOfEditionAttribute(IParameter parameter, string attributeName)
        {
            StringCollection values = new StringCollection();
            IExtendedAttribute attribute = GetAttribute(parameter, attributeName);
            if (attribute == null)
            {
                return values;
            }
            IAttribute supported = attribute.GetProperty(SUPPORTED_VALUES_PROPERTY);
            string text = supported != null ? supported.AsString() : null;
            if (string.IsNullOrEmpty(text) && attribute.DataType != null)
            {
                string range = attribute.DataType.GetRange();
                if (!string.IsNullOrEmpty(range) && (range.Contains(";") || range.Contains("|")) && !range.Contains(".."))
                {
                    text = range;
                }
            }
            if (!string.IsNullOrEmpty(text))
            {
                foreach (string value in text.Split(new[] { ';', '|' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    values.Add(value.Trim());
                }
            }
            return values;
        }

        public string GetEditModeValueOfEditionAttribute(IParameter parameter, string attributeName)
        {
            IExtendedAttribute attribute = GetAttribute(parameter, attributeName);
            return attribute != null ? attribute.AsString() : string.Empty;
        }

        public string GetDisplayModeValueOfEditionAttribute(IParameter parameter, string attributeName)
        {
            return GetDisplayModeValueOfEditionAttribute(GetAttribute(parameter, attributeName));
        }

        public string GetDisplayModeValueOfEditionAttribute(IAttribute attribute)
        {
            return attribute != null ? attribute.AsDisplayedValue() : string.Empty;
        }

        public string GetDisplayModeValueOfDisplayAttribute(IParameter parameter, string attributeName)
        {
            IExtendedAttribute attribute = GetAttribute(parameter, attributeName);
            return attribute != null ? attribute.AsDisplayedValue() : string.Empty;
        }

        /// <summary>The value one step above the given one, kept inside the attribute's range ("" when not numeric).</summary>
        public string GetEditModeIncrementedValueOfEditionAttribute(IParameter parameter, string attributeName, string value)
        {
            return Step(GetAttribute(parameter, attributeName), value, +1);
        }

        /// <summary>The value one step below the given one, kept inside the attribute's range ("" when not numeric).</summary>
        public string GetEditModeDecrementedValueOfEditionAttribute(IParameter parameter, string attributeName, string value)
        {
            return Step(GetAttribute(parameter, attributeName), value, -1);
        }

        /// <summary>True when the value is inside the attribute's range (or the attribute has none).</summary>
        public bool IsValueInRangeOfEditionAttribute(IParameter parameter, string attributeName, string value)
        {
            IExtendedAttribute attribute = GetAttribute(parameter, attributeName);
            if (attribute == null)
            {
                return false;
            }
            AttributeRange range = attribute.Range;
            if (range == null || range.IsEmpty)
            {
                return true;
            }
            double number;
            if (TryParse(value, out number))
            {
                return range.IsInRange(number);
            }
            return range.IsInRange(value);
        }

        /// <summary>Writes a value (edit form) into the attribute through the "ParametersManagerServices" service, which records it as
        /// a modification until Apply or Cancel; false when refused.</summary>
        public bool WriteEditModeValueOfEditionAttribute(IParameter parameter, string attributeName, string value)
        {
            IExtendedAttribute attribute = GetAttribute(parameter, attributeName);
            if (attribute == null)
            {
                return false;
            }
            object[] written = kernel.ServicesManager.ExecuteInternalService(ParametersManagerServices.ServiceId, PMServicesType.SetDisplayedValueToModified, attribute, value);
            return written != null && written.Length > 0 && true.Equals(written[0]);
        }

        /// <summary>Marks the attribute as being edited or not (its "editing" property, when it has one).</summary>
        public bool SetEditedState(IParameter parameter, string attributeName, bool isEditing)
        {
            IExtendedAttribute attribute = GetAttribute(parameter, attributeName);
            if (attribute == null)
            {
                return false;
            }
            IAttribute editing = attribute.GetProperty(EDITING_PROPERTY);
            if (editing == null)
            {
                return false;
            }
            return editing.ChangeFrom(this, isEditing);
        }

        /// <summary>Writes the "editing" attribute of a parameter.</summary>
        public void SetEditingAttribute(IAttribute attribute, bool status)
        {
            if (attribute != null)
            {
                attribute.ChangeFrom(this, status);
            }
        }

        private static IExtendedAttribute GetAttribute(IParameter parameter, string attributeName)
        {
            if (parameter == null || string.IsNullOrEmpty(attributeName))
            {
                return null;
            }
            return parameter.GetAttribute(attributeName);
        }

        private static string Step(IExtendedAttribute attribute, string value, int direction)
        {
            double number;
            if (attribute == null || !TryParse(value, out number))
            {
                return string.Empty;
            }
            double step = 1;
            IAttribute stepProperty = attribute.GetProperty(STEP_PROPERTY);
            double parsedStep;
            if (stepProperty != null && TryParse(stepProperty.AsString(), out parsedStep) && parsedStep > 0)
            {
                step = parsedStep;
            }
            double result = number + direction * step;
            AttributeRange range = attribute.Range;
            if (range != null && !range.IsEmpty)
            {
                result = Math.Max(range.Min, Math.Min(range.Max, result));
            }
            return result.ToString(CultureInfo.InvariantCulture);
        }

        private static bool TryParse(string text, out double number)
        {
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        }
    }
}
