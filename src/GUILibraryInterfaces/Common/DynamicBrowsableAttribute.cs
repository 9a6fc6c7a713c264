using System;
using System.ComponentModel;

namespace GUILibraryInterfaces.Common
{
    /// <summary>
    /// Shows a property in the property grid only while the named boolean property of the same
    /// object is true (evaluated by DynamicTypeDescriptor).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DynamicBrowsableAttribute : DependsOnPropertyAttribute
    {
        public DynamicBrowsableAttribute(string property)
            : base(property)
        {
        }

        public DynamicBrowsableAttribute(string property, int index)
            : base(property, index)
        {
        }

        /// <summary>
        /// True gives Browsable(true); anything else (false, null, not a bool) hides the property.
        /// </summary>
        protected override Attribute OnEvaluateCoplete(object value)
        {
            bool browsable = value is bool && (bool)value;
            return new BrowsableAttribute(browsable);
        }
    }
}
