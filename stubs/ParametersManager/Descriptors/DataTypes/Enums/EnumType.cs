// Stand-in for the missing framework's parameter model: EnumType<T>, an enumerated type stored in T.
using System;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using Attribute = ParametersManager.Valorizations.Attributes.Attribute;
using ParametersManager.Valorizations.Attributes.Enum;

namespace ParametersManager.Descriptors.DataTypes.Enums
{
    public class EnumType<T> : AbstractEnumType where T : struct
    {
        private readonly DataType internalType = IntegerTypeInfo.PlainType(typeof(T));

        public EnumType(string id)
            : base(id)
        {
        }

        public override IDataType GetInternalType()
        {
            return this.internalType;
        }

        public override Type NativeType
        {
            get { return typeof(T); }
        }

        public override Attribute CreateAttribute(string attributeId, IElement parent)
        {
            Attribute attribute;
            if (typeof(T) == typeof(uint))
            {
                attribute = new UInt32EnumAttribute(attributeId, parent);
            }
            else if (typeof(T) == typeof(ushort))
            {
                attribute = new UInt16EnumAttribute(attributeId, parent);
            }
            else if (typeof(T) == typeof(short))
            {
                attribute = new Int16EnumAttribute(attributeId, parent);
            }
            else if (typeof(T) == typeof(int))
            {
                attribute = new Int32EnumAttribute(attributeId, parent);
            }
            else
            {
                attribute = new EnumAttribute<T>(attributeId, parent);
            }
            attribute.DataType = this;
            return attribute;
        }
    }
}
