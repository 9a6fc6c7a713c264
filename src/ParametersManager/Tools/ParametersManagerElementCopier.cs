/*
 * Copies chosen attribute values from a source parameter to a target parameter, following a map
 * from source Id to target Id that callers fill with AddAttributeToCopy. CopyConfiguration pairs
 * the parameters of two configurations by identical Id, leaves out those in groupToExclude, and
 * runs CopyParameter on each pair whose target exists. The map and the excluded group are instance
 * state kept across calls, so they must be set up before copying and cleared with Reset before the
 * instance is reused for another selection. With an empty map nothing is copied.
 */
using System.Collections.Generic;

using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Parameters;


namespace ParametersManager.Tools
{
    /// <summary>
    /// This element copier allow us to value target element with source element.
    /// </summary>
    public class ParametersManagerElementCopier
    {
        #region Attributes
        /// <summary>
        /// Maps each source attribute Id to the target attribute Id that receives its value; a
        /// source Id can appear only once.
        /// </summary>
        readonly Dictionary<string, string> attributesToCopy = new Dictionary<string, string>();
        /// <summary>
        /// Parameters of this group, matched by Id, are skipped by CopyConfiguration; null means no
        /// parameter is excluded.
        /// </summary>
        public IGroup groupToExclude = null;
        #endregion

        #region Public Methods
        public void Reset()
        {
            this.attributesToCopy.Clear();
            this.groupToExclude = null;
        }

        public void AddAttributeToCopy(string sourceAttributeId, string targetAttributeId)
        {
            // Dictionary.Add throws ArgumentException when the source Id is already mapped.
            this.attributesToCopy.Add(sourceAttributeId, targetAttributeId);
        }
        #endregion

        #region Error message formating string

        #region CopyParameter

        private const string _ErrorMsgCantFindParameterAttribute = "{0}-{1} : the attribute \"{2}\" can't be found in parameter \"{3}\".";
        private const string _FunctionNameCopyParameter = "CopyParameter";

        #endregion CopyParameter

        #endregion Error message formating string

        #region Private methods
        private void CopyProperty(IAttribute sourceProperty, IAttribute targetProperty)
        {
            targetProperty.ChangeFromString(this, sourceProperty.AsString());
        }

        private void CopyAttribute(IExtendedAttribute sourceAttribute, IExtendedAttribute targetAttribute)
        {
            if (targetAttribute != null && sourceAttribute != null)
            {
                targetAttribute.ChangeFromString(this, sourceAttribute.AsString());
            }
        }

        private void CopyAttribute(string sourcePropertyVal, IExtendedAttribute targetAttribute)
        {
            if (targetAttribute != null && sourcePropertyVal != null)
            {
                targetAttribute.ChangeFromString(this, sourcePropertyVal);
            }
        }

    

        /// <summary>
        /// Used when the target attribute can only be reached by name through the parameter;
        /// SetAttributeValue gets true as its third argument whatever flag the caller used.
        /// </summary>
        private void CopyAttribute(string sourcePropertyVal, IParameter targetParameter,string targetAttributeName)
        {
            if (sourcePropertyVal != null && targetAttributeName != null)
            {
                targetParameter.SetAttributeValue(targetAttributeName, sourcePropertyVal, true);
            }
        }

        private void CopyAttribute(IExtendedAttribute sourceAttribute, IParameter targetParameter, string targetAttributeName)
        {
            if (sourceAttribute != null && targetParameter != null && targetAttributeName != null)
            {
                targetParameter.SetAttributeValue(targetAttributeName , sourceAttribute.AsString(), true);
            }
        }
        #endregion Private methods

        #region Public methods

        /// <summary>
        /// Copy source parameter in target parameter
        /// </summary>
        public void CopyParameter(IParameter sourceParameter, IParameter targetParameter)
        {
            // Passes false, so each copy goes through the two-argument ChangeFromString overloads.
            this.CopyParameter(sourceParameter,  targetParameter, false);

        }

        /// <summary>
        /// Copy source configuration in target configuration
        /// </summary>
        public void CopyConfiguration(IConfiguration sourceConfiguration, IConfiguration targetConfiguration)
        {
            this.CopyConfiguration(sourceConfiguration, targetConfiguration, false);
        }

