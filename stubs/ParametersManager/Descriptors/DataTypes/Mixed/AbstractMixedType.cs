// Stand-in for the missing framework's parameter model: AbstractMixedType, a number that may also take named values.
using System;
using ParametersManager.Descriptors.DataTypes.Enums;

namespace ParametersManager.Descriptors.DataTypes.Mixed
{
    /// <summary>
    /// Mixed type: an integer in a numeric range, some of whose values carry a code (e.g. "No" = 0).
    /// </summary>
    public abstract class AbstractMixedType : DataType
    {
        protected AbstractMixedType(string id)
            : base(id)
        {
        }

        public abstract IDataType GetInternalType();

        /// <summary>The named values.</summary>
        public abstract AbstractEnumType EnumDataType { get; }

        /// <summary>Numeric part of the range ("min..max").</summary>
        public string NumericalRange { get; set; }

        public override Type NativeType
        {
            get { return this.GetInternalType().NativeType; }
        }

        public override string GetRange()
        {
            string codes = this.EnumDataType.GetRange();
            string numbers = this.NumericalRange ?? string.Empty;
            if (codes.Length == 0)
            {
                return numbers;
            }
            return numbers.Length == 0 ? codes : numbers + ";" + codes;
        }
    }
}
