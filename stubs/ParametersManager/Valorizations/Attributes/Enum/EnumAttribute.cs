// Stand-in for the missing framework's parameter model: EnumAttribute<T>, an enumerated attribute stored in T.
namespace ParametersManager.Valorizations.Attributes.Enum
{
    public class EnumAttribute<T> : AbstractEnumAttribute where T : struct
    {
        public EnumAttribute(string id, IElement parent)
            : base(id, parent, typeof(T))
        {
        }

        public T TypedValue
        {
            get { return (T)this.RawValue; }
        }
    }
}
