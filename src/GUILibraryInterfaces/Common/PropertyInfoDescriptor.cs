/*
 * Answers PropertyDescriptor queries by reflection on the wrapped PropertyInfo, while reading
 * ReadOnlyAttribute and DefaultValueAttribute only from the attribute set supplied at creation.
 * Read-only state combines the property's public setter with that attribute. The default value
 * decides whether reset is offered and whether the value is serialized. Writes go through
 * SetValue, which raises ValueChanged, and ResetValue reuses SetValue so it notifies too.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace GUILibraryInterfaces.Common
{
    /// <summary>
    /// Property descriptor of a public instance property, with the attributes given at creation
    /// instead of the declared ones (DynamicTypeDescriptor passes the evaluated
    /// DependsOnPropertyAttribute results). Null attributes are dropped.
    /// </summary>
    public class PropertyInfoDescriptor : PropertyDescriptor
    {
        private readonly PropertyInfo property;

        public PropertyInfoDescriptor(PropertyInfo property, Attribute[] attributes)
            : base(property.Name, WithoutNulls(attributes))
        {
            this.property = property;
        }

        public override Type ComponentType
        {
            get { return property.DeclaringType; }
        }

        public override bool IsReadOnly
        {
            get
            {
                // GetSetMethod() returns only a public setter, so a property with a private setter
                // is read-only whatever the attributes say.
                if (!property.CanWrite || property.GetSetMethod() == null)
                {
                    return true;
                }
                ReadOnlyAttribute readOnly = Attributes[typeof(ReadOnlyAttribute)] as ReadOnlyAttribute;
                // ReadOnly(true) can make a writable property read-only, but ReadOnly(false)
                // cannot make a setter-less one writable.
                return readOnly != null && readOnly.IsReadOnly;
            }
        }

        public override Type PropertyType
        {
            get { return property.PropertyType; }
        }

        public override bool CanResetValue(object component)
        {
            DefaultValueAttribute defaultValue = Attributes[typeof(DefaultValueAttribute)] as DefaultValueAttribute;
            // Reset is offered only with a default, a writable property and a current value that
            // differs. object.Equals treats two nulls as equal.
            return defaultValue != null && !IsReadOnly && !Equals(GetValue(component), defaultValue.Value);
        }

        public override object GetValue(object component)
        {
            // A null component yields null instead of reaching reflection.
            return component == null ? null : property.GetValue(component, null);
        }

        public override void ResetValue(object component)
        {
            DefaultValueAttribute defaultValue = Attributes[typeof(DefaultValueAttribute)] as DefaultValueAttribute;
            if (defaultValue != null && !IsReadOnly)
            {
                // Going through SetValue means a reset also raises ValueChanged.
                SetValue(component, defaultValue.Value);
            }
        }

        public override void SetValue(object component, object value)
        {
            // Writes to a null component or a read-only property are silently ignored, with no
            // exception.
            if (component == null || IsReadOnly)
            {
                return;
            }
            property.SetValue(component, value, null);
            OnValueChanged(component, EventArgs.Empty);
        }

        public override bool ShouldSerializeValue(object component)
        {
            DefaultValueAttribute defaultValue = Attributes[typeof(DefaultValueAttribute)] as DefaultValueAttribute;
            // Without a DefaultValueAttribute the value is always serialized. Read-only state is
            // not considered here.
            return defaultValue == null || !Equals(GetValue(component), defaultValue.Value);
        }

        private static Attribute[] WithoutNulls(Attribute[] attributes)
        {
            if (attributes == null)
            {
                // A null array becomes empty, and {A, null, B} becomes {A, B}.
                return new Attribute[0];
            }
            List<Attribute> kept = new List<Attribute>(attributes.Length);
            foreach (Attribute attribute in attributes)
            {
                if (attribute != null)
                {
                    kept.Add(attribute);
                }
            }
            return kept.ToArray();
        }
    }
}
