// Stand-in for the missing framework's parameter model: MixedAttribute<T>, a mixed attribute stored in T.
using ParametersManager.Descriptors.DataTypes;
using ParametersManager.Descriptors.DataTypes.Mixed;

namespace ParametersManager.Valorizations.Attributes.Mixed
{
    public class MixedAttribute<T> : AbstractMixedAttribute where T : struct
    {
        public MixedAttribute(string id, IElement parent)
            : base(id, parent, typeof(T))
        {
        }

        public T TypedValue
        {
            get { return (T)this.RawValue; }
        }

        protected override IDataType CreateDefaultDataType()
        {
            return new MixedType<T>(this.Id + ".Type");
        }
    }
}
