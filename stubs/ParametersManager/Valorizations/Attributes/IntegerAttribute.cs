// Stand-in for the missing framework's parameter model: IntegerAttribute, base of the integer attributes.
using System;
using System.Globalization;

namespace ParametersManager.Valorizations.Attributes
{
    /// <summary>
    /// Integer attribute of a given width and sign; the native value is kept as the .NET type of that width.
    /// </summary>
    public abstract class IntegerAttribute : Attribute
    {
        private readonly long minimum;
        private readonly long maximum;
        private readonly int size;

        protected IntegerAttribute(string id, IElement parent, object initialValue, long minimum, long maximum, int size)
            : base(id, parent, initialValue)
        {
            this.minimum = minimum;
            this.maximum = maximum;
            this.size = size;
        }

        /// <summary>Size of the value in bytes.</summary>
        public int Size
        {
            get { return this.size; }
        }

        protected abstract object FromLong(long value);

        protected override bool TryConvert(object input, out object converted)
        {
            converted = null;
            long number;
            if (!TryToInteger(input, out number))
            {
                return false;
            }
            if (number < this.minimum || number > this.maximum)
            {
                // Two's complement text of the other sign (e.g. 65535 for a signed 16-bit) is accepted.
                long span = this.maximum - this.minimum + 1;
                if (this.minimum < 0 && number > this.maximum && number < span)
                {
                    number -= span;
                }
                else if (this.minimum == 0 && number < 0 && number >= -(span / 2))
                {
                    number += span;
                }
                else
                {
                    return false;
                }
            }
            converted = this.FromLong(number);
            return true;
        }

        protected override byte[] ToBytes(object nativeValue)
        {
            return HostOrder(Convert.ToInt64(nativeValue ?? 0, CultureInfo.InvariantCulture), this.size);
        }
    }
}
