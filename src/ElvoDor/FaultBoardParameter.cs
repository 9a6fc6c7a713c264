/*
 * Adds one string attribute, Code, to a device parameter and serves it through the base class's
 * attribute lookup, answering for "Code" itself and passing every other attribute id to the base
 * implementation.
 */
using System;
using ParametersManager.Descriptors.Parameters;
using ArchitectureLayer.Services;
using CommonParameterTemplates;

namespace ElvoDor
{
    public class FaultBoardParameter : DeviceParameter
    {
        private String code;

        public FaultBoardParameter(IParameterDescriptor parameterDescriptor,
                                   IServicesManager servicesManager)
            : base(parameterDescriptor, servicesManager)
        {
        }

        public String Code
        {
            get { return code; }
            // A null value is ignored and an equal value changes nothing, so
            // NotifyAttributeChanged fires only when the stored code actually differs; the
            // comparison reads through the Code getter, which returns the same field.
            set
            {
                if (value != null && !value.Equals(Code))
                {
                    this.code = value;
                    NotifyAttributeChanged("Code");
                }
            }
        }

        public override Boolean HasAttribute(String attributeId)
        {
            Boolean ret = false;
            if ("Code".Equals(attributeId))
            {
                ret = true;
            }
            if (!ret)
            {
                ret = base.HasAttribute(attributeId);
            }
            return ret;
        }

        public override String GetAttributeValue(String attributeId)
        {
            String ret = null;
            if ("Code".Equals(attributeId))
            {
                ret = this.code;
            }
            // Any id other than "Code", including null, falls through to the base lookup.
            if (!"Code".Equals(attributeId))
            {
                ret = base.GetAttributeValue(attributeId);
            }
            return ret;
        }
    }
}
