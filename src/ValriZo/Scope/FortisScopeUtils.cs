/*
 * Works out whether a parameter attribute holds signed data and how many bits wide it is, by
 * reading the identifier of its underlying data type. Both methods first find that underlying type
 * in the same order: the internal type of an enum data type, else the internal type of a mixed
 * data type, else the data type of a register attribute's value, else the attribute's own data
 * type. They keep no state, so each call stands alone.
 */
using System;
using ParametersManager.Descriptors.DataTypes;
using ParametersManager.Descriptors.DataTypes.Enums;
using ParametersManager.Descriptors.DataTypes.Mixed;
using ParametersManager.Valorizations.Attributes;

namespace ValriZo.Scope
{
    /// <summary>
    /// Stateless helper whose two methods share the same type lookup and differ only in which text
    /// test they apply to the type identifier.
    /// </summary>
    public class FortisScopeUtils
    {
        /// <summary>
        /// determine if an parameter is signed from it's enumData types id
        /// </summary>
        /// <param name="attribute">the attribute</param>
        /// <returns>true is signed otherwise false</returns>
        public bool IsAttributeSigned(IAttribute attribute)
        {
            IDataType dataType = null;

            // Enum and mixed data types wrap a primitive type, so that primitive is unwrapped
            // first because its identifier carries the sign and width prefixes tested below.
            AbstractEnumType enumType = attribute.DataType as AbstractEnumType;
            if (enumType != null)
            {
                dataType = enumType.GetInternalType();
            }
            else
            {
                AbstractMixedType mixedType = attribute.DataType as AbstractMixedType;
                if (mixedType != null)
                {
                    dataType = mixedType.GetInternalType();
                }
                else
                {
                    // A register attribute is checked only when its data type is neither enum nor
                    // mixed, and then its Value's data type is used rather than its own.
                    RegisterBaseAttribute registerBaseAttribute = attribute as RegisterBaseAttribute;
                    if (registerBaseAttribute != null)
                    {
                        dataType = registerBaseAttribute.Value.DataType;
                    }
                    else
                    {
                        dataType = attribute.DataType;
                    }
                }
            }
            
            // The test is on the first character and is case-sensitive, so an identifier starting
            // with upper-case U counts as unsigned and every other identifier, one starting with
            // lower-case u included, counts as signed.
            return !dataType.Id.StartsWith("U");
        }

        /// <summary>
        /// get the bit configuration of a parameter from it's internal data type identifier
        /// </summary>
        /// <param name="Attribute">the attribute</param>
        /// <returns>bit value : 0 , 8 , 16 , 32 or 64</returns>
        public ushort GetBitnessOfAttribute(IAttribute Attribute)
        {
            ushort bit = 0;
            IDataType dataType = null;

            AbstractEnumType enumType = Attribute.DataType as AbstractEnumType;
            if (enumType != null)
            {
                dataType = enumType.GetInternalType();
            }
            else
            {
                AbstractMixedType mixedType = Attribute.DataType as AbstractMixedType;
                if (mixedType != null)
                {
                    dataType = mixedType.GetInternalType();
                }
                else
                {
                    RegisterBaseAttribute registerBaseAttribute = Attribute as RegisterBaseAttribute;
                    if (registerBaseAttribute != null)
                    {
                        dataType = registerBaseAttribute.Value.DataType;
                    }
                    else
                    {
                        dataType = Attribute.DataType;
                    }
                }
            }

            // Widths are tested from widest to narrowest and the first match wins, so an
            // identifier such as "INT32" gives 32; an identifier containing none of the four digit
            // groups leaves the result at 0.
            if (dataType.Id.Contains("64"))
            {
                bit = 64;
            }
            else if (dataType.Id.Contains("32"))
            {
                bit = 32;
            }
            else if (dataType.Id.Contains("16"))
            {
                bit = 16;
            }
            else if (dataType.Id.Contains("8"))
            {
                bit = 8;
            }
            
            return bit; 
        }
    }
}