        /// <summary>
        /// Copy all attributes
        /// </summary>
        public void CopyConfiguration(IConfiguration sourceConfiguration, IConfiguration targetConfiguration, bool persistedValueChanged)
        {
            var sourceParameters = sourceConfiguration.GetParameters();

            // Indexing by Id makes removing excluded parameters cheap; duplicate source Ids make
            // Add throw ArgumentException.
            var sourceParametersDico = new Dictionary<string, IParameter>();
            foreach (var p in sourceParameters)
            {
                sourceParametersDico.Add(p.Id, p);
            }

            if (groupToExclude != null)
            {
                IList<IParameter> prms = groupToExclude.GetParameters();
                foreach (var p in prms)
                {
                    // Removing an Id that is not in the source set changes nothing.
                    sourceParametersDico.Remove(p.Id);
                }
            }

            foreach (var param in sourceParametersDico)
            {
                IParameter sourceParameter = param.Value;
                // The target parameter is looked up under the same Id with no renaming; a source
                // parameter with no counterpart in the target is skipped.
                IParameter targetParameter = targetConfiguration.GetParameter(sourceParameter.Id);

                //move to ovwerwrite
                if (targetParameter != null)
                {
                    this.CopyParameter(sourceParameter, targetParameter, persistedValueChanged);
                }
            }
        }

        /// <summary>
        /// Copy source parameter in target parameter
        /// if persistedValueChanged is true value is also copied in PersistedAttribute
        /// , so target parameter is not yet modified.
        /// </summary>
        public void CopyParameter(IParameter sourceParameter, IParameter targetParameter, bool persistedValueChanged)
        {
            // Each mapped pair is resolved on both sides. GetAttribute gives an attribute object;
            // when it returns null but HasAttribute is true, the attribute exists only by name and
            // is read with GetAttributeValue or written with SetAttributeValue. The two flags
            // record which side is name-only and pick one of four copy paths.
            IExtendedAttribute sourceAttribute , targetAttribute;

            bool srcAttributeIsAdded = false;
            bool targetAttributeIsAdded = false;
            string sourcePropertyVal = null;

            if (attributesToCopy.Count > 0)
            {
                foreach (KeyValuePair<string, string> IdToCopy in attributesToCopy)
                {
                    // Flags and value are reset for each pair, so the previous pair's state cannot
                    // leak into this one.
                    srcAttributeIsAdded = false;
                    targetAttributeIsAdded = false;
                    sourcePropertyVal = null;

                    sourceAttribute = sourceParameter.GetAttribute(IdToCopy.Key);
                    if (sourceAttribute == null && sourceParameter.HasAttribute(IdToCopy.Key))
                    {
                        srcAttributeIsAdded = true;
                        sourcePropertyVal = sourceParameter.GetAttributeValue(IdToCopy.Key);
                    }

                    targetAttribute = targetParameter.GetAttribute(IdToCopy.Value);
                    if (targetAttribute == null && targetParameter.HasAttribute(IdToCopy.Value))
                    {
                        targetAttributeIsAdded = true;
                    }

                    // Both sides name-only: the string value goes straight through
                    // SetAttributeValue.
                    if(srcAttributeIsAdded & targetAttributeIsAdded)
                    {
                        this.CopyAttribute(sourcePropertyVal, targetParameter, IdToCopy.Value);
                    }
                    else if (srcAttributeIsAdded)
                    {
                        // Source name-only, target an object: the string is written with
                        // ChangeFromString; a null target attribute or a null value skips the
                        // pair.
                        if(persistedValueChanged)
                        {
                            this.CopyAttribute(sourcePropertyVal, targetAttribute, persistedValueChanged);
                        }
                        else
                        {
                            this.CopyAttribute(sourcePropertyVal, targetAttribute);
                        }
                    }
                    else if (targetAttributeIsAdded)
                    {
                        // Target name-only: the source object's AsString value is set by name; a
                        // null source attribute skips the pair.
                        this.CopyAttribute(sourceAttribute, targetParameter, IdToCopy.Value);
                    }
                    else
                    {
                        // Neither side is name-only. This also covers a source attribute missing
                        // from the parameter, which leaves sourceAttribute null, so nothing is
                        // written.
                        if(persistedValueChanged)
                        {
                            this.CopyAttribute(sourceAttribute, targetAttribute, persistedValueChanged);
                        }
                        else
                        {
                            this.CopyAttribute(sourceAttribute, targetAttribute);
                        }
                    }
                
                }

            }
        }

        /// <summary>
        /// Passes persistedValueChanged on as ChangeFromString's third argument; CopyParameter
        /// reaches this overload only with true and otherwise uses the two-argument one.
        /// </summary>
        private void CopyAttribute(string sourcePropertyVal,IExtendedAttribute targetAttribute ,bool persistedValueChanged)
        {
            if (targetAttribute != null && sourcePropertyVal != null)
            {
                targetAttribute.ChangeFromString(this, sourcePropertyVal, persistedValueChanged);
            }
        }

        private void CopyAttribute(IExtendedAttribute sourceAttribute, IExtendedAttribute targetAttribute, bool persistedValueChanged)
        {
            if (targetAttribute != null && sourceAttribute != null)
            {
                targetAttribute.ChangeFromString(this, sourceAttribute.AsString(), persistedValueChanged);
            }
        }
        #endregion Public methods
    }
}
