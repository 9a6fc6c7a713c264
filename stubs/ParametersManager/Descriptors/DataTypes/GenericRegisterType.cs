// Stand-in for the missing framework's parameter model: GenericRegisterType, a register type of unspecified width (16 bits).
namespace ParametersManager.Descriptors.DataTypes
{
    public class GenericRegisterType : RegisterDataTypeTemplate<ushort>
    {
        public GenericRegisterType(string id)
            : base(id)
        {
        }
    }
}
