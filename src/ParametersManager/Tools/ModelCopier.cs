/*
 * Copies values from one configuration tree into another whose element Ids differ only by a
 * trailing keyword. CopyConfiguration walks a configuration's attributes, then its parameters,
 * then its sub-configurations, recursing into each sub-configuration. Each parameter hands its
 * attributes to CopyAttribute, which copies the attribute's value and then each of its properties.
 * Every destination element is found by passing the source Id through GetDestinationElementName,
 * so SourceKeyword and DestinationKeyword must be set on the instance before CopyConfiguration is
 * called. Values travel as strings via AsString and ChangeFromString, with this copier passed as
 * the first argument.
 */
using System;
using System.Collections.Generic;

using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Parameters;

namespace ParametersManager.Tools
{
    public sealed class ModelCopier
    {
        #region Private Attributes

        private string sourceKeyword;
        private string destinationKeyword;

        #endregion Private Attributes

        #region Public Properties
        /// <summary>
        /// Suffix, without its leading underscore, that marks source element Ids; it is read on
        /// every name mapping.
        /// </summary>
        public string SourceKeyword
        {
            get { return this.sourceKeyword; }
            set { this.sourceKeyword = value; }
        }

        /// <summary>
        /// Suffix, without its leading underscore, that replaces SourceKeyword in destination
        /// names.
        /// </summary>
        public string DestinationKeyword
        {
            get { return this.destinationKeyword; }
            set { this.destinationKeyword = value; }
        }
        #endregion Public Properties

        #region Error message formating string

        #region CopyAttribute

        private const string _ErrorMsgCantFindAttributeProperty = "{0}-{1} : the property \"{2}\" can't be found in attribute \"{3}\".";
        private const string _FunctionNameCopyAttribute = "CopyAttribute";

        #endregion CopyAttribute

        #region CopyParameter

        private const string _ErrorMsgCantFindParameterAttribute = "{0}-{1} : the attribute \"{2}\" can't be found in parameter \"{3}\".";
        private const string _FunctionNameCopyParameter = "CopyParameter";

        #endregion CopyParameter

        #region CopyConfiguration

        private const string _ErrorMsgCantFindConfigurationAttribute = "{0}-{1} : the attribute \"{2}\" can't be found in configuration \"{3}\".";
        private const string _FunctionNameCopyConfiguration = "CopyConfiguration";

        private const string _ErrorMsgCantFindConfigurationParameter = "{0}-{1} : the parameter \"{2}\" can't be found in configuration \"{3}\".";

        private const string _ErrorMsgCantFindConfigurationSubConfiguration = "{0}-{1} : the sub configuration \"{2}\" can't be found in configuration \"{3}\".";

        #endregion CopyConfiguration

        #endregion Error message formating string

        #region Private methods
        /// <summary>
        /// Maps a source Id to a destination name by replacing a trailing "_" + SourceKeyword with
        /// "_" + DestinationKeyword; any other Id is returned unchanged, so the destination element
        /// must carry that same Id. Example with keywords "SRC" and "DST": "Speed_SRC" has length
        /// 9, the core length is 9 - 3 - 1 = 5, which gives "Speed" + "_DST" = "Speed_DST".
        /// </summary>
        private string GetDestinationElementName(string elementId)
        {
            string destinationElementName = elementId;

            string fixedId = elementId;
            // Only a suffix at the very end counts, so "A_SRC_B" keeps its name.
            if (fixedId.EndsWith("_" + this.SourceKeyword))
            {
                int lengthOfIdCore = fixedId.Length - this.SourceKeyword.Length - "_".Length;
                destinationElementName = fixedId.Substring(0, lengthOfIdCore) + "_" + this.DestinationKeyword;
            }
            return destinationElementName;
        }

        private void CopyProperty(IAttribute sourceProperty, IAttribute destinationProperty)
        {
            destinationProperty.ChangeFromString(this, sourceProperty.AsString(), true);
        }

