// Stand-in for the missing framework's parameter model: MixedType<T>, a mixed type stored in T.
using System;
using ParametersManager.Descriptors.DataTypes.Enums;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using Attribute = ParametersManager.Valorizations.Attributes.Attribute;
using ParametersManager.Valorizations.Attributes.Mixed;

namespace ParametersManager.Descriptors.DataTypes.Mixed
{
    public class MixedType<T> : AbstractMixedType where T : struct
    {
        private readonly DataType internalType = IntegerTypeInfo.PlainType(typeof(T));
        private readonly EnumType<T> enumDataType;

        public MixedType(string id)
            : base(id)
        {
            this.enumDataType = new EnumType<T>(id + ".Codes");
        }

        public override IDataType GetInternalType()
        {
            return this.internalType;
        }

        public override AbstractEnumType EnumDataType
        {
            get { return this.enumDataType; }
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
                attribute = new UInt32MixedAttribute(attributeId, parent);
            }
            else if (typeof(T) == typeof(ushort))
            {
                attribute = new UInt16MixedAttribute(attributeId, parent);
            }
            else if (typeof(T) == typeof(short))
            {
                attribute = new Int16MixedAttribute(attributeId, parent);
            }
            else if (typeof(T) == typeof(int))
            {
                attribute = new Int32MixedAttribute(attributeId, parent);
            }
            else
            {
                attribute = new MixedAttribute<T>(attributeId, parent);
            }
            attribute.DataType = this;
            return attribute;
        }
    }
}
