/*
 * Builds an object's property list at the moment it is asked for, so attribute values can follow
 * the object's current state. GetProperties walks the public instance properties by reflection and
 * keeps their attributes. Each DependsOnPropertyAttribute is replaced with the attribute it
 * produces from the named property's present value. Subclasses of DependsOnPropertyAttribute
 * decide that result in OnEvaluateCoplete.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.ComponentModel.Design.Serialization;

namespace GUILibraryInterfaces.Common
{
    public class DynamicTypeDescriptor
    {
        public static PropertyDescriptorCollection GetProperties(object component)
        {
            PropertyInfo[] properties = component.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
            ArrayList propertyDescriptors = new ArrayList(properties.Length);
            foreach (PropertyInfo property in properties)
            {
                ArrayList propertyAttributes = new ArrayList();
                // The true argument includes inherited attributes, and the attributes keep the
                // order reflection returns them in.
                foreach (Attribute attribute in property.GetCustomAttributes(true))
                {
                    if (attribute is DependsOnPropertyAttribute)
                    {
                        // The dependent attribute itself is not passed on, only what it evaluates
                        // to for this component.
                        propertyAttributes.Add(((DependsOnPropertyAttribute)attribute).Evaluate(component));
                    }
                    else
                    {
                        propertyAttributes.Add(attribute);
                    }
                }
                propertyDescriptors.Add(new PropertyInfoDescriptor(property, (Attribute[])propertyAttributes.ToArray(typeof(Attribute))));
            }
            return new PropertyDescriptorCollection((PropertyDescriptor[])propertyDescriptors.ToArray(typeof(PropertyDescriptor)));
        }

    }


    [AttributeUsage(AttributeTargets.Property)]
    public abstract class DependsOnPropertyAttribute : Attribute
    {
        private class RuntimeEvaluator
        {
            public static object Eval(object container, string property, object[] index)
            {

                PropertyInfo propertyInfo = container.GetType().GetProperty(property);
                if (propertyInfo != null)
                {
                    // index is null for a plain property and holds one int for an indexed one, as
                    // the two constructors set it.
                    return propertyInfo.GetValue(container, index);
                }
                // A name that matches no public property yields null, and OnEvaluateCoplete then
                // receives that null.
                return null;
            }
        }

        private string _property;
        private object[] _index;

        protected DependsOnPropertyAttribute(string property)
        {
            _property = property;
            _index = null;
        }

        protected DependsOnPropertyAttribute(string property, int index)
        {
            _property = property;
            _index = new object[] { index };
        }

        public Attribute Evaluate(object container)
        {
            return OnEvaluateCoplete(RuntimeEvaluator.Eval(container, _property, _index));
        }

        protected abstract Attribute OnEvaluateCoplete(object value);
    }
}
