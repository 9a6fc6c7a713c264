/*
 * Holds the description of one device parameter: its mnemonic, type codes, limits, default and
 * current values, unit, decimals, signedness and named list values. Nine setters, from MaxValue
 * through PossibleValuesDicoName, compare the incoming value with the stored one. Only when it
 * differs do they call AddModifiedMnemo and then overwrite the field, so assigning an unchanged
 * value makes no call. Mnemo, PS3Mnemo, Type, ValueType, ListParamsMnemoModified and
 * ListPossibleIdx store their values without that call.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FortisInterpreter
{
    public class FortisParameter
    {
        private String m_sMnemo = "";
        public String Mnemo
        {
            get { return m_sMnemo; }
            // m_sMnemo is assigned before PS3Mnemo, so Mnemo keeps the text exactly as given while
            // PS3Mnemo drops surrounding whitespace. For example, " ACC " gives Mnemo " ACC " and
            // PS3Mnemo "ACC". A null value throws inside Trim after m_sMnemo has already become
            // null.
            set
            {
                m_sMnemo = value;
                PS3Mnemo = value;
            }
        }

        private string m_sPS3Mnemo = "";
        public string PS3Mnemo
        {
            get { return m_sPS3Mnemo; }
            set
            {
                m_sPS3Mnemo = value.Trim();
            }
        }

        public enum enumSafetyType
        {
            UNKNOWN_SAFETY_TYPE = 0,
            MONITORING_SAFETY_TYPE,
            SETTING_SAFETY_TYPE,
            CONFIG_SAFETY_TYPE,
            COMMAND_SAFETY_TYPE,
            IDENT_SAFETY_TYPE
        }

        public enum enumStorageType
        {
            RAM_STORAGE_TYPE = 0,
            EEPCUSTOMER_STORAGE_TYPE,
            EEPPOWER_STORAGE_TYPE,
            EEPCTRL_STORAGE_TYPE
        }

        public enum enumType
        {
            UNKNOWN_TYPE = 0,
            NUMERICAL_TYPE,
            LIST_TYPE,
            MIXED_TYPE,
            REGISTER_TYPE,
            MULTIPLE_LIST_TYPE,
            Bool,
            /// <summary>
            /// These aliases reuse earlier values instead of adding new ones. Long, SIMPLE and
            /// NUMERICAL_TYPE all equal 1, and BitSet, MULTILIST and MULTIPLE_LIST_TYPE all equal
            /// 5; Bool, declared before them, takes 6. Because several names share a value,
            /// ToString on such a value may return any one of them.
            /// </summary>
            Undef = UNKNOWN_TYPE, Long = NUMERICAL_TYPE, Enum = LIST_TYPE, Mixed = MIXED_TYPE, BitSet = MULTIPLE_LIST_TYPE,
            SIMPLE = NUMERICAL_TYPE, LIST = LIST_TYPE, MIXED = MIXED_TYPE, REG16 = REGISTER_TYPE, MULTILIST = MULTIPLE_LIST_TYPE
        }

        public enum enumValueType
        {
            SHORT_VALUE_TYPE = 0,
            UNSIGNED_SHORT_VALUE_TYPE,
        }

        private enumType m_eType;
        public enumType Type
        {
            get { return m_eType; }
            set { m_eType = value; }
        }

        private enumValueType m_eValueType;
        public enumValueType ValueType
        {
            get { return m_eValueType; }
            set { m_eValueType = value; }
        }

        private long m_iMaxValue;
        public long MaxValue
        {
            get { return m_iMaxValue; }
            set
            {
                // AddModifiedMnemo runs while m_iMaxValue still holds the old value, so assigning
                // 10 twice in a row calls it only once.
                if (m_iMaxValue != value)
                {
                    AddModifiedMnemo();
                    m_iMaxValue = value;
                }
            }
        }

        private long m_iMinValue;
        public long MinValue
        {
            get { return m_iMinValue; }
            set
            {
                if (m_iMinValue != value)
                {
                    AddModifiedMnemo();
                    m_iMinValue = value;
                }
            }
        }

        private long m_iDefaultValue;
        public long DefaultValue
        {
            get { return m_iDefaultValue; }
            set
            {
                if (m_iDefaultValue != value)
                {
                    AddModifiedMnemo();
                    m_iDefaultValue = value;
                }
            }
        }

        private long m_iCurrentValue;
        public long CurrentValue
        {
            get { return m_iCurrentValue; }
            set
            {
                if (m_iCurrentValue != value)
                {
                    AddModifiedMnemo();
                    m_iCurrentValue = value;
                }
            }
        }

        private String m_sUnitName = "";
        public string UnitName
        {
            get { return m_sUnitName; }
            set
            {
                // String inequality compares contents. An equal but separate string therefore
                // makes no call, while null and "" count as different.
                if (m_sUnitName != value)
                {
                    AddModifiedMnemo();
                    m_sUnitName = value;
                }
            }
        }

        private uint m_uiNbDecimal;
        public uint NbDecimal
        {
            get { return m_uiNbDecimal; }
            set
            {
                if (m_uiNbDecimal != value)
                {
                    AddModifiedMnemo();
                    m_uiNbDecimal = value;
                }
            }
        }

        private bool m_bIsSigned;
        public bool IsSigned
        {
            get { return m_bIsSigned; }
            set
            {
                if (m_bIsSigned != value)
                {
                    AddModifiedMnemo();
                    m_bIsSigned = value;
                }
            }
        }

        private Dictionary<string, int> m_dicoPossibleValues;
        public Dictionary<string, int> PossibleValues
        {
            get { return m_dicoPossibleValues; }
            set
            {
                // While the field is null, any assignment is stored and reported without
                // comparison, even when the new value is also null.
                if (m_dicoPossibleValues == null)
                {
                    AddModifiedMnemo();
                    m_dicoPossibleValues = value;
                    return;
                }

                //Checks if elements in the dictionaries are the same
                bool isTheSame = false;
                // Equal means the same count, with every stored key found in value and mapped to
                // the same int, regardless of order. {A:1,B:2} against {B:2,A:1} matches; {A:1}
                // against {A:3} does not. Lookups use value's own key comparer, and a null value
                // throws here on Count.
                if (m_dicoPossibleValues.Count == value.Count)
                {
                    isTheSame = true;
                    foreach (KeyValuePair<string, int> kvp in m_dicoPossibleValues)
                    {
                        int outInt;
                        if (value.TryGetValue(kvp.Key, out outInt))
                        {
                            if (outInt != kvp.Value)
                            {
                                isTheSame = false;
                                break;
                            }
                        }
                        else
                        {
                            isTheSame = false;
                            break;
                        }
                    }
                }

                // When the contents match, the stored instance is kept and the passed dictionary
                // is not kept. Later edits to the passed dictionary therefore do not reach this
                // object.
                if (isTheSame == false)
                {
                    AddModifiedMnemo();
                    m_dicoPossibleValues = value;
                }
            }
        } // PossibleValues      

        private string m_sPossibleValuesDicoName;
        public string PossibleValuesDicoName
        {
            get { return m_sPossibleValuesDicoName; }
            set
            {
                if (m_sPossibleValuesDicoName != value)
                {
                    AddModifiedMnemo();
                    m_sPossibleValuesDicoName = value;
                }
            }
        }

        /// <summary>
        /// Starts null and can only be replaced through the write-only ListParamsMnemoModified
        /// property, which stores the caller's list reference.
        /// </summary>
        private List<String> m_listParamsMnemoModified = null;

        public List<String> ListParamsMnemoModified
        {
            set { m_listParamsMnemoModified = value; }
        }


        private Int16[] m_listPossibleIdx;

        public Int16[] ListPossibleIdx
        {
            get { return m_listPossibleIdx; }
            set { m_listPossibleIdx = value; }
        }

        /// <summary>
        /// The change-detecting setters call this once per effective change, before the new value
        /// is stored. It takes no arguments, so which property changed is not passed to it.
        /// </summary>
        public void AddModifiedMnemo()
        {
        }
    }
}
