// Stand-in for the missing framework's parameter model: RegisterBaseAttribute, a bit-field register attribute.
using ParametersManager.Descriptors.DataTypes;

namespace ParametersManager.Valorizations.Attributes
{
    /// <summary>
    /// Register attribute: an integer whose bits can be read and set one by one. Value gives the
    /// plain integer attribute holding the register word.
    /// </summary>
    public abstract class RegisterBaseAttribute : Attribute
    {
        private readonly IntegerAttribute word;

        protected RegisterBaseAttribute(string id, IElement parent, IntegerAttribute word)
            : base(id, parent, null)
        {
            this.word = word;
        }

        /// <summary>The integer attribute holding the register word.</summary>
        public new IAttribute Value
        {
            get { return this.word; }
        }

        public override object AsObject()
        {
            return this.word.AsObject();
        }

        public override string AsString()
        {
            return this.word.AsString();
        }

        public override string AsDisplayedValue()
        {
            return this.word.AsDisplayedValue();
        }

        public override byte[] AsBytes()
        {
            return this.word.AsBytes();
        }

        public override bool AsBoolean()
        {
            return this.word.AsBoolean();
        }

        public override bool ChangeFrom(object source, object newValue, bool notify)
        {
            string before = this.word.AsString();
            if (!this.word.ChangeFrom(source, newValue, false))
            {
                return false;
            }
            if (before != this.word.AsString())
            {
                this.Modified = true;
                if (notify)
                {
                    this.RaiseValueChanged(source);
                }
            }
            return true;
        }

        public override void ApplyChanges()
        {
            this.word.ApplyChanges();
            base.ApplyChanges();
        }

        public override void CancelChanges()
        {
            this.word.CancelChanges();
            base.CancelChanges();
        }

        public override string PersistedValueAsString()
        {
            return this.word.PersistedValueAsString();
        }

        protected override bool TryConvert(object input, out object converted)
        {
            converted = input;
            return true;
        }

        protected override byte[] ToBytes(object nativeValue)
        {
            return this.word.AsBytes();
        }
    }
}
