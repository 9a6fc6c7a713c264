// Stand-in for the missing framework's parameter model: RegisterDataTypeTemplate<T>, a bit-field register stored in T.
using System;
using System.Collections.Generic;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using Attribute = ParametersManager.Valorizations.Attributes.Attribute;

namespace ParametersManager.Descriptors.DataTypes
{
    /// <summary>
    /// Register (bit field) type: an integer whose bits carry names.
    /// </summary>
    public class RegisterDataTypeTemplate<T> : DataType where T : struct
    {
        private readonly Dictionary<int, string> bitNames = new Dictionary<int, string>();

        public RegisterDataTypeTemplate(string id)
            : base(id)
        {
        }

        public override Type NativeType
        {
            get { return typeof(T); }
        }

        public IDictionary<int, string> BitNames
        {
            get { return this.bitNames; }
        }

        public IDataType GetInternalType()
        {
            return IntegerTypeInfo.PlainType(typeof(T));
        }

        public override Attribute CreateAttribute(string attributeId, IElement parent)
        {
            Attribute attribute;
            if (typeof(T) == typeof(uint) || typeof(T) == typeof(int))
            {
                attribute = new RegisterUInt32Attribute(attributeId, parent);
            }
            else
            {
                attribute = new RegisterUInt16Attribute(attributeId, parent);
            }
            attribute.DataType = this;
            return attribute;
        }
    }
}
