// Stand-in for the missing framework's parameter model: RegisterUInt32Attribute, a register attribute of uint width.
using ParametersManager.Descriptors.DataTypes;

namespace ParametersManager.Valorizations.Attributes
{
    public class RegisterUInt32Attribute : RegisterBaseAttribute
    {
        public RegisterUInt32Attribute(string id, IElement parent)
            : base(id, parent, new UInt32Attribute(id, parent))
        {
        }

        protected override IDataType CreateDefaultDataType()
        {
            return new RegisterDataTypeTemplate<uint>(this.Id + ".Type");
        }
    }
}