        /// <summary>
        /// Copies the attribute's own value first, then each property, mapping property Ids the
        /// same way as element Ids; every mapped property is expected to exist on the destination
        /// attribute, because the GetProperty result is used as is.
        /// </summary>
        private void CopyAttribute(IExtendedAttribute sourceAttribute, IExtendedAttribute destinationAttribute)
        {
            destinationAttribute.ChangeFromString(this, sourceAttribute.AsString(), true);

            IAttributesDictionary sourceProperties = sourceAttribute.GetProperties();
            foreach (IAttribute sourceProperty in sourceProperties)
            {
                string destinationElementName = GetDestinationElementName(sourceProperty.Id);
                IAttribute destinationProperty = destinationAttribute.GetProperty(destinationElementName);
                this.CopyProperty(sourceProperty, destinationProperty);
            }
        }

        private void CopyParameter(IParameter sourceParameter, IParameter destinationParameter)
        {
            // A null attribute dictionary means this parameter has nothing to copy.
            if (sourceParameter.GetAttributes() != null)
            {
                foreach (KeyValuePair<string, IExtendedAttribute> keyValuePair in sourceParameter.GetAttributes())
                {
                    IExtendedAttribute sourceAttribute = keyValuePair.Value;
                    // Only entries whose key equals the attribute's own Id are copied; an
                    // attribute stored under any other key is skipped.
                    if (keyValuePair.Key == sourceAttribute.Id)
                    {
                        string destinationElementName = GetDestinationElementName(sourceAttribute.Id);
                        IExtendedAttribute destinationAttribute = destinationParameter.GetAttribute(destinationElementName);
                        this.CopyAttribute(sourceAttribute, destinationAttribute);
                    }
                }
            }
        }

        #endregion Private methods

        #region Public methods

        /// <summary>
        /// The destination tree must hold an element under the mapped name for every source
        /// attribute, parameter and sub-configuration, because each lookup result goes straight to
        /// the copy step.
        /// </summary>
        public void CopyConfiguration(IConfiguration sourceConfiguration, IConfiguration destinationConfiguration)
        {
            string destinationElementName;
            //--- ATTRIBUTES
            Dictionary<string, IExtendedAttribute> sourceAttributes = sourceConfiguration.GetAttributes();
            if (sourceAttributes != null)
            {
                foreach (KeyValuePair<string, IExtendedAttribute> keyValuePair in sourceAttributes)
                {
                    IExtendedAttribute sourceAttribute = keyValuePair.Value;
                    // Same key filter as in CopyParameter: entries keyed by anything other than
                    // the attribute's Id are skipped.
                    if (keyValuePair.Key == sourceAttribute.Id)
                    {
                        destinationElementName = this.GetDestinationElementName(sourceAttribute.Id);
                        IExtendedAttribute destinationAttribute = destinationConfiguration.GetAttribute(destinationElementName);
                        this.CopyAttribute(sourceAttribute, destinationAttribute);
                    }
                }
            }
            //--- PARAMETERS
            IList<IParameter> sourceParameters = sourceConfiguration.GetParameters();
            foreach (IParameter sourceParameter in sourceParameters)
            {
                destinationElementName = this.GetDestinationElementName(sourceParameter.Id);
                IParameter destinationParameter = destinationConfiguration.GetParameter(destinationElementName);
                this.CopyParameter(sourceParameter, destinationParameter);
            }
            //--- SUB-CONFIGURATIONS
            IList<IConfiguration> sourceSubConfigurations = sourceConfiguration.GetSubConfigurations();
            foreach (IConfiguration sourceSubConfiguration in sourceSubConfigurations)
            {
                destinationElementName = this.GetDestinationElementName(sourceSubConfiguration.Id);
                IConfiguration destinationSubConfiguration = destinationConfiguration.GetSubConfiguration(destinationElementName);
                // The recursion makes the walk depth-first: a sub-configuration is copied
                // completely, its own sub-configurations included, before its next sibling.
                this.CopyConfiguration(sourceSubConfiguration, destinationSubConfiguration);
            }
        }

        #endregion Public methods
    }
}
