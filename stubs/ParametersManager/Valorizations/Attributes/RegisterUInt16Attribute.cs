// Stand-in for the missing framework's parameter model: RegisterUInt16Attribute, a register attribute of ushort width.
using ParametersManager.Descriptors.DataTypes;

namespace ParametersManager.Valorizations.Attributes
{
    public class RegisterUInt16Attribute : RegisterBaseAttribute
    {
        public RegisterUInt16Attribute(string id, IElement parent)
            : base(id, parent, new UInt16Attribute(id, parent))
        {
        }

        protected override IDataType CreateDefaultDataType()
        {
            return new RegisterDataTypeTemplate<ushort>(this.Id + ".Type");
        }
    }
}
