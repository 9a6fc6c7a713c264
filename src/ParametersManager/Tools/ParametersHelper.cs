/*
 * Static lookups over the parameter model: finding the parameter that owns an attribute by
 * following Parent links, resolving the parameter named in a boolean attribute's linked path, and
 * finding a property on an extended attribute, with the parameter's attributes as a fallback.
 */
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Parameters;
using System;
using System.Linq;

namespace ParametersManager.Tools
{
   public static class ParametersHelper
    {
        /// <summary>
        /// Get a IParameter from its Attribute
        /// </summary>
        public static IParameter GetRelatedParameterByAttribute(IAttribute relatedAttribute)
        {
            // Stays null when the attribute is null, has no parent, or has a parent that is
            // neither an attribute nor a parameter. Nested attributes are climbed one level per
            // recursive call until a parameter parent is found; an attribute parent is tested
            // before a parameter parent.
            IParameter relatedParameter = null;
            if (relatedAttribute != null)
            {
                if (relatedAttribute.Parent != null && relatedAttribute.Parent is IAttribute)
                {
                    //Recursiv function
                    relatedParameter = GetRelatedParameterByAttribute(relatedAttribute.Parent as IAttribute);
                }
                else if (relatedAttribute.Parent != null && relatedAttribute.Parent is IParameter)
                {
                    //Specific class
                    relatedParameter = relatedAttribute.Parent as IParameter;
                }
            }
            return relatedParameter;
        }

        public static IParameter GetParameterOfLinkedAttributed(IConfiguration config, IAttribute attribute)
        {
            IParameter param = null;

            if (config != null && attribute != null && attribute is BooleanAttribute)
            {
                BooleanAttribute ba = attribute as BooleanAttribute;

                if (ba != null && !string.IsNullOrEmpty(ba.LinkedParameterPath))
                {
                    // The parameter name is everything after the "|PRM#" marker: for "X|PRM#Speed"
                    // the marker starts at 1, the name starts at 1 + 5 = 6, and its length is 11 -
                    // 6 = 5, which gives "Speed".
                    int parameterIndex = ba.LinkedParameterPath.IndexOf("|PRM#", StringComparison.InvariantCulture) + "|PRM#".Length;
                    int lengtparameter = ba.LinkedParameterPath.Length - parameterIndex;
                    string parameterName = ba.LinkedParameterPath.Substring(parameterIndex, lengtparameter);

                    param = config.GetParameter((parameterName));
                }
            }
            else
            {
                // Reached when config is null or the attribute is not a BooleanAttribute; a
                // BooleanAttribute with an empty path never gets here and yields null.
                param = attribute.Parent as IParameter; 
            }
          
            return param;
        }

        /// <summary>
        /// Get the attribut property 
        /// </summary>
        public static IAttribute GetAttributeProperty(IParameter param, IExtendedAttribute extndAttribute, string propertyName)
        {
            IAttribute attribute = null;

            // A null or empty name returns null. Otherwise the extended attribute's own property
            // wins, and the parameter's attribute of the same name is used only when that lookup
            // returns null.
            if (!String.IsNullOrEmpty(propertyName))
            {
                attribute = extndAttribute.GetProperty(propertyName);
                if (attribute == null && param != null)
                {
                    attribute = param.GetAttribute(propertyName);
                }
            }

            return attribute;
        }

       
    }
}
